/*
 * Holds the Play Game Services leaderboard and achievement IDs and the thresholds for unlocking
 * them, and keeps the objCollectList counters in PlayerPrefsX. Authentication events set isSignG
 * while the component is enabled. The static methods compare the counters and the unlocked level
 * count against fixed thresholds to unlock achievements. They also submit scores and open the
 * achievement or leaderboard screens, starting sign-in first when the player is not signed in.
 */
using UnityEngine;

public class GSConfig : MonoBehaviour {

	private static GSConfig obj;

	public static string LeaderBoardID = "LEADERBOARD_ID";
	public static string[] Achievements = new string[]{
												"ACHIEVEMENT_ID_01",
											"ACHIEVEMENT_ID_02",
											"ACHIEVEMENT_ID_03",
											"ACHIEVEMENT_ID_04",
											"ACHIEVEMENT_ID_05",
											"ACHIEVEMENT_ID_06",
											"ACHIEVEMENT_ID_07",
											"ACHIEVEMENT_ID_08",
											"ACHIEVEMENT_ID_09",
											"ACHIEVEMENT_ID_10",
											"ACHIEVEMENT_ID_11",
											"ACHIEVEMENT_ID_12",
											"ACHIEVEMENT_ID_13",
											"ACHIEVEMENT_ID_14",
											"ACHIEVEMENT_ID_15",
											
											"ACHIEVEMENT_ID_16",
											"ACHIEVEMENT_ID_17",
											"ACHIEVEMENT_ID_18",
											"ACHIEVEMENT_ID_19",
											"ACHIEVEMENT_ID_20",
											"ACHIEVEMENT_ID_21",
											"ACHIEVEMENT_ID_22",
											"ACHIEVEMENT_ID_23",
											"ACHIEVEMENT_ID_24",
											"ACHIEVEMENT_ID_25",
											"ACHIEVEMENT_ID_26",
											"ACHIEVEMENT_ID_27",
											"ACHIEVEMENT_ID_28",
											"ACHIEVEMENT_ID_29",
											"ACHIEVEMENT_ID_30"};
	
	public static bool isSignG = false;

	/// <summary>
	/// Eighteen counters, matched to achievements by index: 0–4 power-ups, 5–9 boosters and 10–17
	/// blockers and rescues.
	/// </summary>
	public static int[] objCollectList = new int[18];
	/// <summary>
	/// Entry i unlocks Achievements[i+5]. For example, 20 unlocked levels meets the thresholds 5,
	/// 10 and 20, which unlocks indices 5, 6 and 7.
	/// </summary>
	public static int[] UnlockAchievementLevel = new int[]{5,10,20,40,50,75,90,101,125,150};
	/// <summary>
	/// Entry i is compared with objCollectList[i] and unlocks Achievements[i].
	/// </summary>
	public static int[] UnlockAchievementPowerups = new int[]{50,75,50,5,75};
	/// <summary>
	/// Entry i is compared with objCollectList[i+5] and unlocks Achievements[i+15].
	/// </summary>
	public static int[] UnlockAchievementUseBoosters = new int[]{1,3,4,1,4};
	
	void Awake()
	{
		obj = this;
	}
	
	void Start () 
	{
		Debug.Log("------- GSCOnfig start::" + objCollectList.Length);
		print("------- GSCOnfig start 11::" + objCollectList.Length);
		
		// A saved non-empty array replaces the 18 zeros, and its length becomes the array's
		// length. Otherwise the zeros are saved, so later starts load them.
		if(PlayerPrefsX.GetIntArray("objCollectedCount").Length >0)
		{
			Debug.Log("--GSConfig already have data");
			objCollectList = PlayerPrefsX.GetIntArray("objCollectedCount");
			
		}
		else
		{
			Debug.Log("--GSConfig don't have data");
			PlayerPrefsX.SetIntArray("objCollectedCount",objCollectList);
		}
		print("------- GSCOnfig start 22::" + objCollectList.Length);
		
		
	}
	
	void Update () 
	{}
	
	void OnEnable()
	{
		Prime31.PlayGameServices.authenticationSucceededEvent += authenticationSucceededEvent;
		Prime31.PlayGameServices.authenticationFailedEvent += HandleAuthenticationFailedEvent;
	}
	
	void OnDisable()
	{
		Prime31.PlayGameServices.authenticationSucceededEvent -= authenticationSucceededEvent;
		Prime31.PlayGameServices.authenticationFailedEvent -= HandleAuthenticationFailedEvent;
	}
	
