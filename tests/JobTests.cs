/*
 * Runs one xUnit test for each job on a fresh scene from SceneTest. Each test adds and wires
 * components under the inactive root, calls Wake to activate them, then drives frames, taps and
 * pointer input through Engine. Results are read back from component state, PlayerPrefs, static
 * fields and the captured console log. Fields must be wired before Wake, because activation is
 * when the components first run.
 */
using System.Linq;
using Parse;
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>One test for each job in shared/JOBS.md.</summary>
public class JobTests : SceneTest
{
	[Fact]
	public void J01_BackgroundMusic()
	{
		// The placed manager must become the singleton once the scene wakes. After Engine.Clear
		// empties the scene, Instance has to hand back a different, newly made manager, and the
		// AudioSource is read from that new object.
		BGSoundManager placed = Add<BGSoundManager>("Music");
		Wake();
		Assert.Same(placed, BGSoundManager.Instance);
		Engine.Clear();
		BGSoundManager music = BGSoundManager.Instance;
		AudioSource source = music.GetComponent<AudioSource>();
		Assert.NotSame(placed, music);
		// A first clip is played and then replaced, so the source is expected to hold only the
		// second clip, looping.
		music.PlayAudioClip(new AudioClip());
		var clip = new AudioClip();
		music.PlayAudioClip(clip);
		Assert.Same(clip, source.clip);
		Assert.True(source.isPlaying && source.loop);
		// SetVolume takes a 0 to 100 figure, so 50 maps to 0.5 on the source, compared to four
		// decimals.
		music.SetVolume(50);
		Assert.Equal(0.5f, source.volume, 4);
		music.IsMute = true;
		Assert.True(source.mute && music.IsMute);
		music.StopPlaying();
		Assert.False(source.isPlaying);
	}

	[Fact]
	public void J02_ClosePopup()
	{
		// Close builds the invite panel, the black backdrop, the popup and the scroll camera that
		// the button acts on.
		ClosePopup close = Close();
		FBMainMenu.IsFBPopupOpened = true;
		Wake();
		// A single tap is expected to hide the invite panel, the scroll camera and the backdrop,
		// clear the popup flag and re-enable the level controller.
		Engine.Tap(close.gameObject);
		Assert.False(ExitPage.Obj.InvitePanel.activeSelf);
		Assert.False(FBMainMenu.IsFBPopupOpened);
		Assert.False(close.ScrollCamera.activeSelf);
		Assert.False(TargetBoard.obj.BlackImage.activeSelf);
		Assert.True(LController.isEnabled);
		// The popup slides upward: it is between y 10 and 20 after 0.25, and exactly at 30 after a
		// further 0.3.
		Engine.Frames(0.25f);
		Assert.InRange(close.Popup.transform.position.y, 10, 20);
		Engine.Frames(0.3f);
		Assert.Equal(30, close.Popup.transform.position.y);
		// IsRequestPopup is left false, so the popup object must survive; RuleTests covers the
		// request popup, which is destroyed.
		Assert.True(close.Popup);
	}

	[Fact]
	public void J03_ItemCountersKept()
	{
		// With empty prefs, one frame after waking must leave 18 zero counters saved under
		// "objCollectedCount".
		Add<GSConfig>("GSConfig");
		Wake();
		Engine.Frame();
		Assert.Equal(new int[18], PlayerPrefsX.GetIntArray("objCollectedCount"));
		int[] saved = Enumerable.Range(1, 18).ToArray();
		PlayerPrefsX.SetIntArray("objCollectedCount", saved);
		// The scene is already active, so this second GSConfig wakes as it is added and must load
		// the saved 1 to 18 into the static list.
		Add<GSConfig>("Later", scene);
		Engine.Frame();
		Assert.Equal(saved, GSConfig.objCollectList);
	}

	[Fact]
	public void J04_SignInState()
	{
		Add<GSConfig>("GSConfig");
		Wake();
		// isSignG follows the outcome of authenticate: it is true on success and false again once
		// FailSignIn forces a failure.
		PlayGameServices.authenticate();
		Assert.True(GSConfig.isSignG);
		PlayGameServices.FailSignIn = true;
		PlayGameServices.authenticate();
		Assert.False(GSConfig.isSignG);
	}

