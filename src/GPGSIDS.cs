/// <summary>
/// Constant identifiers: a leaderboard id and the app's package name.
/// </summary>
public static class GPGSIDS
{
	public const string Bullets = "YOUR_BULLETS_LEADERBOARD_ID";

	public const string package_name = "com.dorratro.revolvergunssim";
}
