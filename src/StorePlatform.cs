/// <summary>
/// Store targets: Google Play as the zero default, or Amazon Appstore.
/// </summary>
public enum StorePlatform {
	GooglePlay,
	AmazonAppstore
}
