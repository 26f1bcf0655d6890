using System;
using System.IO;
using Parse;
using Prime31;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene, empty prefs and reset statics. Objects are added under an
/// inactive root so their fields can be wired before Wake() runs Awake and OnEnable.
/// </summary>
public abstract class SceneTest
{
	protected StringWriter log = new StringWriter();
	protected GameObject scene;

	protected SceneTest()
	{
		Engine.Clear();
		PlayerPrefs.DeleteAll();
		Console.SetOut(log);
		Application.loadedLevelName = "LevelSelection";
		StoreManager.isBooster1_selected = StoreManager.isBooster2_selected = StoreManager.isBooster3_selected = 0;
		GSConfig.isSignG = false;
		GSConfig.objCollectList = new int[18];
		gameConfigs.ForMobile = true;
		GameConfigs2015.myPurchases = null;
		GameConfigs2015.ShowAchievementsOnSignIn = GameConfigs2015.ShowLeaderBoardsOnSignIn = false;
		ParseAnalytics.Events.Clear();
		PlayGameServices.FailSignIn = PlayGameServices.SignedIn = false;
		PlayGameServices.Unlocked.Clear();
		PlayGameServices.Scores.Clear();
		PlayGameServices.Shown = null;
		FB.IsLoggedIn = false;
		FB.UserId = string.Empty;
		SliderControlHorizontal.IsForcedHide = LcAnim.IsFBscoreBeated = false;
		SliderControlHorizontal.CurrentPlayerLevelScore = SliderControlHorizontal.CurrentPlayerLevelBestScore = 0;
		Spinit.spincount = 0;
		LController.isEnabled = false;
		scene = new GameObject("Scene");
		scene.SetActive(false);
	}

	protected void Wake()
	{
		scene.SetActive(true);
	}

	protected T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		var g = new GameObject(name);
		g.transform.parent = (parent ?? scene).transform;
		return g.AddComponent<T>();
	}

	protected static string Text(GameObject label)
	{
		return label.GetComponent<TextMesh>().text;
	}

	/// <summary>A popup's close button with the invite page and backdrop that it hides.</summary>
	protected ClosePopup Close()
	{
		Add<ExitPage>("ExitPage").InvitePanel = Add<Renderer>("Invite").gameObject;
		Add<TargetBoard>("TargetBoard").BlackImage = Add<Renderer>("Black").gameObject;
		ClosePopup close = Add<ClosePopup>("Close");
		close.Popup = Add<Renderer>("Popup").gameObject;
		close.ScrollCamera = Add<Camera>("ScrollCamera").gameObject;
		return close;
	}

	/// <summary>The spin wheel popup as the menu scene holds it, woken.</summary>
	protected Spinit SpinWheel()
	{
		GameObject popup = Add<SpinWheelAnim>("Popup").gameObject;
		Spinit spin = Add<Spinit>("SpinBtn", popup);
		spin.gameObject.AddComponent<Renderer>();
		spin.SpinWheel = Add<Calc>("Wheel", popup).gameObject;
		spin.BetAmount = Add<TextMesh>("BetAmount", popup).gameObject;
		spin.TotalMoney = Add<TextMesh>("TotalMoney", popup).gameObject;
		spin.GetNo = Add<TextMesh>("GetNo", popup).gameObject;
		spin.GetCoins = Add<TextMesh>("GetCoins", popup).gameObject;
		popup.GetComponent<SpinWheelAnim>().SpinBtn = spin.gameObject;
		popup.GetComponent<SpinWheelAnim>().CloseBtn = Add<Renderer>("CloseBtn", popup).gameObject;
		Add<TargetBoard>("TargetBoard").BlackImage = Add<Renderer>("Black").gameObject;
		Wake();
		return spin;
	}

	/// <summary>Taps the spin button and runs frames until the wheel has stopped.</summary>
	protected static void Spin(Spinit spin)
	{
		Engine.Tap(spin.gameObject);
		for (int frame = 0; Text(spin.GetNo) == "?" && frame < 2000; frame++)
			Engine.Frame();
	}

	protected static ParseUser User(string name, int score, string fbId)
	{
		var user = new ParseUser();
		user["myname"] = name;
		user["level7"] = score;
		user["FBUserID"] = fbId;
		return user;
	}

	/// <summary>
	/// The friends' strip of level 7 under a holder at y 2, a tile prefab whose screen rect covers
	/// the screen, a camera at the origin and the loaders HideMe uses; woken, tiles not yet built.
	/// </summary>
	protected SliderControlHorizontal Strip(params ParseUser[] users)
	{
		GameObject holder = new GameObject("Holder");
		holder.transform.parent = scene.transform;
		holder.transform.position = new Vector3(0, 2, 0);
		SliderControlHorizontal strip = Add<SliderControlHorizontal>("Strip", holder);
		strip.sliderpage = strip.gameObject;
		BoxCollider scroller = Add<BoxCollider>("Scroller", strip.gameObject);
		scroller.gameObject.tag = "ParseProfile";
		scroller.size = new Vector3(40, 4, 1);
		strip.ScrollCamera = Add<Camera>("ScrollCamera");
		strip.ScrollCamera.transform.position = new Vector3(0, 0, -10);
		LevelTile tile = Add<LevelTile>("Tile");
		tile._name = Add<TextMesh>("Name", tile.gameObject);
		tile._score = Add<TextMesh>("Score", tile.gameObject);
		tile._profilePic = Add<Renderer>("Pic", tile.gameObject);
		tile._profilePicBG = Add<Renderer>("PicBG", tile.gameObject);
		tile.gameObject.AddComponent<GUITexture>().pixelInset = new Rect(-1e5f, -1e5f, 2e5f, 2e5f);
		strip.refObj = tile.gameObject;
		strip.totalButtons = users.Length;
		strip.levelNumber = 7;
		strip.gapBetween = 4;
		strip.usersList = users;
		Add<FBMainMenu>("FBMainMenu");
		Add<TargetBoard>("TargetBoard").loadingFrndsTxt = Add<TextMesh>("Loading").gameObject;
		Add<parseScoreLoaderScript>("Loader").LoadProgress = Add<Renderer>("Progress").gameObject;
		Wake();
		return strip;
	}
}
