/// <summary>
/// Network failure and disconnect causes with explicit numeric codes. Values 1022 to 1043 cover
/// connection and disconnect errors, and 32753 to 32767 cover authentication, capacity and region
/// errors.
/// </summary>
public enum NetworkErrorCode
{
	DisconnectByServerUserLimit = 1042,
	ExceptionOnConnect = 1023,
	DisconnectByServerTimeout = 1041,
	DisconnectByServerLogic = 1043,
	Exception = 1026,
	InvalidAuthentication = 32767,
	MaxCcuReached = 32757,
	InvalidRegion = 32756,
	SecurityExceptionOnConnect = 1022,
	DisconnectByClientTimeout = 1040,
	InternalReceiveException = 1039,
	AuthenticationTicketExpired = 32753
}
