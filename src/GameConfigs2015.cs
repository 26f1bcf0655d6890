using Parse;

public class GameConfigs2015 {

	public static bool ShowAchievementsOnSignIn;
	public static bool ShowLeaderBoardsOnSignIn;

	/// <summary>
	/// The player's purchase counters; null until set.
	/// </summary>
	public static ParseObject myPurchases;
}
