/// <summary>
/// Banner size choices numbered from 1; TABLET_BANNER is marked obsolete.
/// </summary>
public enum BannerSize {
	BANNER = 1,
	LARGE_BANNER,
	RECTANGLE_BANNER,
	[System.Obsolete]
	TABLET_BANNER,
	SMART_BANNER
}
