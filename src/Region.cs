public enum Region
{
	eu,
	us,
	asia,
	jp,
	none,
	au,
	usw,
	sa,
	cae,
	kr,
	@in,
	ru
}
