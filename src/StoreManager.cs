/*
 * Static store for coins, boosters and progress keys, all kept in PlayerPrefs. Coins live under
 * KEY_COINS, and initKEYS gives 50 of them the first time it finds the marker key empty. Every
 * priced item goes through CHECK_COINS_AND_DEDUCT, which charges only when the balance covers the
 * cost and then sends COINS_UPDATED through ListenerClass. SaveCoins and AddCoins send the same
 * event. AddCoins also updates the Parse purchase counters and logs an analytics event. The static
 * coins field is refreshed from PlayerPrefs before each use, so the stored value always wins.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Parse;

public class StoreManager: MonoBehaviour {

	public const int LOLIPOP_UNLOCK_LVL = 5;
	public const int CHACOPLUS_UNLOCK_LVL = 7;
	public const int GRID_UNLOCK_LVL = 9;
	public const int MAGIC_UNLOCK_LVL = 11;
	public const int SWAP_UNLOCK_LVL = 12;


	public const string LOLIPOP_UNLOCK_LVL_STR = "IsLolipopUnlocked";
	public const string CHACOPLUS_UNLOCK_LVL_STR = "IsChacoplusUnlocked";
	public const string GRID_UNLOCK_LVL_STR = "IsGridUnlocked";
	public const string MAGIC_UNLOCK_LVL_STR = "IsMagicUnlocked";
	public const string SWAP_UNLOCK_LVL_STR = "IsSwapUnlocked";

	public static string BOOSTER_KEY1 = "myBoosterKey1";
	public static string BOOSTER_KEY2 = "myBoosterKey2";
	public static string BOOSTER_KEY3 = "myBoosterKey3";
	/// <summary>
	/// GET_BOOSTERn_SELECTED treats 1 as selected, and any other value as not selected.
	/// </summary>
	public static int isBooster1_selected = 0;
	public static int isBooster2_selected = 0;
	public static int isBooster3_selected = 0;
	

	private  static string prev_saved_key = "PastryMania";

	public static string KEY_COINS = "GAMEKEY4COINS"; 
	
	/// <summary>
	/// Coin prices, each passed straight to CHECK_COINS_AND_DEDUCT by its getter below.
	/// </summary>
	public static int moves_amt = 25;
	public static int life_amt = 100;
	public static int time_amt = 25;
	public static int row_amt = 50;
	public static int column_amt = 75;
	public static int colorBomb_amt = 125;
	public static int removeSingleEle_amt = 50;
	
	public static int lolypop_amt = 50;
	public static int magicball_amt = 125;
	public static int chocopluspwr_amt = 125;

	public static int freeswitch_amt = 75;
	public static int chocogrid_amt = 100;
	public static int colorchanger_amt = 100;

	public static int skiplevel_amt = 300;
	
	public static string LOLYPOP = "loly_pwr";
	public static string MAGICBALL = "magic_pwr";
	public static string ROCKET_H = "rocketH_pwr";
	public static string ROCKET_V = "rocketV_pwr";
	public static string CHOCO_PLUS_PWR = "chocoplus_pwr";

	public static string FREESWITCH = "freeSwitch_pwr";
	public static string CHOCOGRID = "chocogrid_pwr";
	public static string COLORCHANGER = "colorchanger_pwr";

	public static string levelstarsStr = "levelstarsdata_87";
	//  Holds the number of stars against each level
	public static string levelsUnlockedStr = "levelsUnlock_87";
	// boolean to check :if current level, all the previous levels have been unlocked

	public static string levelsUnlockedDaillyChallenge = "levelsUnlockDaillyChallenge";

	public const string BEST_SCORES = "HighScore";
	public const string DAILY_BEST_SCORE = "DailyHighScore";

	public static int NoOfLives = 0;

	public static string PURCHASE_UNLIMITEDLIVES = "unlimitedlives";

	public static string FBLOGINPOPUP_FBINVITE = "fbloginandinvite";
	public const string FBLOGIN_FIRSTTIME = "FBLoginForFirstTime";

	public static string inboosterkey = "BOOSTERSPASTRY";

	public static string APP_PERSISTENT_PATH = Application.persistentDataPath + "/chocodata.xml";
	public static string PROFILEPIC_PERSISTENT_PATH = Application.persistentDataPath + "/friendImage.jpg";


	public static string CherryUsed = "CherryUsed";
	public static string ClimbingUsed = "ClimbingUsed";
	public static string foxUsed = "foxUsed";
	public static string BombveggiesUsed = "BombveggiesUsed";
	public static string TreasureUsed = "TreasureUsed";

	private static bool temp;

	/// <summary>
	/// The first call saves the eight-element default and returns it. Later calls return whatever
	/// array is stored, at whatever length it has.
	/// </summary>
	public static int[] getBoosterArray(){
		int[] boosters= new int[0];
		if (!PlayerPrefs.HasKey(inboosterkey)) {
			boosters= new int[8]{2,1,0,0,2,2,2,0};
			PlayerPrefsX.SetIntArray(inboosterkey,boosters);
		}else{
			boosters = PlayerPrefsX.GetIntArray (inboosterkey);
		}
		return boosters;
	}
	public static void saveBoosterArray(int[] arr){
		PlayerPrefsX.SetIntArray(inboosterkey,arr);
	}
	void Awake()
	{
		initKEYS();
	}
	/// <summary>
	/// Seeds only missing keys: both unlock counters start at 1, and BEST_SCORES starts as a
	/// zero-filled array sized to LController.totallevels.
	/// </summary>
	public static void SetPrefs() {
		
		if(!PlayerPrefs.HasKey(levelsUnlockedStr)){
			PlayerPrefs.SetInt(levelsUnlockedStr, 1);
		}
		
		if(!PlayerPrefs.HasKey(levelsUnlockedDaillyChallenge)){
			PlayerPrefs.SetInt(levelsUnlockedDaillyChallenge, 1);
		}
		
		if(!PlayerPrefs.HasKey(BEST_SCORES)){
			int[] scoreArray = PlayerPrefsX.GetIntArray(BEST_SCORES, 0, LController.totallevels);
			PlayerPrefsX.SetIntArray(BEST_SCORES, scoreArray);
		}
	}
	
	
	
	private static void initKEYS()
	{
		// GetString returns empty for an absent key, so the seeding runs only before the marker is
		// first written.
		if(PlayerPrefs.GetString(prev_saved_key) == string.Empty)
		{
			PlayerPrefs.SetInt(KEY_COINS, 50);
			PlayerPrefs.SetString(prev_saved_key, "datasaved");
		}
	}

	//BOOSTER1 FUNCTIONS .... 
	public static int GET_BOOSTER1_SAVED()
	{
		int boosterCount = PlayerPrefs.GetInt(BOOSTER_KEY1);
		return boosterCount;
	}
	/// <summary>
	/// Values above 3 are logged and ignored, not clamped. Values below zero pass through.
	/// </summary>
	public static void SET_BOOSTER1(int num)
	{
		if(num >3){
			Debug.Log("MAX 3 BOOSTERS POSSIBLE TO SET");
			return;
		}
		PlayerPrefs.SetInt(BOOSTER_KEY1, num);
	}
	public static void DEDUCT_A_BOOSTER1()
	{
		// The count never goes below 0, and the key is written even when it stays unchanged.
		int boosterCount = PlayerPrefs.GetInt(BOOSTER_KEY1);
		if (boosterCount > 0)
		{
			boosterCount--;
		}
		PlayerPrefs.SetInt(BOOSTER_KEY1, boosterCount);
	}
	public static int GET_BOOSTER1_SELECTED()
	{
		int boosterCount = 0;
		// Returns the whole stored count rather than 1, and returns 0 unless the flag is set.
		if(GET_BOOSTER1_SAVED() > 0 && isBooster1_selected == 1){
			boosterCount = GET_BOOSTER1_SAVED();
		}
		return boosterCount;	
	}
	//BOOSTER1 FUNCTIONS .... ENDS


	//BOOSTER2 FUNCTIONS .... 
	public static int GET_BOOSTER2_SAVED()
	{
		int boosterCount = PlayerPrefs.GetInt(BOOSTER_KEY2);
		return boosterCount;
	}
	public static void SET_BOOSTER2(int num)
	{
		// Same cap as booster 1, but logged as an error.
		if(num >3){
			Debug.LogError("MAX 3 BOOSTERS POSSIBLE TO SET");
			return;
		}
		PlayerPrefs.SetInt(BOOSTER_KEY2, num);
	}
	public static void DEDUCT_A_BOOSTER2()
	{
		// Floors at 0, like booster 1.
		int boosterCount = PlayerPrefs.GetInt(BOOSTER_KEY2);
		if (boosterCount > 0)
		{
			boosterCount--;
		}
		PlayerPrefs.SetInt(BOOSTER_KEY2, boosterCount);
	}
	public static int GET_BOOSTER2_SELECTED()
	{
		int boosterCount = 0;
		if(GET_BOOSTER2_SAVED() > 0 && isBooster2_selected == 1){
			boosterCount = GET_BOOSTER2_SAVED();
		}
		return boosterCount;	
	}
	//BOOSTER2 FUNCTIONS .... ENDS

	//BOOSTER3 FUNCTIONS .... 
	public static int GET_BOOSTER3_SAVED()
	{
		int boosterCount = PlayerPrefs.GetInt(BOOSTER_KEY3);
		return boosterCount;
	}
	public static void SET_BOOSTER3(int num)
	{
		// Same cap as boosters 1 and 2.
		if(num >3){
			Debug.LogError("MAX 3 BOOSTERS POSSIBLE TO SET");
			return;
		}
		PlayerPrefs.SetInt(BOOSTER_KEY3, num);
	}
	public static void DEDUCT_A_BOOSTER3()
	{
		int boosterCount = PlayerPrefs.GetInt(BOOSTER_KEY3);
		if (boosterCount > 0)
		{
			boosterCount--;
		}
		PlayerPrefs.SetInt(BOOSTER_KEY3, boosterCount);
	}
	public static int GET_BOOSTER3_SELECTED()
	{
		int boosterCount = 0;
		// Returns 0 unless both a stored count exists and isBooster3_selected is 1.
		if(GET_BOOSTER3_SAVED() > 0 && isBooster3_selected == 1){
			boosterCount = GET_BOOSTER3_SAVED();
		}
		return boosterCount;	
	}
	//BOOSTER3 FUNCTIONS .... ENDS

	private static int coins = 0;
	public static int SHOWCOINS() {
		// Seeding first means the very first read returns 50.
		initKEYS();
		coins = PlayerPrefs.GetInt(KEY_COINS);
		return coins;
	}
	
	// Deduct Coins from Moves, Row, Column, Bomb boosters in level
	public static bool GETSKIPLEVEL()
	{
		// Costs 300 coins. It returns false and changes nothing if the balance is short.
		return CHECK_COINS_AND_DEDUCT(skiplevel_amt);
	}
	
	public static bool GETMOVES()
	{
		return CHECK_COINS_AND_DEDUCT(moves_amt);
	}
	
	public static bool GETTIME()
	{
		return CHECK_COINS_AND_DEDUCT(time_amt);
	}
	
	public static bool GETLIVES()
	{
		return CHECK_COINS_AND_DEDUCT(life_amt);
	}

	public static bool GETROWCLEAR_BOOSTER()
	{
		return CHECK_COINS_AND_DEDUCT(row_amt);
	}
	
	public static bool GETCOLUMNCLEAR_BOOSTER()
	{
		return CHECK_COINS_AND_DEDUCT(column_amt);
	}
	
	public static bool GETCOLOR_BOOSTER()
	{
		return CHECK_COINS_AND_DEDUCT(colorBomb_amt);
	}

	public static bool GET_LOLYPOP()
	{
		return CHECK_COINS_AND_DEDUCT(lolypop_amt);
	}

	public static bool GET_MAGICALBALL()
	{
		return CHECK_COINS_AND_DEDUCT(magicball_amt);
	}
	public static bool GET_CHOCOPLUSPOWER()
	{
		return CHECK_COINS_AND_DEDUCT(chocopluspwr_amt);
	}

	public static bool GET_FREESWITCH()
	{
		return CHECK_COINS_AND_DEDUCT(freeswitch_amt);
	}
	public static bool GET_CHOCOGRID()
	{
		return CHECK_COINS_AND_DEDUCT(chocogrid_amt);
	}
	public static bool GET_COLORCHANGER()
	{
		return CHECK_COINS_AND_DEDUCT(colorchanger_amt);
	}

	public static bool CHECK_COINS_AND_DEDUCT(int deductCoins)
	{
		bool blResult = false;

		// Example: with a balance of 60, a cost of 50 stores 10 and returns true. A cost of 75
		// returns false, writes nothing and raises no event.
		coins = PlayerPrefs.GetInt(KEY_COINS, coins);


		if(coins >= deductCoins)
		{
			blResult = true;
			coins -= deductCoins;
			PlayerPrefs.SetInt(KEY_COINS, coins);
			ListenerClass.sendEventTypeOf(M3MEvents.COINS_UPDATED, null);
		}
		else
			blResult = false;
		
		return blResult;
	}
	
	// Save Coins
	public static void SaveCoins(int _coins)
	{
		// Overwrites the balance with an absolute value. Spinit uses it after each charge and
		// payout.
		PlayerPrefs.SetInt(KEY_COINS, _coins);
		ListenerClass.sendEventTypeOf(M3MEvents.COINS_UPDATED, null);
	}
	
	// Add Coins
	public static void AddCoins(int tcoins)
	{
		// Read, add and write, then the event and a toast through gameConfigs.mee.
		coins = PlayerPrefs.GetInt(KEY_COINS);
		coins += tcoins;
		PlayerPrefs.SetInt(KEY_COINS, coins);
		ListenerClass.sendEventTypeOf(M3MEvents.COINS_UPDATED, null);

		gameConfigs.mee.jarToast(tcoins+" Coins Added Successfully..!");
		
		
		if (GameConfigs2015.myPurchases!=  null) {
			// On level 12 this increments the "L12" counter as well as "PTotal". SaveAsync is
			// started but not awaited.
			GameConfigs2015.myPurchases.Increment("L"+MironoLevelParserXML.currentLevel);
			GameConfigs2015.myPurchases.Increment("PTotal");
			GameConfigs2015.myPurchases.SaveAsync ();
		}
		
		
		
		// The analytics event carries the current level and a fixed etype.
		IDictionary<string, string> dimensions = new Dictionary<string, string>(){
			{"level",MironoLevelParserXML.currentLevel.ToString()},
			{"etype","paidon"}
		};
		
		ParseAnalytics.TrackEventAsync("balutm", dimensions);
	}
}
