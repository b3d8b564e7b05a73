/// <summary>
/// Byte-sized list of authentication providers, with None set apart at 255.
/// </summary>
public enum AuthProvider : byte
{
	Custom,
	Steam,
	Facebook,
	Oculus,
	PlayStation,
	Xbox,
	None = 255
}