	[Fact]
	public void J05_LevelAchievements()
	{
		// With 20 levels unlocked, exactly three achievements are expected, in this order.
		PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, 20);
		GSConfig.CheckAchievments();
		Assert.Equal(new[] { "ACHIEVEMENT_ID_06", "ACHIEVEMENT_ID_07", "ACHIEVEMENT_ID_08" }, PlayGameServices.Unlocked);
	}

	[Fact]
	public void J06_LeaderboardScore()
	{
		GSConfig.PushLeaderBoardScore(1234);
		Assert.Equal(1234, PlayGameServices.Scores["LEADERBOARD_ID"]);
	}

	[Fact]
	public void J07_ShowAchievementsAndLeaderboard()
	{
		// While sign-in fails, each Show call is expected to raise its on-sign-in flag and log
		// "sign-in failed" instead of showing anything.
		PlayGameServices.FailSignIn = true;
		GSConfig.ShowAchievements();
		GSConfig.ShowLeaderBoard();
		Assert.True(GameConfigs2015.ShowAchievementsOnSignIn && GameConfigs2015.ShowLeaderBoardsOnSignIn);
		// Splitting on the message gives one more piece than there are matches, so 2 means exactly
		// two failures were logged.
		Assert.Equal(2, log.ToString().Split("sign-in failed").Length - 1);
		Assert.Null(PlayGameServices.Shown);
		// Once signed in, each call shows its screen directly and both pending flags end cleared.
		PlayGameServices.SignedIn = true;
		GSConfig.ShowAchievements();
		Assert.Equal("achievements", PlayGameServices.Shown);
		GSConfig.ShowLeaderBoard();
		Assert.Equal("LEADERBOARD_ID", PlayGameServices.Shown);
		Assert.False(GameConfigs2015.ShowAchievementsOnSignIn || GameConfigs2015.ShowLeaderBoardsOnSignIn);
	}

	[Fact]
	public void J08_MoveAPiece()
	{
		Add<GameManager>("Board");
		GameObject piece = Add<Renderer>("Piece").gameObject;
		GameObject straight = Add<Renderer>("Straight").gameObject;
		GameObject holder = Add<Renderer>("Holder").gameObject;
		// Local sits under a holder at x 100, so its move can be checked in local space.
		holder.transform.position = new Vector3(100, 0, 0);
		GameObject local = Add<Renderer>("Local", holder).gameObject;
		Wake();
		PerabolicPath.FollowTarget(piece, MovePath.Perabolic, new Vector3(10, 0, 0), 9f, Vector3.zero, null);
		PerabolicPath.FollowTarget(straight, MovePath.Linear, new Vector3(0, 4, 0), 1f, Vector3.zero, null);
		PerabolicPath.FollowTarget(local, MovePath.Perabolic, Vector3.zero, new Vector3(2, 0, 0), 0.8f);
		Engine.Frames(0.45f);
		// Partway through, the parabolic piece is near x 9, pushed to z -1 and scaled up within
		// 1.05 to 1.171875.
		Assert.InRange(piece.transform.position.x, 8.5f, 9.5f);
		Assert.Equal(-1, piece.transform.position.z);
		Assert.InRange(piece.transform.localScale.x, 1.05f, 1.171875f);
		Engine.Frames(0.1f);
		// A destroyed Unity object compares as false, so after 0.55 in all the parabolic piece
		// must have been destroyed.
		Assert.False(piece);
		Engine.Frames(0.5f);
		// The linear piece ends at y 4. The local one ends at local x 2, which is world x 102
		// under the holder at 100.
		Assert.Equal(4, straight.transform.position.y, 4);
		Assert.Equal(2, local.transform.localPosition.x, 4);
		Assert.Equal(102, local.transform.position.x, 4);
	}

	[Fact]
	public void J09_BoosterSelection()
	{
		SelectedBoosterAnim anim = Add<SelectedBoosterAnim>("Boosters");
		anim.RightMark = Add<Renderer>("Color").gameObject;
		anim.RightMark_V = Add<Renderer>("V").gameObject;
		anim.RightMark_H = Add<Renderer>("H").gameObject;
		Wake();
		Engine.Frame();
		// After the first frame all three right marks start hidden.
		Assert.False(anim.RightMark.activeSelf || anim.RightMark_V.activeSelf || anim.RightMark_H.activeSelf);
		anim.ShowColorBooster();
		anim.ShowVerticlePower();
		anim.ShowHorizontalPower();
		// Each Show call sets its booster's selected flag to 1 and shows its mark; the Deselect
		// calls below undo both.
		Assert.Equal(new[] { 1, 1, 1 }, new[] { StoreManager.isBooster1_selected, StoreManager.isBooster2_selected, StoreManager.isBooster3_selected });
		Assert.True(anim.RightMark.activeSelf && anim.RightMark_V.activeSelf && anim.RightMark_H.activeSelf);
		anim.DeslectColorBooster();
		anim.DeselectVerticlePower();
		anim.DeselectHorizontalPower();
		Assert.Equal(new[] { 0, 0, 0 }, new[] { StoreManager.isBooster1_selected, StoreManager.isBooster2_selected, StoreManager.isBooster3_selected });
		Assert.False(anim.RightMark.activeSelf || anim.RightMark_V.activeSelf || anim.RightMark_H.activeSelf);
	}

	[Fact]
	public void J10_FriendsScoreStrip()
	{
		// FB id "me" marks the player's own entry, so its tile takes GameStateManager.Username
		// instead of the stored name.
		FB.IsLoggedIn = true;
		FB.UserId = "me";
		GameStateManager.Username = "Player";
		SliderControlHorizontal strip = Strip(User("Alexander", 180, "f1"), User("Bo", 90, "f2"), User("Mine", 200, "me"), User("Cy", 300, "f3"));
		var pic = new Texture2D();
		FBMainMenu.Instance.ProfilePics["f1"] = pic;
		SliderControlHorizontal.CurrentPlayerLevelBestScore = 100;
		SliderControlHorizontal.CurrentPlayerLevelScore = 250;
		strip.createStoredLevels();
		LevelTile[] tiles = strip.itemArray.Select(t => t.GetComponent<LevelTile>()).ToArray();
		// Long names are cut, so "Alexander" shows as "Alexan". Tiles keep the list order, and the
		// player's tile shows its stored 200 rather than the current 250.
		Assert.Equal(new[] { "Alexan", "Bo", "Player", "Cy" }, tiles.Select(t => t._name.text));
		Assert.Equal(new[] { "180", "90", "200", "300" }, tiles.Select(t => t._score.text));
		// Pictures come from ProfilePics by FB id, so only f1's tile gets the texture and the
		// prefab tile stays untouched.
		Assert.Same(pic, tiles[0]._profilePic.material.mainTexture);
		Assert.Null(strip.refObj.GetComponent<LevelTile>()._profilePic.material.mainTexture);
		// Alexander's 180 lies strictly between best 100 and score 250, while Bo's 90 and Cy's 300
		// fall outside, so he is the beaten friend.
		Assert.Equal("Alexander", SliderControlHorizontal.beatedPersonName);
		Assert.Same(pic, SliderControlHorizontal.beatedPic);
		Assert.True(LcAnim.IsFBscoreBeated);
		// The built strip starts at x 5 and y 0.8.
		Assert.Equal(5, strip.transform.position.x);
		Assert.Equal(0.8f, strip.transform.position.y, 4);

		// A press and release at the same point with no movement counts as a tap on the fourth
		// button.
		Engine.Pointer(240, 400);
		Engine.Press();
		Engine.Frame();
		Engine.Release();
		Engine.Frame();
		Assert.Contains("do work of Button4", log.ToString());
		// The log is snapshotted here so the drag below can be checked for taps on its own.
		string tapped = log.ToString();
		Engine.Press();
		Engine.Frame();
		Engine.Pointer(140, 400);
		Engine.Frame();
		// Dragging 100 pixels left moves the strip from x 5 to x 4.
		Assert.Equal(4, strip.transform.position.x, 4);
		Engine.Pointer(-400, 400);
		Engine.Frame();
		// Dragging far left stops the strip at x 0 instead of following the pointer.
		Assert.Equal(0, strip.transform.position.x);
		Engine.Pointer(-300, 400);
		Engine.Release();
		Engine.Frames(0.1f);
		// After release the strip glides back to between x 1.1 and 1.12 within 0.1.
		Assert.InRange(strip.transform.position.x, 1.1f, 1.12f);
		// Nothing logged after the snapshot may be a button action: a drag must never fire a tap.
		Assert.DoesNotContain("do work", log.ToString().Substring(tapped.Length));

		// HideMe hides the loading text, clears the loader's flags and progress bar, and destroys
		// every tile.
		strip.HideMe();
		Engine.Frame();
		Assert.False(TargetBoard.obj.loadingFrndsTxt.activeSelf);
		Assert.False(parseScoreLoaderScript.obj.callSlider || parseScoreLoaderScript.obj.visibleList || parseScoreLoaderScript.obj.LoadProgress.activeSelf);
		Assert.Empty(strip.GetComponentsInChildren<LevelTile>());
		Assert.False(tiles[0]);
	}

	[Fact]
	public void J11_BonusSpinWheel()
	{
		// With spincount reset to 0, the first spin is free.
		Spinit spin = SpinWheel();
		Engine.Frame();
		Assert.Equal("Free", Text(spin.BetAmount));
		Spin(spin);
		// The wheel has eight 45 degree sectors, so the stop angle divided by 45 indexes the
		// multiplier.
		float multiplier = Calc.obj.values[(int)(spin.SpinWheel.transform.eulerAngles.z / 45)];
		// The free spin adds 5 times the multiplier, truncated, to the starting 50; a multiplier
		// of 1.5 gives 50 + 7 = 57.
		int coins = 50 + (int)(5 * multiplier);
		Assert.Equal(coins, StoreManager.SHOWCOINS());
		Assert.Equal(coins.ToString(), Text(spin.TotalMoney));
		Assert.Equal(multiplier.ToString(), Text(spin.GetNo));
		Engine.Frames(0.6f);
		float stopped = spin.SpinWheel.transform.eulerAngles.z;
		// The next spin costs 5 coins and turns the wheel away from where it stopped.
		Engine.Tap(spin.gameObject);
		Assert.Equal(coins - 5, StoreManager.SHOWCOINS());
		Engine.Frames(1f);
		Assert.NotEqual(stopped, spin.SpinWheel.transform.eulerAngles.z);
	}

	[Fact]
	public void J12_SpinWheelPopup()
	{
		// SpinWheelAnim sits on the popup that parents the spin button.
		SpinWheelAnim popup = SpinWheel().transform.parent.GetComponent<SpinWheelAnim>();
		popup.transform.localPosition = new Vector3(0, 12, 0);
		Engine.Frames(1.1f);
		// With the popup at y 12, the spin button is still at scale 0 after 1.1.
		Assert.Equal(0, popup.SpinBtn.transform.localScale.x);
		popup.gameObject.SetActive(false);
		TargetBoard.obj.HideBlackImage();
		// ShowSpinWheel reactivates both the popup and the backdrop that were just hidden.
		popup.ShowSpinWheel();
		Assert.True(TargetBoard.obj.BlackImage.activeSelf && popup.gameObject.activeSelf);
		Engine.Frames(1.5f);
		// The show ends with the popup at y -2.94, the close button at full scale and the spin
		// button fully opaque.
		Assert.Equal(-2.94f, popup.transform.localPosition.y, 4);
		Assert.Equal(1, popup.CloseBtn.transform.localScale.x);
		Assert.Equal(1, popup.SpinBtn.GetComponent<Renderer>().material.color.a);
		popup.HideSpinWheel();
		Engine.Frames(1.35f);
		// Part of the way through hiding, the popup is still active and between y 6 and 12.
		Assert.True(popup.gameObject.activeSelf);
		Assert.InRange(popup.transform.localPosition.y, 6, 12);
		Engine.Frames(0.1f);
		// Once hiding is done, the popup and backdrop are inactive, the popup is back at y 12, the
		// spin button is at scale 0 and the close button is transparent.
		Assert.False(TargetBoard.obj.BlackImage.activeSelf || popup.gameObject.activeSelf);
		Assert.Equal(12, popup.transform.localPosition.y, 4);
		Assert.Equal(0, popup.SpinBtn.transform.localScale.x);
		Assert.Equal(0, popup.CloseBtn.GetComponent<Renderer>().material.color.a);
	}

	[Fact]
	public void J13_Coins()
	{
		Add<gameConfigs>("gameConfigs");
		Wake();
		int updates = 0;
		// The listener counts every COINS_UPDATED event raised by the calls below.
		ListenerClass.addListenerTypeOf(M3MEvents.COINS_UPDATED, data => updates++);
		// With no saved coins, the first read gives 50.
		Assert.Equal(50, StoreManager.SHOWCOINS());
		// GETMOVES succeeds and the color booster fails, leaving 25 of the 50.
		Assert.True(StoreManager.GETMOVES());
		Assert.False(StoreManager.GETCOLOR_BOOSTER());
		Assert.Equal(25, StoreManager.SHOWCOINS());
		StoreManager.SaveCoins(200);
		// From 200, skip level fails and the magical ball succeeds, leaving 75.
		Assert.False(StoreManager.GETSKIPLEVEL());
		Assert.True(StoreManager.GET_MAGICALBALL());
		Assert.Equal(75, StoreManager.SHOWCOINS());
		GameConfigs2015.myPurchases = new ParseObject();
		MironoLevelParserXML.currentLevel = 7;
		// AddCoins brings 75 to 175, raises the fourth update, and logs its message.
		StoreManager.AddCoins(100);
		Assert.Equal(175, StoreManager.SHOWCOINS());
		Assert.Equal(4, updates);
		Assert.Contains("100 Coins Added Successfully..!", log.ToString());
		// The purchase object counts the buy under "L7" for level 7 and under "PTotal", then saves
		// so it is no longer dirty.
		Assert.Equal(1, GameConfigs2015.myPurchases.Get<int>("L7"));
		Assert.Equal(1, GameConfigs2015.myPurchases.Get<int>("PTotal"));
		Assert.False(GameConfigs2015.myPurchases.IsDirty);
		// Exactly one analytics event is sent, carrying level 7.
		Assert.Equal("balutm", ParseAnalytics.Events.Single().Key);
		Assert.Equal("7", ParseAnalytics.Events.Single().Value["level"]);
	}

	[Fact]
	public void J14_BoosterStock()
	{
		// Each tuple holds one booster's five accessors, so one loop runs the same checks on all
		// three.
		var boosters = new (System.Action<int> set, System.Action deduct, System.Func<int> saved, System.Func<int> selected, System.Action<int> select)[]
		{
			(StoreManager.SET_BOOSTER1, StoreManager.DEDUCT_A_BOOSTER1, StoreManager.GET_BOOSTER1_SAVED, StoreManager.GET_BOOSTER1_SELECTED, v => StoreManager.isBooster1_selected = v),
			(StoreManager.SET_BOOSTER2, StoreManager.DEDUCT_A_BOOSTER2, StoreManager.GET_BOOSTER2_SAVED, StoreManager.GET_BOOSTER2_SELECTED, v => StoreManager.isBooster2_selected = v),
			(StoreManager.SET_BOOSTER3, StoreManager.DEDUCT_A_BOOSTER3, StoreManager.GET_BOOSTER3_SAVED, StoreManager.GET_BOOSTER3_SELECTED, v => StoreManager.isBooster3_selected = v),
		};
		foreach (var booster in boosters)
		{
			// set(2) then set(4) must leave the saved count at 2.
			booster.set(2);
			booster.set(4);
			Assert.Equal(2, booster.saved());
			// GET_*_SELECTED reads 0 while the flag is clear, and the saved count once the flag is
			// 1.
			Assert.Equal(0, booster.selected());
			booster.select(1);
			Assert.Equal(2, booster.selected());
			// Three deducts from 2 must stop at 0, never going negative.
			booster.deduct();
			booster.deduct();
			booster.deduct();
			Assert.Equal(0, booster.saved());
		}
		// This is the shared booster array after all three loops ran.
		Assert.Equal(new[] { 2, 1, 0, 0, 2, 2, 2, 0 }, StoreManager.getBoosterArray());
		// saveBoosterArray must round-trip: index 7 reads back 9.
		StoreManager.saveBoosterArray(new[] { 0, 0, 0, 0, 0, 0, 0, 9 });
		Assert.Equal(9, StoreManager.getBoosterArray()[7]);
	}

	[Fact]
	public void J15_FirstRunPrefs()
	{
		LController.totallevels = 30;
		// A first run unlocks level 1 and daily challenge 1, and sizes the best scores to
		// totallevels, giving 30 zeros.
		StoreManager.SetPrefs();
		Assert.Equal(1, PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr));
		Assert.Equal(1, PlayerPrefs.GetInt(StoreManager.levelsUnlockedDaillyChallenge));
		Assert.Equal(new int[30], PlayerPrefsX.GetIntArray(StoreManager.BEST_SCORES));
		PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, 12);
		// A second call must keep the existing 12 unlocked levels.
		StoreManager.SetPrefs();
		Assert.Equal(12, PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr));
	}

	[Fact]
	public void J16_StorePrices()
	{
		StorePageAnim store = Add<StorePageAnim>("Store");
		store.BuyPrices = Enumerable.Range(0, 6).Select(i => Add<TextMesh>("Price" + i)).ToArray();
		PlayerPrefs.SetString(InAppPurchaseManager.allSkus[2], "$1.99");
		Wake();
		Engine.Frame();
		// Only the SKU with a stored price shows it; every other label falls back to "0.00".
		Assert.Equal(new[] { "0.00", "0.00", "$1.99", "0.00", "0.00", "0.00" }, store.BuyPrices.Select(p => p.text));
	}

	[Fact]
	public void J17_StretchAndFadeEffects()
	{
		horizontalAnimTest test = Add<horizontalAnimTest>("Test");
		test.animTime = 0.2f;
		test.scaleDirection = 1;
		GameObject[] effects = { Add<horizontalAnimScript>("Script").gameObject, test.gameObject };
		// Both effects run the same checks twice, so re-enabling must restart each one from
		// scratch.
		foreach (GameObject effect in effects)
		{
			effect.AddComponent<Renderer>();
			effect.transform.localScale = Vector3.zero;
			effect.SetActive(false);
		}
		Wake();
		foreach (GameObject effect in effects)
		{
			for (int round = 0; round < 2; round++)
			{
				effect.SetActive(true);
				Engine.Frame();
				// One frame after enabling, the effect is small and opaque; 0.5 later it has
				// stretched to about 2.2 to 2.3 and faded out.
				Assert.InRange(effect.transform.localScale.x, 0.1f, 0.5f);
				Assert.Equal(1, effect.GetComponent<Renderer>().material.color.a);
				Engine.Frames(0.5f);
				Assert.InRange(effect.transform.localScale.x, 2.2f, 2.3f);
				Assert.Equal(0, effect.GetComponent<Renderer>().material.color.a);
				effect.SetActive(false);
				Engine.Frames(0.2f);
			}
		}
	}

	[Fact]
	public void J18_MenuCharacter()
	{
		Animator character = Add<Animator>("Character");
		character.gameObject.AddComponent<menuCharAnim>();
		Wake();
		// Timeline: scale is 1 at 1.0 and 6 at 1.65; charAnim is 4 at 2.05, 1 at 4.55 and 4 again
		// at 9.65.
		Engine.Frames(1.0f);
		Assert.Equal(1, character.transform.localScale.x);
		Engine.Frames(0.65f);
		Assert.Equal(6, character.transform.localScale.x);
		Engine.Frames(0.4f);
		Assert.Equal(4, character.GetInteger("charAnim"));
		Engine.Frames(2.5f);
		Assert.Equal(1, character.GetInteger("charAnim"));
		Engine.Frames(5.1f);
		Assert.Equal(4, character.GetInteger("charAnim"));
	}
}
