// Stand-in for Mono.Math.BigInteger (Mono's big unsigned integers): hands the work to .NET's
// System.Numerics.BigInteger. Bytes are big-endian and unsigned, as Mono's are.
namespace Mono.Math
{
    public class BigInteger
    {
        readonly System.Numerics.BigInteger value;

        BigInteger(System.Numerics.BigInteger value)
        {
            this.value = value;
        }

        public BigInteger(byte[] inData) : this(new System.Numerics.BigInteger(inData, true, true))
        {
        }

        public static implicit operator BigInteger(int value)
        {
            return new BigInteger(new System.Numerics.BigInteger(value));
        }

        public BigInteger ModPow(BigInteger exp, BigInteger n)
        {
            return new BigInteger(System.Numerics.BigInteger.ModPow(value, exp.value, n.value));
        }

        public byte[] GetBytes()
        {
            return value.ToByteArray(true, true);
        }
    }
}
