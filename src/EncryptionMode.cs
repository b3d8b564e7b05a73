/// <summary>
/// Encryption choices: payload encryption is 0 and DatagramEncryption is fixed at 10.
/// </summary>
public enum EncryptionMode {
	PayloadEncryption,
	DatagramEncryption = 10,
}
