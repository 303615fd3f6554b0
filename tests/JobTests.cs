/*
 * Drives the game through Host commands the way a player would: taps on wired buttons, keys,
 * typing and waits on the frame clock. It then checks labels, PlayerPrefs, GameManager fields and
 * the lines Engine.Records keeps of ads, sounds, store and social calls. Restart or Relaunch
 * inside a test stands for closing and reopening the app on the same prefs file. Timestamps
 * written into PlayerPrefs before Launch stand for time passed while the app was closed. Play
 * fails the test at the first command not answered "ok" and at any engine error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ALLATRO.Services.Ad;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job, numbered as BRIEF.md lists them, each through the start program as a player goes.
public class JobTests : GameTest
{
	[Fact]
	public void Job01_FirstLaunchDefaultsAndProgressSurviveARestart()
	{
		Launch();
		// Launch alone must seed these defaults into PlayerPrefs and GameManager, before any menu
		// is opened.
		Assert.Equal(500, PlayerPrefs.GetInt(ConstanceTag.txt_tang_toc));
		Assert.Equal(1000, GameManager.Instance.price_x2_tien);
		Assert.Equal(10f, PlayerPrefs.GetFloat(ConstanceTag.time_dong_bang));
		Assert.Equal((10000, 5000), (GameManager.Instance.TotalMetPass, PlayerPrefs.GetInt(ConstanceTag.str_ReciveCoin_Pass)));

		HelperScript.setMoneyGame(250);
		HelperScript.SetHighScore(1234);
		HelperScript.SetUnlockCharacter(2, 1);
		PlayerPrefs.SetInt(ConstanceTag.txt_tang_toc, 700);
		// The raw prefs file must not hold the money under the plain key totalMoneyGame, so the
		// balance is kept under some other key or form.
		Assert.DoesNotContain("totalMoneyGame", File.ReadAllText(prefs));

		// Relaunch rereads the same prefs file, so what was set above must come back through
		// GameManager and the menu's HighScore label.
		Relaunch();
		Play("tap SceneFading.LoadLevel Menu", "wait 1");
		Assert.Equal("1234", Label("MenuCanvas/Main/HighScore"));
		Assert.Equal((250, 1, 700), (GameManager.Instance.MoneyGame, GameManager.Instance.TypeCharacter, GameManager.Instance.price_tang_toc));
		Assert.Equal(1, HelperScript.GetUnlockCharacter(2));

		// Gives each public field of SaveData a distinct value in one pass: int fields get 1, 2, 3
		// and so on, and any other field gets n + 0.5f. The check after ToBytes and FromBytes then
		// fails if a field is swapped or dropped on the way.
		SaveData data = new SaveData();
		int n = 1;
		foreach (FieldInfo f in typeof(SaveData).GetFields())
			f.SetValue(data, f.FieldType == typeof(int) ? n++ : (object)(n++ + 0.5f));
		SaveData back = SaveData.FromBytes(SaveData.ToBytes(data));
		foreach (FieldInfo f in typeof(SaveData).GetFields())
			Assert.Equal(f.GetValue(data), f.GetValue(back));
	}

	/// <summary>
	/// Stores a day as the separate date, month and year int keys that the daily check reads.
	/// </summary>
	static void SaveDate(DateTime day)
	{
		PlayerPrefs.SetInt("date", day.Day);
		PlayerPrefs.SetInt("month", day.Month);
		PlayerPrefs.SetInt("year", day.Year);
	}

	[Fact]
	public void Job02_ANewDayRefillsTheDailyAllowances()
	{
		// Yesterday's date with every allowance used up, so the menu must refill them for the new
		// day.
		SaveDate(DateTime.Now.AddDays(-1));
		foreach (string key in new[] { "numberShare", "numberInvite", "numberWatchVideo", "numberShareTwitter" })
			PlayerPrefs.SetInt(key, 0);
		ToMenu();
		Play("tap MenuScript.BtnGift");
		// The SuperGift labels show the refilled counts; the saved date becomes today and
		// numberShare reads 1 again.
		Assert.Equal(("2", "5"), (Label("MenuCanvas/SuperGift/InvitesLeft"), Label("MenuCanvas/SuperGift/VideosLeft")));
		Assert.Equal((DateTime.Now.Day, 1), (PlayerPrefs.GetInt("date"), PlayerPrefs.GetInt("numberShare")));

		// Later the same day only the tweet comes back.
		PlayerPrefs.SetInt("numberInvite", 0);
		PlayerPrefs.SetInt("numberShareTwitter", 0);
		Relaunch();
		// numberInvite stays 0 because the date key already holds today, while the tweet allowance
		// is set back to 1 on launch.
		Assert.Equal((0, 1), (GameManager.Instance.numberInvite, GameManager.Instance.numberShareTwittwer));
	}

	[Fact]
	public void Job03_TheFadeCoversTheSceneChangeAndClears()
	{
		Launch();
		// Right after the tap the black overlay is active and partly opaque, while Splash is still
		// the loaded level; Menu only loads during the wait.
		Play("tap SceneFading.LoadLevel Menu");
		Image black = Obj("FadeCanvas/Black").GetComponent<Image>();
		Assert.True(black.gameObject.activeSelf && black.color.a > 0);
		Assert.Equal("Splash", Application.loadedLevelName);
		Play("wait 1");
		Assert.Equal("Menu", Application.loadedLevelName);
		// Once faded in, the overlay is both deactivated and back to alpha 0.
		Assert.False(black.gameObject.activeSelf);
		Assert.Equal(0f, black.color.a);
		// 0.1 seconds into starting a run the overlay is on again, covering the change to
		// GamePlay.
		Play("tap MenuScript.BtnStart", "wait 0.1");
		Assert.True(black.gameObject.activeSelf);
		Play("wait 1");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.False(black.gameObject.activeSelf);
	}

	[Fact]
	public void Job04_MenuPanelsAndTheBackKey()
	{
		ToMenu();
		// The first Escape closes the NOT ENOUGH MONEY dialog of card 5 and leaves the shop open;
		// the next one closes the shop and shows the LeaderBoard panel again.
		Play("tap MenuScript.BtnShop", "tap BuyCharacterScript.BuyCharater 5", "key Escape");
		Assert.Null(Dialog());
		Assert.True(Shown("MenuCanvas/Shop"));
		Play("key Escape");
		Assert.False(Shown("MenuCanvas/Shop"));
		Assert.True(Shown("MenuCanvas/LeaderBoard"));
		// Escape steps back one panel at a time: tutorial to settings, settings to the main
		// screen, then the exit panel.
		Play("tap MenuScript.BtnOnSetting", "tap MenuScript.BtnOnTut", "key Escape");
		Assert.False(Shown("MenuCanvas/Tutorial"));
		Assert.True(Shown("MenuCanvas/Settings"));
		Play("key Escape", "key Escape");
		Assert.False(Shown("MenuCanvas/Settings"));
		Assert.True(Shown("MenuCanvas/Exit"));
		// Only an Escape on the exit panel quits, which is recorded and closes the engine.
		Assert.DoesNotContain("quit", Engine.Records);
		Play("key Escape");
		Assert.Contains("quit", Engine.Records);
		Assert.True(Engine.Closed);
	}

	[Fact]
	public void Job05_SettingsSwitchMusicAndEffects()
	{
		ToMenu();
		// Sound off stops the menu music and hides the CheckSound tick.
		Play("tap MenuScript.BtnOnSetting", "tap SettingScript.BtnSound");
		Assert.False(Find<AudioController>().musicSource.isPlaying);
		Assert.False(Obj("MenuCanvas/Settings/CheckSound").GetComponent<Image>().enabled);
		// Closing and reopening settings keeps the switch off; the banner is shown while each
		// settings panel is open and hidden between them.
		Play("key Escape", "tap MenuScript.BtnOnSetting");
		Assert.Equal(new[] { "ad: banner shown", "ad: banner hidden", "ad: banner shown" }, Engine.Records.Where(r => r.StartsWith("ad:")));
		Assert.False(Obj("MenuCanvas/Settings/CheckSound").GetComponent<Image>().enabled);
		// Turning sound back on records only the SoundHome music restarting.
		Engine.Records.Clear();
		Play("tap SettingScript.BtnSound");
		Assert.Equal(new[] { "music: SoundHome" }, Engine.Records);
		Play("tap SettingScript.btnAchievement_OnClick");
		Assert.Contains("game service: achievements shown", Engine.Records);

		// Effects off in the run's own settings: the save-me clock is silent.
		Play("tap MenuScript.BtnStart", "wait 1", "tap PauseScript.Setting", "tap SettingScript.BtnMusic", "key Escape", "open SaveMe", "wait 2");
		Assert.DoesNotContain(Engine.Records, r => r.StartsWith("sound:"));
	}

	[Fact]
	public void Job06_ShopSalePurchaseAndTheVideoUnlockThatRelocks()
	{
		// 37000 coins is too few for card 5, and enough for card 3 only at its sale price.
		HelperScript.setMoneyGame(37000);
		ToMenu();
		Play("tap MenuScript.BtnShop", "tap BuyCharacterScript.BuyCharater 5");
		Assert.Equal("NOT ENOUGH MONEY", Dialog());
		Play("tap BuyCharacterScript.BuyCharater 3");
		Assert.True(Shown("MenuCanvas/Shop/PopupSale"));
		// FeedShareFb 2 on the sale popup buys card 3 at the sale price. 37000 - 999 left gives a
		// price of 36001, against the 40000 that NoThank charges in RuleTests.
		Play("tap EventClickScript.FeedShareFb 2");
		Assert.Equal("Buy Done", Dialog());
		Assert.Equal((999, 3), (GameManager.Instance.MoneyGame, HelperScript.GetTypeCharacter()));
		// A bought card hides its price.
		Assert.False(Shown("MenuCanvas/Shop/ListShop/Card3/Price"));

		// Card 2 is unlocked by video for a limited time: it is selected, unlock slot 0 is set,
		// and its label counts down from three hours (2:59:...).
		Play("tap BuyCharacterScript.BuyCharater 2", "wait 0.1");
		Assert.Equal("Unlocked Successfully", Dialog());
		Assert.Equal((2, 1), (HelperScript.GetTypeCharacter(), HelperScript.GetUnlockCharacter(0)));
		Assert.StartsWith("Use in: 2:59:", Label("MenuCanvas/Shop/ListShop/Card2/Time"));

		// Three hours later, with the game closed, the character is locked again.
		Restart();
		// timeSave holds DateTime ticks as text. A stamp three hours old makes the unlock lapse on
		// the next shop visit, which falls back to character 1 and shows card 2's price again.
		PlayerPrefs.SetString("timeSave", DateTime.Now.AddHours(-3).Ticks.ToString());
		Launch();
		Play("tap SceneFading.LoadLevel Menu", "wait 1", "tap MenuScript.BtnShop");
		Assert.Equal((1, 0), (HelperScript.GetTypeCharacter(), HelperScript.GetUnlockCharacter(0)));
		Assert.True(Shown("MenuCanvas/Shop/ListShop/Card2/Price"));
	}

	[Fact]
	public void Job07_UpgradeMarkersShowTheSavedLevels()
	{
		// The power-up slot of PowerUpScripts.NamePowerUp each marker row reads, as IndexUpgradeScripts maps them.
		int[] slots = { 1, 4, 5, 0, 7, 3, 2, 6 };
		// For each row type, only that row's power-up is saved at level 7 on a cleared prefs file.
		// That row must light 5 markers and every other row none.
		IndexUpgradeScripts.typePowerUp[] types = Enum.GetValues<IndexUpgradeScripts.typePowerUp>();
		foreach (IndexUpgradeScripts.typePowerUp type in types)
		{
			Restart();
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetInt(PowerUpScripts.NamePowerUp[slots[(int)type]], 7);
			ToMenu();
			Play("tap MenuScript.BtnShop");
			foreach (IndexUpgradeScripts.typePowerUp row in types)
			{
				int lit = Obj("MenuCanvas/Shop/Upgrades/" + row).GetComponent<IndexUpgradeScripts>().indexUpgrade.Count(m => m.activeSelf);
				Assert.True(lit == (row == type ? 5 : 0), type + " saved, " + row + " shows " + lit);
			}
		}
		// Two BtUpgrades taps then leave 3 of ControllerItem's numberUpgades markers active.
		Play("tap ControllerItem.BtUpgrades", "tap ControllerItem.BtUpgrades");
		Assert.Equal(3, Find<ControllerItem>().numberUpgades.Count(m => m.activeSelf));
	}

	[Fact]
	public void Job08_GiftVideoRewardAndItsCooldownWhileClosed()
	{
		ToMenu();
		// The gift video pays 200 coins at once, shown on the main Money label.
		Play("tap MenuScript.BtnGift", "tap GiftCoinScript.BtnWatchVideo", "wait 0.1");
		Assert.Equal(("Get Coin Done", "200"), (Dialog(), Label("MenuCanvas/Main/Money")));
		Play("tap MenuScript.BtnGift");
		Assert.Equal("4", Label("MenuCanvas/SuperGift/VideosLeft"));
		// The reward label turns into a countdown starting at 4:5x and the button greys out, so
		// the cooldown runs five minutes.
		Assert.StartsWith("4:5", Label("MenuCanvas/SuperGift/BtnWatchVideo/Reward"));
		Assert.False(Obj("MenuCanvas/SuperGift/BtnWatchVideo").GetComponent<Button>().interactable);

		// Closed for 200 of the 300 seconds: about 100 are left.
		Restart();
		PlayerPrefs.SetString("timeSaveAds", DateTime.Now.AddSeconds(-200).Ticks.ToString());
		Launch();
		Play("tap SceneFading.LoadLevel Menu", "wait 1", "tap MenuScript.BtnGift");
		// 1:39 or 1:40, depending on how the seconds fall between writing the stamp and reading
		// it.
		Assert.Matches("^1:(39|40)$", Label("MenuCanvas/SuperGift/BtnWatchVideo/Reward"));
		Play("tap GiftCoinScript.SetFalsePanel");
		// A stamp 301 seconds old is past the cooldown: the label goes back to +200 and the button
		// is enabled again.
		PlayerPrefs.SetString("timeSaveAds", DateTime.Now.AddSeconds(-301).Ticks.ToString());
		Play("tap MenuScript.BtnGift");
		Assert.Equal("+200", Label("MenuCanvas/SuperGift/BtnWatchVideo/Reward"));
		Assert.True(Obj("MenuCanvas/SuperGift/BtnWatchVideo").GetComponent<Button>().interactable);
	}

	[Fact]
	public void Job08_MilestoneGiftAfterARun()
	{
		// totalMet 10001 is past the 10000 that TotalMetPass starts at (Job01), so the first game
		// over offers the gift.
		PlayerPrefs.SetInt("totalMet", 10001);
		ToRun();
		Play("open SaveMe", "tap SaveMeScript.EndRun");
		Assert.True(Shown("GameCanvas/GameOver/BtnGift"));
		Play("tap MenuGameOver.BtnGift");
		Assert.Equal(("10000 met", "+ 5000"), (Label("GameCanvas/GameOver/PopupGift/Pass"), Label("GameCanvas/GameOver/PopupGift/Coins")));
		// 5020 is the 5000 of the pass plus the 20 a game over pays in Job13, with no coins picked
		// up.
		Assert.Equal(5020, HelperScript.getMoneyGame());
		// Both the next pass and the received mark step up by 10000.
		Assert.Equal((20000, 10000), (PlayerPrefs.GetInt("totalMetPass"), PlayerPrefs.GetInt("ReciveMetPass")));
		Play("wait 3");
		// Three seconds later the popup and the gift button are both gone.
		Assert.False(Shown("GameCanvas/GameOver/PopupGift") || Shown("GameCanvas/GameOver/BtnGift"));
	}

	[Fact]
	public void Job09_PackagesArePlacedAheadAndPooledObjectsComeBack()
	{
		ToRun();
		Transform runner = Engine.Find("Panda").transform;
		Play("wait 2");
		// After two seconds some spawned clone is active more than 5 units ahead of the runner.
		Assert.Contains(Engine.Objects, g => g.name.EndsWith("(Clone)") && g.activeSelf && g.transform.position.x > runner.position.x + 5);
		// An obstacle and a row of coins, each seen stored in its pool and then placed ahead again.
		HashSet<GameObject> stored = new HashSet<GameObject>();
		GameObject obstacle = null, coins = null;
		// Polls every half second for up to 30 seconds. A clone counts only if it was seen
		// inactive earlier and is now active ahead of the runner, that is, reused from its pool.
		for (int i = 0; i < 60 && (obstacle == null || coins == null); i++)
		{
			Play("wait 0.5");
			// Only root clones are looked at, so the single coins inside a package are left out.
			foreach (GameObject g in Engine.Objects.Where(g => g.transform.parent == null && g.name.EndsWith("(Clone)")))
				if (!g.activeSelf) stored.Add(g);
				else if (stored.Contains(g) && g.transform.position.x > runner.position.x)
				{
					if (g.GetComponent<LevelObjs>() != null) obstacle = g;
					if (g.GetComponent<ParentCoin>() != null) coins = g;
				}
		}
		Assert.NotNull(obstacle);
		Assert.NotNull(coins);
	}

	[Fact]
	public void Job10_PetFliesInAndFollowsTheFingerAndFireBurnsObstacles()
	{
		ToRun();
		Transform runner = Engine.Find("Panda").transform;
		// Ten seconds into the run, Fire puts an active FIRE clone within a unit of the point one
		// unit ahead of the runner.
		Play("wait 10", "open Fire", "wait 0.1");
		Assert.Contains(Engine.Objects, g => g.name == "FIRE(Clone)" && g.activeSelf && Math.Abs(g.transform.position.x - runner.position.x - 1) < 1);
		Play("wait 3");
		Assert.NotNull(Engine.Find("DIE_ENEMY_FIRE(Clone)"));
		// Three shots so far, from fewer circles: a burnt circle goes back to the pool and is shot again.
		Assert.True(Engine.Objects.Count(g => g.name == "FIRE(Clone)") < 3);

		// Eight seconds after the pet opens it is ahead of the runner.
		Play("open Pet", "wait 8");
		Transform pet = Engine.Find("Pet").transform;
		Assert.True(pet.position.x > runner.position.x);
		Play("wait 1.5");
		// In the Up stage the jump and roll buttons are hidden.
		Assert.Equal(PetController.StagePet.Up, PetController.stagePet);
		Assert.False(Shown("GameCanvas/Hud/BtnJump") || Shown("GameCanvas/Hud/BtnRoll"));
		Play("wait 4");
		Assert.Equal(PetController.StagePet.Fly, PetController.stagePet);
		// A finger high on the screen leaves the pet at y 1.5; lower down, the pet follows the
		// finger's world y within 0.01.
		Input.mousePosition = new Vector3(640, 700, 0);
		Play("wait 0.2");
		Assert.Equal(1.5f, pet.position.y, 3);
		Input.mousePosition = new Vector3(640, 300, 0);
		Play("wait 0.5");
		Assert.Equal(Camera.main.ScreenToWorldPoint(Input.mousePosition).y, pet.position.y, 2);
	}

	[Fact]
	public void Job11_PauseAndTheInGameBackKey()
	{
		ToRun();
		// While paused the score stays put for a second; Consume makes it move again.
		Play("tap PauseScript.BtnPause");
		int score = ScoreScripts.Score;
		Play("wait 1");
		Assert.Equal(score, ScoreScripts.Score);
		Play("tap PauseScript.Consume", "wait 1");
		Assert.True(ScoreScripts.Score > score);
		// Escape in a run opens the pause panel and stops time with timeScale 0.
		Play("key Escape");
		Assert.True(Shown("GameCanvas/Pause") && GameManager.Instance.isPauseGame);
		Assert.Equal(0f, Time.timeScale);
		// After Escape and Setting the pause panel is gone and timeScale is back at 1 while the
		// run's settings are open.
		Play("key Escape", "tap PauseScript.Setting");
		Assert.False(Shown("GameCanvas/Pause"));
		Assert.Equal(1f, Time.timeScale);
		Play("key Escape");
		Assert.False(Shown("GameCanvas/Settings"));
		// Escape on SaveMe gives up the revive and goes to game over; Escape there returns to the
		// menu.
		Play("open SaveMe", "key Escape");
		Assert.True(Shown("GameCanvas/GameOver") && !Shown("GameCanvas/SaveMe"));
		Play("key Escape", "wait 1");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Job12_SaveMeByGoldDoublesItsPriceAndTheCountdownEndsTheRun()
	{
		HelperScript.setMoneyGame(1000);
		ToRun();
		Play("open SaveMe");
		// The first gold revive costs 400 of the 1000 coins.
		Assert.Equal("400", Label("GameCanvas/SaveMe/BtnGold/Price"));
		Play("tap SaveMeScript.SaveMeByGold");
		Assert.False(Shown("GameCanvas/SaveMe"));
		Assert.Equal(600, HelperScript.getMoneyGame());
		Play("open SaveMe");
		// The price doubles to 800 for the second revive.
		Assert.Equal("800", Label("GameCanvas/SaveMe/BtnGold/Price"));
		// With 600 coins the 800 revive opens NotEnoughMoney. The clock reads 9 six and a half
		// seconds after SaveMe opened, and only falls again after No: five seconds later it reads
		// 4.
		Play("wait 1.5", "tap SaveMeScript.SaveMeByGold", "wait 5");
		Assert.True(Shown("GameCanvas/NotEnoughMoney"));
		Assert.Equal("9", Label("GameCanvas/SaveMe/Time"));
		Play("tap NotEnoughMoneyScript.No", "wait 5");
		Assert.Equal("4", Label("GameCanvas/SaveMe/Time"));
		// When the clock runs out the run ends; 620 is the 600 left plus the 20 a game over pays.
		Play("wait 7");
		Assert.True(Shown("GameCanvas/GameOver") && !Shown("GameCanvas/SaveMe"));
		Assert.Equal(620, HelperScript.getMoneyGame());
	}

	[Fact]
	public void Job13_GameOverPaysCoinsAddsTheDistanceAndShowsANewBest()
	{
		// Starting from 100 saved metres lets the run's own distance be told apart in TotalMet.
		PlayerPrefs.SetInt("totalMet", 100);
		ToRun();
		Play("wait 3", "open SaveMe", "tap SaveMeScript.EndRun");
		// The run's metres, at least 20 in three seconds, are added to totalMet in PlayerPrefs.
		int met = GameManager.Instance.TotalMet - 100;
		Assert.True(met >= 20, "met " + met);
		Assert.Equal(met, PlayerPrefs.GetInt("totalMet") - 100);
		// Game over pays 20 plus the coins picked up in the run.
		Assert.Equal(20 + GameManager.Instance.TotalCoin, HelperScript.getMoneyGame());
		Assert.True(Shown("GameCanvas/GameOver/NewScore"));
		// The new best is reported to the highsocre leaderboard.
		Assert.Contains("game service: score " + HelperScript.getHighScore() + " to highsocre", Engine.Records);
		Play("wait 0.2");
		// 0.2 seconds later the shown score lies between the run's metres and ScoreScripts.Score.
		Assert.InRange(int.Parse(Label("GameCanvas/GameOver/Score")), met, ScoreScripts.Score);
		Play("tap MenuGameOver.Home", "wait 1");
		Assert.Equal(HelperScript.getHighScore().ToString(), Label("MenuCanvas/Main/HighScore"));
	}

	[Fact]
	public void Job14_LeaderboardRowsAndTheRandomInviteReward()
	{
		Scenes.GiveFacebookAccount();
		HelperScript.SetHighScore(1000);
		ToMenu();
		Play("tap AppearOrDisObj.EnableLeaderBoard");
		GameObject[] rows = Obj("MenuCanvas/LeaderBoard").GetComponentsInChildren<Transform>().Where(t => t.name == "ScoreEntry(Clone)").Select(t => t.gameObject).ToArray();
		// The board lists the friends and the player (You) sorted by score, highest first.
		Assert.Equal(new[] { "Anna 5400", "Binh 3200", "You 1000", "Chris 800" },
			rows.Select(r => r.transform.Find("Name").GetComponent<Text>().text + " " + r.transform.Find("Score").GetComponent<Text>().text));
		// Row 4 shows the number 4, while the first row's STT number is hidden; the login button
		// is gone once signed in.
		Assert.Equal("4", rows[3].transform.Find("STT").GetComponent<Text>().text);
		Assert.False(rows[0].transform.Find("STT").gameObject.activeSelf);
		Assert.False(Shown("MenuCanvas/Main/BtnLoginFb"));

		Play("tap MenuScript.BtnGift", "tap EventClickScript.InviteFriend 3");
		// The random invite lists 12 friends. AddAllInviteRandom ticks them all, and one app
		// request names 12 of them (12 comma-separated parts).
		Assert.Equal(12, Obj("FBHolder/PanelInviteRandom/List").GetComponentsInChildren<ItemInviteRandom>().Length);
		Play("tap FBHolder.AddAllInviteRandom", "tap FBHolder.InviteRandom");
		Assert.Contains(Engine.Records, r => r.StartsWith("facebook: app request") && r.Split(',').Length == 12);
		Assert.Equal("Get Coin Done", Dialog());
		// The invite pays 500, uses one of the day's invites and starts a six-hour countdown
		// (5:59:...).
		Assert.Equal((500, 1), (HelperScript.getMoneyGame(), PlayerPrefs.GetInt("numberInvite")));
		Assert.StartsWith("5:59:", Label("MenuCanvas/SuperGift/BtnInvite/Reward"));
	}

	[Fact]
	public void Job15_TwitterPinLoginSavedSessionAndTweet()
	{
		ToMenu();
		Play("tap MenuScript.BtnOnSetting", "tap SettingScript.BtnShareTweet");
		// With no saved session, sharing opens the Twitter authorize page for a PIN as well as the
		// tweet panel.
		Assert.Contains(Engine.Records, r => r.StartsWith("webview: shown https://api.twitter.com/oauth/authorize"));
		Assert.True(Shown("FBHolder/PanelShareTwitter"));
		Play("type Tweet my run", "tap FBHolder.TweetByAPI");
		// The typed text is tweeted with a newline and the Android link added after it.
		Assert.Contains("twitter: tweet 'my run\n" + ConstanceTag.LINK_ANDORIOD + "'", Engine.Records);
		Assert.Equal("Tweet Done", Dialog());
		Assert.False(Shown("FBHolder/PanelShareTwitter"));

		// After a relaunch the saved session skips the web view; an empty message sends just the
		// link.
		Relaunch();
		Play("tap SceneFading.LoadLevel Menu", "wait 1", "tap MenuScript.BtnOnSetting", "tap SettingScript.BtnShareTweet");
		Assert.DoesNotContain(Engine.Records, r => r.StartsWith("webview"));
		Assert.True(Shown("FBHolder/PanelShareTwitter"));
		Play("tap FBHolder.TweetByAPI");
		Assert.Contains("twitter: tweet '" + ConstanceTag.LINK_ANDORIOD + "'", Engine.Records);
	}

	/// <summary>
	/// Product id of the small coin pack, read from OpenIABScripts' private static field when
	/// JobTests is first initialised.
	/// </summary>
	static readonly string Coins = Sku("SKU_SMALL");

	[Fact]
	public void Job16_CoinPackIsUnpaidUntilBoughtThenCredited()
	{
		ToRun();
		// Reaches the coin shop through SaveMe's not-enough-money offer. Nothing is owned yet, so
		// both purchases are recorded as unpaid and nothing is credited.
		Play("open SaveMe", "tap SaveMeScript.SaveMeByGold", "tap NotEnoughMoneyScript.Yes", "tap OpenIABScripts.purchaseGold", "tap OpenIABScripts.NoAds");
		Assert.Equal(new[] { "billing: purchase " + Coins + " asked, unpaid", "billing: purchase " + Sku("SKU_REMOVE_ADS") + " asked, unpaid" },
			Engine.Records.Where(r => r.StartsWith("billing")));
		Assert.Equal(("Purchase Failed", 0, 0), (Dialog(), HelperScript.getMoneyGame(), GameManager.Instance.noAds));
		// RecordPurchaseForTest marks the pack as paid; the next purchase then credits 6000 coins
		// to the balance and the HUD.
		OnePF.OpenIAB.RecordPurchaseForTest(Coins);
		Play("tap OpenIABScripts.purchaseGold");
		Assert.Equal(("Purchase Succeeded", 6000, "6000"), (Dialog(), HelperScript.getMoneyGame(), Label("GameCanvas/Hud/Coins")));
		// A second tap leaves the balance at 6000.
		Play("tap OpenIABScripts.purchaseGold");
		Assert.Equal(6000, HelperScript.getMoneyGame());
	}

	[Fact]
	public void Job17_GameCenterReportsEachAchievementUnderItsOwnId()
	{
		Launch();
		GameCenterManager center = Find<GameCenterManager>();
		Engine.Records.Clear();
		// Unlocks every NormalAchievement at 100.
		foreach (GameCenterManager.NormalAchievement a in Enum.GetValues<GameCenterManager.NormalAchievement>())
			center.UnlockAchievement(a, 100);
		center.PostScoreToLeaderboard(321);
		center.ShowLeaderboadUI();
		// Each achievement_ field of GameCenterId must be reported once. The counts must match, so
		// no two enum values can share an id, and sorting both lists ignores the order of the
		// reports.
		List<string> expected = typeof(GameCenterId).GetFields().Where(f => f.Name.StartsWith("achievement_"))
			.Select(f => "game service: achievement " + f.GetValue(null) + " at 100%").ToList();
		Assert.Equal(expected.Count, Enum.GetValues<GameCenterManager.NormalAchievement>().Length);
		Assert.Equal(expected.OrderBy(s => s), Engine.Records.Take(expected.Count).OrderBy(s => s));
		// The score and leaderboard lines follow the achievements in call order.
		Assert.Equal(new[] { "game service: score 321 to highsocre", "game service: leaderboard highsocre shown" }, Engine.Records.Skip(expected.Count));
	}

	[Fact]
	public void Job18_SaveMeByVideoOnceARun()
	{
		ToRun();
		Play("open SaveMe");
		Assert.True(Obj("GameCanvas/SaveMe/BtnWatchAds").GetComponent<Button>().interactable);
		// The rewarded video is shown and marked watched, which revives the runner and sets
		// isSaveMe.
		Play("tap SaveMeScript.WatchAds", "wait 0.1");
		Assert.Equal(new[] { "ad: rewarded video shown", "ad: rewarded video watched" }, Engine.Records.Where(r => r.StartsWith("ad:")));
		Assert.False(Shown("GameCanvas/SaveMe"));
		Assert.True(GameManager.Instance.isSaveMe);
		// On the next death the video button is hidden and Host refuses a tap on it.
		Play("open SaveMe");
		Assert.False(Shown("GameCanvas/SaveMe/BtnWatchAds"));
		Assert.Equal("no button for SaveMeScript.WatchAds is on screen", Host.Execute("tap SaveMeScript.WatchAds"));
	}

	[Fact]
	public void Job19_AdRequestAndResponseUseNumericKeys()
	{
		Screen.orientation = ScreenOrientation.Portrait;
		// The keys are the numbers 1 to 4, for orientation, OS, show type and limit. Portrait is
		// sent as 0, the OS as 1, and show type 2 and limit 5 pass through.
		Assert.Equal("{\"1\":0,\"2\":1,\"3\":2,\"4\":5}", JsonConvert.SerializeObject(new RequestAd(5, 2)));
		// Keys 1 to 6 map onto the response's named properties; Json.NET also accepts the
		// single-quoted JSON.
		ResponseAd ad = JsonConvert.DeserializeObject<ResponseAd>("{'1':'img','2':'store','3':4,'4':'log','5':'title','6':'text'}");
		Assert.Equal(("img", "store", 4, "log", "title", "text"), (ad.UrlImg, ad.UrlStore, ad.Priority, ad.AdLogId, ad.Title, ad.Description));
		string log = JsonConvert.SerializeObject(new RequestViewAdLog(30, new Dictionary<string, int> { { "a", 2 } }));
		// Key 1 carries the number and key 2 the nested dictionary unchanged.
		Assert.Equal("{\"1\":30,\"2\":{\"a\":2}}", log);
	}

	[Fact]
	public void Job20_MultiKeyDictionary()
	{
		MultiKeyDictionary<string, int, string> table = new MultiKeyDictionary<string, int, string>();
		Assert.False(table.ContainsKey("a", 1));
		Assert.Empty(table);
		// Indexing an unknown first key creates an empty inner dictionary, so assigning through
		// table["a"][1] needs no earlier add.
		table["a"][1] = "x";
		Assert.True(table.ContainsKey("a", 1));
		Assert.False(table.ContainsKey("a", 2));
		Assert.Equal("x", table["a"][1]);
		// Reading table["b"] creates an entry too, so Count, which counts first keys, is 2 (a and
		// b).
		Assert.Empty(table["b"]);
		Assert.Equal(2, table.Count);
	}
}
