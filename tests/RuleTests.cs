/*
 * Covers the branches the job tests rest on: a disabled sign-in listener, non-mobile achievements,
 * path shapes, the choice of beaten friend, duplicate ids and short strips, the spin bet, both
 * close-popup branches, and AddCoins without purchase counters.
 */
using System.Linq;
using Parse;
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : SceneTest
{
	[Fact]
	public void SignInEventsStopReachingADisabledGSConfig()
	{
		GameObject config = Add<GSConfig>("GSConfig").gameObject;
		Wake();
		// While GSConfig is inactive, a sign-in must no longer set isSignG.
		config.SetActive(false);
		PlayGameServices.authenticate();
		Assert.False(GSConfig.isSignG);
	}

	[Fact]
	public void LevelAchievementsNeedMobile()
	{
		// With ForMobile false, even 150 unlocked levels unlock nothing.
		gameConfigs.ForMobile = false;
		PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, 150);
		GSConfig.CheckAchievments();
		Assert.Empty(PlayGameServices.Unlocked);
	}

	[Fact]
	public void PathBendsWithAndWithoutChangeZ()
	{
		// By default all three points are pushed to z -1, and from (0,0,5) to (12,6,3) the middle
		// point is (1,-0.5).
		Vector3[] path = PerabolicPath.Path(new Vector3(0, 0, 5), new Vector3(12, 6, 3));
		Assert.Equal(new[] { -1f, -1f, -1f }, path.Select(p => p.z));
		Assert.Equal(1, path[1].x, 4);
		Assert.Equal(-0.5f, path[1].y, 4);
		// With false, z stays 5, 3, 3, and the middle point for end (12,60,3) is (6,-1.5).
		path = PerabolicPath.Path(new Vector3(0, 0, 5), new Vector3(12, 60, 3), false);
		Assert.Equal(new[] { 5f, 3f, 3f }, path.Select(p => p.z));
		Assert.Equal(6, path[1].x, 4);
		Assert.Equal(-1.5f, path[1].y, 4);
		// Going down from y 6 to y 0, the middle point stays at y 6.
		path = PerabolicPath.Path(new Vector3(0, 6, 0), new Vector3(12, 0, 0));
		Assert.Equal(6, path[1].y, 4);
	}

	[Fact]
	public void BeatenFriendIsTheFirstStrictlyBetweenBestAndScoreButNotThePlayer()
	{
		FB.IsLoggedIn = true;
		FB.UserId = "me";
		// Edge equals best 100 and Top equals score 250, so the strict test rules both out. Own is
		// the player, so First at 120 wins over Second.
		SliderControlHorizontal strip = Strip(User("Own", 180, "me"), User("Edge", 100, "a"), User("Top", 250, "b"), User("First", 120, "c"), User("Second", 200, "d"));
		SliderControlHorizontal.CurrentPlayerLevelBestScore = 100;
		SliderControlHorizontal.CurrentPlayerLevelScore = 250;
		strip.createStoredLevels();
		Assert.Equal("First", SliderControlHorizontal.beatedPersonName);
		Assert.Equal("c", SliderControlHorizontal.beatedPersonFbId);
		Assert.Equal("120", SliderControlHorizontal.beatedScore);
		Assert.Equal(Util.GetPictureURL("c", null, null, null), SliderControlHorizontal.beatedPicurl);
		// At 90, below best, no friend is beaten and the name comes back empty.
		SliderControlHorizontal.CurrentPlayerLevelScore = 90;
		strip.createStoredLevels();
		Assert.Empty(SliderControlHorizontal.beatedPersonName);
	}

	[Fact]
	public void RepeatedFacebookIdIsSkippedAndFewerThanThreeTilesDoNotScroll()
	{
		FB.IsLoggedIn = true;
		// The second "f1" entry is skipped, so totalButtons drops from 4 to 2 and only scores 10
		// and 30 get tiles.
		SliderControlHorizontal strip = Strip(User("Ann", 10, "f1"), User("Ann again", 20, "f1"), User("Ben", 30, "f2"));
		strip.totalButtons = 4;
		strip.createStoredLevels();
		Assert.Equal(2, strip.totalButtons);
		Assert.Equal(new[] { "10", "30" }, strip.GetComponentsInChildren<LevelTile>().Select(t => t._score.text));
		// With fewer than three tiles, a 240 pixel drag leaves the strip at x 5.
		Engine.Pointer(240, 400);
		Engine.Press();
		Engine.Frame();
		Engine.Pointer(0, 400);
		Engine.Frame();
		Assert.Equal(5, strip.transform.position.x);
	}

	[Fact]
	public void SpinNeedsTheBetAndPaysAnInt()
	{
		// Reading coins first seeds the default, then 3 coins is saved, and SpinCount 1 makes the
		// bet 5.
		StoreManager.SHOWCOINS();
		StoreManager.SaveCoins(3);
		PlayerPrefs.SetInt("SpinCount", 1);
		Spinit spin = SpinWheel();
		Engine.Frame();
		Assert.Equal("5", Text(spin.BetAmount));
		// Lacking the 5 coins, the tap logs "no moneyy", leaves the wheel at 0 and keeps the coins
		// at 3.
		Engine.Tap(spin.gameObject);
		Engine.Frames(0.5f);
		Assert.Contains("no moneyy", log.ToString());
		Assert.Equal(0, spin.SpinWheel.transform.eulerAngles.z);
		Assert.Equal(3, StoreManager.SHOWCOINS());
		StoreManager.SaveCoins(100);
		spin.gameObject.SetActive(false);
		spin.gameObject.SetActive(true);
		Engine.Frame();
		Calc.obj.values = Enumerable.Repeat(1.5f, 8).ToArray();
		Spin(spin);
		// With every multiplier 1.5, the result is 100 - 5 + int(7.5) = 102, while GetCoins shows
		// the untruncated " 7.5".
		Assert.Equal(102, StoreManager.SHOWCOINS());
		Assert.Equal(" 7.5", Text(spin.GetCoins));
	}

	[Fact]
	public void ClosePopupLeavesAnOpenBoardAndDestroysARequestPopup()
	{
		GameObject board = Add<Renderer>("Board1").gameObject;
		ClosePopup close = Close();
		close.IsRequestPopup = true;
		Wake();
		// With Board1 at its default position, HidePopup keeps the backdrop on and the controller
		// off, and destroys the request popup within a frame.
		close.HidePopup();
		Engine.Frame();
		Assert.True(TargetBoard.obj.BlackImage.activeSelf);
		Assert.False(LController.isEnabled);
		Assert.False(close.Popup);
		// Moved to x 3, Board1 no longer holds the backdrop, so HidePopup hides it and re-enables
		// the controller.
		board.transform.localPosition = new Vector3(3, 0, 0);
		close.HidePopup();
		Assert.False(TargetBoard.obj.BlackImage.activeSelf);
		Assert.True(LController.isEnabled);
	}

	[Fact]
	public void AddCoinsWithoutPurchaseCountersStillTracks()
	{
		Add<gameConfigs>("gameConfigs");
		Wake();
		StoreManager.SHOWCOINS();
		// With myPurchases null, AddCoins still lifts 50 to 60 and sends one event whose etype is
		// "paidon".
		StoreManager.AddCoins(10);
		Assert.Equal(60, StoreManager.SHOWCOINS());
		Assert.Equal("paidon", ParseAnalytics.Events.Single().Value["etype"]);
	}
}