	void authenticationSucceededEvent(string param)
	{
		isSignG = true;
	}
	
	void HandleAuthenticationFailedEvent(string param)
    {
		Debug.Log("Sign in failed GPG");
		isSignG = false;
    }
	
	/// <summary>
	/// Only level-based achievements are checked here, and only when gameConfigs.ForMobile is set.
	/// </summary>
	public static void CheckAchievments()
	{

		if(gameConfigs.ForMobile)
		{
			checkLevelsBasedAchievements();
		}
	}
	
	static void checkLevelsBasedAchievements()
	{
		for (int i = 0; i < UnlockAchievementLevel.Length; i++) 
		{
			// Each threshold is tested on its own, so achievements that were already reached are
			// sent to unlockAchievement again on every call.
			if(PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr) >= UnlockAchievementLevel[i])
			Prime31.PlayGameServices.unlockAchievement(Achievements[i+5], true);
		}
	}
	
	static void checkPowerUpAchievements()
	{
		for (int i = 0; i < UnlockAchievementPowerups.Length; i++) 
		{
			if(objCollectList[i] >= UnlockAchievementPowerups[i])
			Prime31.PlayGameServices.unlockAchievement(Achievements[i], true);
		}
	}



	
	static void checkUseBoostersAchievements()
	{
		for (int i = 0; i < UnlockAchievementUseBoosters.Length; i++) 
		{
			if(objCollectList[i+5] >= UnlockAchievementUseBoosters[i])
			Prime31.PlayGameServices.unlockAchievement(Achievements[i+15], true);
		}
	}
	
	static void checkBlockersAchievements()
	{
		// Counters 10–13 unlock Achievements[20..23] once each reaches 50.
		for (int i = 0; i < 4; i++) 
		{
			if(objCollectList[i+10] >= 50)
				Prime31.PlayGameServices.unlockAchievement(Achievements[i+20], true);
		}
	}

	
	/// <summary>
	/// Achievements 24–26 need two or three counters at once. Counter 14 alone unlocks tiers 27, 28
	/// and 29 at 5, 10 and 25, so a count of 12 unlocks 27 and 28.
	/// </summary>
	static void checkResqueAndBlockersAchievements()
	{
		if(objCollectList[11] >= 100 && objCollectList[14] >= 10 && objCollectList[15] >= 10)
		Prime31.PlayGameServices.unlockAchievement(Achievements[24], true);
	
		if(objCollectList[12] >= 100 && objCollectList[16] >= 10)
		Prime31.PlayGameServices.unlockAchievement(Achievements[25], true);
   
		if(objCollectList[13] >= 100 && objCollectList[17] >= 10)
		Prime31.PlayGameServices.unlockAchievement(Achievements[26], true);
	
	
		if(objCollectList[14] >= 5)
			Prime31.PlayGameServices.unlockAchievement(Achievements[27], true);
		if(objCollectList[14] >= 10)
			Prime31.PlayGameServices.unlockAchievement(Achievements[28], true);
		if(objCollectList[14] >= 25)
			Prime31.PlayGameServices.unlockAchievement(Achievements[29], true);
		
	}
	
	public static void PushLeaderBoardScore(long score)
	{
		Prime31.PlayGameServices.submitScore(LeaderBoardID, score, string.Empty);
	}
		
	/// <summary>
	/// When not signed in, the request is stored in ShowAchievementsOnSignIn and authentication
	/// starts instead of opening the screen.
	/// </summary>
	public static void ShowAchievements()
	{
		if(Prime31.PlayGameServices.isSignedIn())
		{
			GameConfigs2015.ShowAchievementsOnSignIn = false;
			Prime31.PlayGameServices.showAchievements();
		}
		else
		{
			GameConfigs2015.ShowAchievementsOnSignIn = true;
			Prime31.PlayGameServices.authenticate();
		}
		
	}
	/// <summary>
	/// Follows the same pattern as ShowAchievements, using ShowLeaderBoardsOnSignIn and the single
	/// LeaderBoardID.
	/// </summary>
	public static void ShowLeaderBoard()
	{
		if(Prime31.PlayGameServices.isSignedIn())
		{
			GameConfigs2015.ShowLeaderBoardsOnSignIn = false;
			Prime31.PlayGameServices.showLeaderboard(LeaderBoardID);
		}
		else
		{
			GameConfigs2015.ShowLeaderBoardsOnSignIn = true;
			Prime31.PlayGameServices.authenticate();
		}
	}

}
