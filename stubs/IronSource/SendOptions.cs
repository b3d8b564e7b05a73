// Stand-in for the ad-mediation SDK's banner position (renamed SendOptions in src).
public enum SendOptions
{
}
