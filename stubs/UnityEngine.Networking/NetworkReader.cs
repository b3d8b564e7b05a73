// Stand-in for UNET's NetworkWriter and NetworkReader: the byte messages that commands, client RPCs
// and synced values travel in (packed integers are 7-bit encoded; a null string travels as empty).
using System.IO;

namespace UnityEngine.Networking
{
    public class NetworkWriter
    {
        readonly MemoryStream stream = new MemoryStream();
        readonly BinaryWriter writer;

        public NetworkWriter()
        {
            writer = new BinaryWriter(stream);
        }

        public void Write(short value)
        {
            writer.Write(value);
        }

        public void Write(float value)
        {
            writer.Write(value);
        }

        public void Write(string value)
        {
            writer.Write(value ?? "");
        }

        public void Write(NetworkInstanceId value)
        {
            WritePackedUInt32(value.Value);
        }

        public void WritePackedUInt32(uint value)
        {
            writer.Write7BitEncodedInt((int)value);
        }

        public byte[] ToArray()
        {
            return stream.ToArray();
        }
    }

    public class NetworkReader
    {
        readonly BinaryReader reader;

        public NetworkReader(byte[] buffer)
        {
            reader = new BinaryReader(new MemoryStream(buffer));
        }

        public short ReadInt16()
        {
            return reader.ReadInt16();
        }

        public float ReadSingle()
        {
            return reader.ReadSingle();
        }

        public string ReadString()
        {
            return reader.ReadString();
        }

        public uint ReadPackedUInt32()
        {
            return (uint)reader.Read7BitEncodedInt();
        }
    }
}
