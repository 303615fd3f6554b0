/*
 * Checks the rules the player-facing jobs rest on, one at a time. These cover event dispatch, the
 * three pool kinds, stored profile values, SaveData's type check and ad request fields. They also
 * cover game paths where money, rewards, sounds or pooled objects are handled once or not at all.
 * Some tests build components directly on bare GameObjects; others go through Host commands as
 * JobTests does. The alias PM reaches ProfileManager's data types and DataEncryption, whose stored
 * keys and texts pass through DataEncryption.Encrypt.
 */
extern alias PM;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using ALLATRO.Services.Ad;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using RectProfileData = PM::ProfileManager.RectProfileData;
using Vector2ProfileData = PM::ProfileManager.Vector2ProfileData;
using IntProfileData = PM::IntProfileData;
using DataEncryption = PM::DataEncryption;

// The rules and error paths the jobs rest on.
public class RuleTests : GameTest
{
	/// <summary>
	/// Counters bumped by the two named listener methods, which RemoveListener is tried against.
	/// </summary>
	int coinShop, subCoin;
	void OnCoinShop(EventCoinShop e) { coinShop++; }
	void OnSubCoin(EventSubCoin e) { subCoin++; }

	[Fact]
	public void EventManagerRemovesTheListenerOfTheSameMethodAndCallsOnlyTheExactType()
	{
		EventManager events = EventManager.Instance;
		int other = 0, any = 0;
		events.AddListener<EventCoinShop>(OnCoinShop);
		events.AddListener<EventCoinShop>(e => other++);
		events.AddListener<EventSubCoin>(OnSubCoin);
		events.AddListener<GameEvent>(e => any++);
		// The same method group builds an equal delegate (same method, same target), so this
		// removal drops OnCoinShop.
		events.RemoveListener<EventCoinShop>(OnCoinShop);
		// A new lambda is a different delegate, so this removal leaves OnSubCoin registered.
		events.RemoveListener<EventSubCoin>(e => { });
		events.TriggerEvent(new EventCoinShop());
		events.TriggerEvent(new EventSubCoin());
		// Only listeners of the exact event type run: the GameEvent listener sees neither trigger,
		// so any stays 0.
		Assert.Equal((0, 1, 1, 0), (coinShop, other, subCoin, any));
	}

	[Fact]
	public void PoolManagerHandsBackTheStoredObjectOfTheRightType()
	{
		// Builds one inactive prefab for each TypeObjectPool value, named by its index, so a
		// clone's name shows which prefab GetPool used.
		GameObject[] prefabs = new GameObject[Enum.GetValues(typeof(PoolManager.TypeObjectPool)).Length];
		for (int i = 0; i < prefabs.Length; i++) { prefabs[i] = new GameObject("prefab" + i); prefabs[i].SetActive(false); }
		PoolManager pool = new GameObject("Pool").AddComponent<PoolManager>();
		pool.prefabs = prefabs;

		GameObject coin = null, knife = null, again = null;
		pool.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_2);
		// COIN_2 is value 3 of the enum, so it is cloned from prefab3.
		Assert.Equal("prefab3(Clone)", coin.name);
		pool.PoolCoin2.Store(coin);
		pool.GetPool(ref knife, PoolManager.TypeObjectPool.KNIFE_3);
		Assert.Equal("prefab" + (int)PoolManager.TypeObjectPool.KNIFE_3 + "(Clone)", knife.name);
		// The stored coin is handed back by the next COIN_2 request, leaving PoolCoin2 empty,
		// while KNIFE_3 got a clone of its own prefab.
		pool.GetPool(ref again, PoolManager.TypeObjectPool.COIN_2);
		Assert.Same(coin, again);
		Assert.Equal(0, pool.PoolCoin2.Count);
	}

	[Fact]
	public void ObjectPoolingInitialisesNewObjectsOnceAndResetsReusedOnes()
	{
		int inits = 0;
		// The second delegate clears a reused list; the third runs for each newly made list,
		// counts it and adds -1.
		ObjectPooling<List<int>> pool = new ObjectPooling<List<int>>(2, l => l.Clear(), l => { inits++; l.Add(-1); });
		List<int> first = pool.New();
		first.Add(5);
		pool.Store(first);
		List<int> reused = pool.New();
		// The stored list comes back cleared with no extra init. With the pool empty again, New
		// makes a fresh list holding only -1.
		Assert.Same(first, reused);
		Assert.Empty(reused);
		Assert.Equal(1, inits);
		Assert.Equal(new[] { -1 }, pool.New());
		Assert.Equal(2, inits);
	}

	[Fact]
	public void ObjectPoolerCoinReusesInactiveObjectsAndGrowsWhenAllAreOut()
	{
		ObjectPoolerCoin pooler = new GameObject("Coins").AddComponent<ObjectPoolerCoin>();
		// Initialize makes PoolLength objects, each with a BoxCollider2D, under Parent.
		pooler.PoolLength = 2;
		pooler.Parent = new GameObject("Canvas").transform;
		pooler.Initialize(typeof(BoxCollider2D));
		GameObject first = pooler.GetPooledObject();
		// An inactive object is handed out again until something activates it.
		Assert.Same(first, pooler.GetPooledObject());
		first.SetActive(true);
		GameObject second = pooler.GetPooledObject();
		second.SetActive(true);
		// With both out, a third is made under the same parent and named after the pooler's object
		// plus PooledObject.
		GameObject third = pooler.GetPooledObject();
		Assert.Equal(3, pooler.Parent.GetComponentsInChildren<BoxCollider2D>(true).Length);
		Assert.DoesNotContain(third, new[] { first, second });
		Assert.Equal("Coins PooledObject", third.name);
	}

	/// <summary>
	/// Writes raw text under the encrypted key without encrypting the text, so the test sets
	/// exactly what a profile value reads.
	/// </summary>
	static void Store(string tag, string text) { PlayerPrefs.SetString(DataEncryption.Encrypt(tag), text); }

	[Fact]
	public void ProfileValuesFallBackToTheirDefaultOnBadStoredText()
	{
		// i1 is not base64, i2 is unencrypted digits, i3 decrypts to a non-number, r has three
		// parts where a Rect needs four, and v one where a Vector2 needs two.
		Store("i1", "not base64");
		Store("i2", "42");
		Store("i3", DataEncryption.Encrypt("4x2"));
		Store("r", DataEncryption.Encrypt("1,2,3"));
		Store("v", DataEncryption.Encrypt("5"));
		// Each reads back the default given to its constructor.
		Assert.Equal(7, (int)new IntProfileData("i1", 7));
		Assert.Equal(7, (int)new IntProfileData("i2", 7));
		Assert.Equal(7, (int)new IntProfileData("i3", 7));
		Assert.Equal(new Rect(9, 9, 9, 9), new RectProfileData("r", new Rect(9, 9, 9, 9)).Data);
		Assert.Equal(new Vector2(9, 9), new Vector2ProfileData("v", new Vector2(9, 9)).Data);
	}

	[Fact]
	public void RectAndVector2ProfileValuesAreReadBackAfterARestart()
	{
		// Setting FilePath again rereads the prefs file, so these values come back from disk as on
		// a new launch.
		new RectProfileData("r", default).setValue(new Rect(1.5f, -2, 300, 40));
		new Vector2ProfileData("v", default).setValue(new Vector2(3, -4.25f));
		PlayerPrefs.FilePath = prefs;
		Assert.Equal(new Rect(1.5f, -2, 300, 40), new RectProfileData("r", default).Data);
		Assert.Equal(new Vector2(3, -4.25f), new Vector2ProfileData("v", default).Data);

		// A device whose locale writes a decimal comma keeps the same text and reads it back.
		CultureInfo culture = CultureInfo.CurrentCulture, comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		(comma.NumberFormat.NumberDecimalSeparator, comma.NumberFormat.NumberGroupSeparator) = (",", ".");
		CultureInfo.CurrentCulture = comma;
		try
		{
			new RectProfileData("r2", default).setValue(new Rect(1.5f, -2, 300, 40));
			new Vector2ProfileData("v2", default).setValue(new Vector2(3.5f, -4.25f));
			PlayerPrefs.FilePath = prefs;
			Assert.Equal(new Rect(1.5f, -2, 300, 40), new RectProfileData("r2", default).Data);
			Assert.Equal(new Vector2(3.5f, -4.25f), new Vector2ProfileData("v2", default).Data);
		}
		finally { CultureInfo.CurrentCulture = culture; }
		// The stored text keeps a dot decimal and commas between parts: x, y, width, height.
		Assert.Equal("1.5,-2,300,40", DataEncryption.Decrypt(PlayerPrefs.GetString(DataEncryption.Encrypt("r2"))));
	}

	/// <summary>
	/// A serializable type with a moneyGame field that is not SaveData.
	/// </summary>
	[Serializable] class Intruder { public int moneyGame = 9; }

	[Fact]
	public void SaveDataRefusesBytesOfAnotherType()
	{
		MemoryStream ms = new MemoryStream();
#pragma warning disable SYSLIB0011
		new BinaryFormatter().Serialize(ms, new Intruder());
#pragma warning restore SYSLIB0011
		// FromBytes must throw SerializationException on these bytes.
		Assert.Throws<SerializationException>(() => SaveData.FromBytes(ms.ToArray()));
	}

	[Theory]
	[InlineData(ScreenOrientation.LandscapeRight, 0, 1, 1)]
	[InlineData(ScreenOrientation.PortraitUpsideDown, -3, 0, 1)]
	[InlineData(ScreenOrientation.AutoRotation, 1, 0, 1)]
	public void RequestAdClampsTheLimitAndReadsTheOrientation(ScreenOrientation screen, int limit, int orientation, int sent)
	{
		// Limits below 1 are raised to 1 and 1 stays. LandscapeRight gives orientation 1, while
		// PortraitUpsideDown and AutoRotation give 0. The OS is 1 in each case.
		Screen.orientation = screen;
		RequestAd request = new RequestAd(limit, 3);
		Assert.Equal((orientation, 1, 3, sent), (request.Orientation, request.OS, request.ShowType, request.Limit));
	}

	[Fact]
	public void InitScriptLeavesTheUnsetPriceOfALevelledPowerUpAlone()
	{
		// The eight price keys in the order of PowerUpScripts.NamePowerUp's slots, so prices[i]
		// belongs to NamePowerUp[i].
		string[] prices = { ConstanceTag.txt_tang_toc, ConstanceTag.txt_x2_score, ConstanceTag.txt_x2_tien, ConstanceTag.txt_shield,
			ConstanceTag.txt_dong_bang, ConstanceTag.txt_hoa_khong_lo, ConstanceTag.txt_fire, ConstanceTag.txt_nam_cham };
		for (int i = 0; i < prices.Length; i++)
		{
			// With one power-up at level 1 on a cleared file, InitScript must write every price
			// except that power-up's, whose key stays 0.
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetInt(PowerUpScripts.NamePowerUp[i], 1);
			new GameObject("Init").AddComponent<InitScript>();
			for (int j = 0; j < prices.Length; j++)
				Assert.True((PlayerPrefs.GetInt(prices[j]) == 0) == (i == j), prices[j] + " with " + PowerUpScripts.NamePowerUp[i]);
		}
	}

	[Fact]
	public void LoadDataReadsWhatConstainDataSaved()
	{
		// Each ConstainDataScript save must come back in the GameManager field that LoadData fills
		// for it.
		ConstainDataScript.SaveMoneyGame(90);
		ConstainDataScript.SaveHighScore(80);
		ConstainDataScript.SaveTime_X2_Score(12.5f);
		ConstainDataScript.SavePrice_Skin_Ice(700);
		ConstainDataScript.Save_Number_ShareTwitter(3);
		ConstainDataScript.Save_Recive_Coin_Pass_Coin(60);
		ConstainDataScript.Save_number_like_fanpage(1);
		LoadDataScript.LoadData();
		GameManager gm = GameManager.Instance;
		Assert.Equal((90, 80, 12.5f, 700, 3, 60, 1),
			(gm.MoneyGame, gm.ScoreGame, gm.time_x2Score, gm.price_dong_bang, gm.numberShareTwittwer, gm.ReciveCoinPassCoin, gm.numberlike_fanpage));
	}

	[Fact]
	public void ATweetOver140CharactersWithItsLinkIsNotSent()
	{
		ToMenu();
		Play("tap MenuScript.BtnOnSetting", "tap SettingScript.BtnShareTweet");
		// Room left for the message is 140 less one for the newline and less the link's length; a
		// 23-character link, for example, leaves 140 - 1 - 23 = 116.
		int room = 140 - 1 - ConstanceTag.LINK_ANDORIOD.Length;
		// One character over: nothing is tweeted and the panel stays open.
		Play("type Tweet " + new string('a', room + 1), "tap FBHolder.TweetByAPI");
		Assert.DoesNotContain(Engine.Records, r => r.StartsWith("twitter"));
		Assert.True(Shown("FBHolder/PanelShareTwitter"));
		Play("type Tweet " + new string('a', room), "tap FBHolder.TweetByAPI");
		Assert.Contains(Engine.Records, r => r.StartsWith("twitter: tweet 'aaa"));

		// After a logout the next share asks for the PIN again.
		Play("tap SettingScript.BtnShareTweet", "tap FBHolder.TwitterLogout", "tap FBHolder.ClosePanelTweet", "tap SettingScript.BtnShareTweet");
		// Two authorize pages: the first share and the one after TwitterLogout.
		Assert.Equal(2, Engine.Records.Count(r => r.StartsWith("webview: shown")));
	}

	[Fact]
	public void TheFollowRewardIsPaidOnceForTheAccountTheGameOpens()
	{
		ToMenu();
		Play("tap EventClickScript.CheckFollow", "wait 1.1");
		// CheckFollow opens the Twitter app's URL and then, within the 1.1 seconds, the web page.
		Assert.Equal(new[] { "url: twitter:///user?screen_name=ExampleStudio", "url: https://twitter.com/ExampleStudio" }, Engine.Records.Where(r => r.StartsWith("url")));
		// away stands for the player leaving the app. With no follow on record the check fails and
		// isLoginFollow is cleared.
		Play("away");
		Assert.Equal("Get Coin Failed", Dialog());
		Assert.False(GameManager.Instance.isLoginFollow);
		// Once the account is followed, the next check pays 200 and sets txt_number_like_twittwer
		// to 1.
		Play("tap DialogController.Back", "follow ExampleStudio", "tap EventClickScript.CheckFollow", "wait 1.1", "away");
		Assert.Equal(("Get Coin Done", 200, "200", 1), (Dialog(), HelperScript.getMoneyGame(), Label("MenuCanvas/Main/Money"), PlayerPrefs.GetInt(ConstanceTag.txt_number_like_twittwer)));
		Assert.False(GameManager.Instance.isLoginFollow);
		// A further check pays nothing and shows no dialog.
		Play("tap DialogController.Back", "tap EventClickScript.CheckFollow", "wait 1.1", "away");
		Assert.Equal((null, 200), (Dialog(), HelperScript.getMoneyGame()));
	}

	[Fact]
	public void TheImageTweetCarriesTheLastScreenshotAndFailsWithoutOne()
	{
		ToMenu();
		// With no screenshot taken yet the image tweet fails and nothing reaches Twitter.
		Play("tap MenuScript.BtnOnSetting", "tap SettingScript.BtnShareTweet", "type Tweet no shot", "tap FBHolder.TweetWithImageByAPI");
		Assert.Equal("Tweet error", Dialog());
		Assert.DoesNotContain(Engine.Records, r => r.StartsWith("twitter"));

		// A game over and the screenshot share give SDKManager a screenshot, which is still there
		// after its panel closes.
		Play("tap DialogController.Back", "tap SettingScript.OffSetting", "tap MenuScript.BtnStart", "wait 1", "open SaveMe", "tap SaveMeScript.EndRun", "tap MenuGameOver.ShareImgFb", "tap FBHolder.CloseScreenShot");
		Play("tap PauseScript.Setting", "tap SettingScript.BtnShareTweet", "type Tweet my best", "tap FBHolder.TweetWithImageByAPI");
		// The tweet must carry as many bytes as binaryImageNearest holds.
		int bytes = com.miralio.sdkminigame.SDKManager.instance.binaryImageNearest.Length;
		Assert.Contains("twitter: tweet 'my best\n" + ConstanceTag.LINK_ANDORIOD + "' with image (" + bytes + " bytes)", Engine.Records);
		Assert.Equal("Tweet Done", Dialog());

		Find<com.miralio.sdkminigame.TwitterManager>().ShareTwitterByBrowserWithYourLink("Hi all", "a.b/c", null);
		// The status is form-encoded: spaces become +, the newline %0A, the colon %3A and the
		// slash %2F, with "Android: " before the link.
		Assert.Equal("url: https://twitter.com/home?status=Hi+all%0AAndroid%3A+a.b%2Fc", Engine.Records.Last());
	}

	[Fact]
	public void FacebookRefusalsAndShortInvitesGiveNothing()
	{
		ToMenu();
		// A Facebook error on opening the board shows Leader Board Failed, keeps the login button
		// and leaves the board closed.
		Facebook.Unity.FB.Error = "network down";
		Play("tap AppearOrDisObj.EnableLeaderBoard");
		Assert.Equal("Leader Board Failed", Dialog());
		Assert.True(Shown("MenuCanvas/Main/BtnLoginFb") && !Shown("MenuCanvas/LeaderBoard"));

		Facebook.Unity.FB.Error = null;
		Play("tap MenuScript.BtnGift", "tap EventClickScript.InviteFriend 3");
		// Nine ticked friends are short of the ten an invite needs: nothing is paid and
		// numberInvite stays 2.
		Play(Enumerable.Range(1, 9).Select(i => "tick Item" + i + "/Toggle").Append("tap FBHolder.InviteRandom").ToArray());
		Assert.Equal("Not enough 10 Friends", Dialog());
		Assert.Equal((0, 2), (HelperScript.getMoneyGame(), GameManager.Instance.numberInvite));
	}

	[Fact]
	public void NoThankChargesTheFullPriceAfterTheSalePopupOpened()
	{
		HelperScript.setMoneyGame(37000);
		ToMenu();
		// NoThank drops the sale and asks the full price, which 37000 cannot meet. No coins are
		// taken, unlock slot 1 stays 0 and the popup closes.
		Play("tap MenuScript.BtnShop", "tap BuyCharacterScript.BuyCharater 3", "tap BuyCharacterScript.NoThank 3");
		Assert.Equal("NOT ENOUGH MONEY", Dialog());
		Assert.Equal((37000, 0), (HelperScript.getMoneyGame(), HelperScript.GetUnlockCharacter(1)));
		Assert.False(Shown("MenuCanvas/Shop/PopupSale"));
	}

	[Fact]
	public void AfterNoThanksTheBackKeyClosesTheShopWithoutChargingAgain()
	{
		HelperScript.setMoneyGame(85000);
		ToMenu();
		Play("tap MenuScript.BtnShop", "tap BuyCharacterScript.BuyCharater 3", "tap BuyCharacterScript.NoThank 3", "wait 1", "tap RateGameScript.Nothank", "key Escape");
		// 85000 - 40000 = 45000: NoThank buys card 3 at full price once, its rate popup is
		// dismissed, and the Escape that closes the shop charges nothing more.
		Assert.Equal((45000, 1), (HelperScript.getMoneyGame(), HelperScript.GetUnlockCharacter(1)));
		Assert.False(Shown("MenuCanvas/Shop"));
	}

	[Fact]
	public void TheSalePopupsVideoBuysThePickedCharacterAtTheSalePrice()
	{
		HelperScript.setMoneyGame(37000);
		ToMenu();
		// WatchVideoAds 2 on the sale popup buys card 3 at the sale price, leaving 999 of 37000,
		// and sets typePanel to 2.
		Play("tap MenuScript.BtnShop", "tap BuyCharacterScript.BuyCharater 3", "tap EventClickScript.WatchVideoAds 2", "wait 0.1");
		Assert.Equal(("Buy Done", 999, 3, 2), (Dialog(), HelperScript.getMoneyGame(), HelperScript.GetTypeCharacter(), GameManager.Instance.typePanel));
		Assert.False(Shown("MenuCanvas/Shop/PopupSale"));
	}

	[Fact]
	public void RestoreFindsTheOwnedRemoveAdsAndTheBannerStaysHidden()
	{
		ToRun();
		// Restore with nothing owned leaves noAds at 0.
		Play("open SaveMe", "tap SaveMeScript.SaveMeByGold", "tap NotEnoughMoneyScript.Yes", "tap OpenIABScripts.RestorePurchase");
		Assert.Equal(0, GameManager.Instance.noAds);
		OnePF.OpenIAB.RecordPurchaseForTest(Sku("SKU_REMOVE_ADS"));
		Play("tap OpenIABScripts.RestorePurchase");
		Assert.Equal("Restore Sucessed", Dialog());
		Assert.Equal((1, 1), (GameManager.Instance.noAds, PlayerPrefs.GetInt("NoAds")));
		// The remove-ads button hides, and after a relaunch opening settings shows no banner,
		// since NoAds was saved as 1.
		Assert.False(Shown("GameCanvas/ShopCoin/BtnRemoveAds"));
		Relaunch();
		Play("tap SceneFading.LoadLevel Menu", "wait 1", "tap MenuScript.BtnOnSetting");
		Assert.DoesNotContain("ad: banner shown", Engine.Records);
	}

	// Takes an object of that type from the level's pool and shows it that far from the runner.
	static GameObject Place(PoolManager.TypeObjectPool type, float x, float y = 4)
	{
		GameObject go = null;
		PoolManager.Instance.GetPool(ref go, type);
		go.transform.position = Engine.Find("Panda").transform.position + new Vector3(x, y, 0);
		// Activated only after the move, so the object first appears at its new spot.
		go.SetActive(true);
		return go;
	}

	[Fact]
	public void AFireCircleBurnsOneObstacleAndIsPooledOnce()
	{
		ToRun();
		// Three knives on one spot and one fire circle: 0.02 seconds later only one knife is gone,
		// and the circle is in PoolFire exactly once.
		GameObject[] knives = Enumerable.Range(0, 3).Select(_ => Place(PoolManager.TypeObjectPool.KNIFE_1, 8)).ToArray();
		Place(PoolManager.TypeObjectPool.FIRE, 8);
		Play("wait 0.02");
		Assert.Equal(2, knives.Count(k => k.activeSelf));
		Assert.Equal(1, PoolManager.Instance.PoolFire.Count);
	}

	// Empties every pool of the level, checks that none held an object twice, and fills them again.
	static void EachPooledOnce()
	{
		foreach (System.Reflection.FieldInfo field in typeof(PoolManager).GetFields().Where(f => f.FieldType == typeof(ObjectPooling<GameObject>)))
		{
			ObjectPooling<GameObject> pool = (ObjectPooling<GameObject>)field.GetValue(PoolManager.Instance);
			// Drawing Count objects with New empties the pool; a duplicate would show as fewer
			// distinct objects than were drawn.
			List<GameObject> held = Enumerable.Range(0, pool.Count).Select(_ => pool.New()).ToList();
			Assert.True(held.Distinct().Count() == held.Count, field.Name + " holds an object twice");
			// Storing them back leaves each pool as it was.
			held.ForEach(pool.Store);
		}
	}

	[Fact]
	public void WhenThePandaDiesEachObstacleOnScreenIsPooledOnce()
	{
		ToRun();
		// One knife 8 units ahead and one glass 12 behind; setting stage to Die must pool both,
		// each once.
		GameObject knife = Place(PoolManager.TypeObjectPool.KNIFE_1, 8), gone = Place(PoolManager.TypeObjectPool.GLASS_1, -12);
		PandaController.stage = PandaController.StagePanda.Die;
		Play("wait 0.02");
		Assert.False(knife.activeSelf || gone.activeSelf);
		EachPooledOnce();
	}

	[Fact]
	public void AFrozenBladeMarkedObstacleGivesBackTheOneShellItTook()
	{
		ToRun();
		GameObject blade = Place(PoolManager.TypeObjectPool.SAW_BLADE, 8);
		// The blade is marked Obstacle while DestroyEnemyByIce is 1 and then 2 on successive
		// steps. Afterwards the blade is pooled, no ICE object is active, and PoolIceSword holds
		// only ICE_SWORD clones.
		blade.GetComponent<LevelObjs>().Obstacle = true;
		GameManager.Instance.DestroyEnemyByIce = 1;
		Play("wait 0.02");
		GameManager.Instance.DestroyEnemyByIce = 2;
		Play("wait 0.02");
		Assert.False(blade.activeSelf);
		Assert.DoesNotContain(Engine.Objects, go => go.name.StartsWith("ICE") && go.activeSelf);
		ObjectPooling<GameObject> swords = PoolManager.Instance.PoolIceSword;
		Assert.All(Enumerable.Range(0, swords.Count).Select(_ => swords.New()), shell => Assert.Equal("ICE_SWORD(Clone)", shell.name));
	}

	[Fact]
	public void UnderTheMagnetACoinFollowsOnlyOnceItCameNear()
	{
		ToRun();
		// With the magnet skin on, a coin row 2 units ahead at y 0.5 is collected within half a
		// second.
		GameManager.Instance.isSkinNamCham = true;
		Transform panda = Engine.Find("Panda").transform;
		GameObject coins = Place(PoolManager.TypeObjectPool.COIN_1, 2, 0.5f);
		Transform first = coins.transform.Find("Coin1");
		Play("wait 0.5");
		Assert.False(first.gameObject.activeSelf);
		// Moved 15 units ahead, the first coin stays at its local origin instead of moving toward
		// the runner.
		coins.SetActive(false);
		coins.transform.position = panda.position + new Vector3(15, 0.5f, 0);
		coins.SetActive(true);
		Play("wait 0.5");
		Assert.Equal(Vector3.zero, first.localPosition);
	}

	[Fact]
	public void TheScreenshotShareBonusIsPaidOnceAGameOver()
	{
		ToRun();
		Play("open SaveMe", "tap SaveMeScript.EndRun", "tap MenuGameOver.ShareImgFb");
		// The screenshot share shows the Facebook panel and the QR code on the game over screen.
		Assert.True(Shown("FBHolder/PanelShareFB") && Shown("GameCanvas/GameOver/QRCode"));
		Play("tap FBHolder.ShareScreenShot");
		Assert.Contains(Engine.Records, r => r.StartsWith("facebook: photo uploaded"));
		// The first upload pays 40.
		Assert.Equal(("Get Coin Done", 40), (Dialog(), HelperScript.getMoneyGame()));
		// A second share in the same game over uploads again, pays nothing and says Share Done.
		Play("tap DialogController.Back", "tap MenuGameOver.ShareImgFb", "tap FBHolder.ShareScreenShot");
		Assert.Equal(("Share Done", 40), (Dialog(), HelperScript.getMoneyGame()));
	}

	[Fact]
	public void LikingTheFanpagePaysOnceOnReturn()
	{
		ToMenu();
		Play("tap EventClickScript.LikeFanpage", "away", "wait 1");
		Assert.Contains("url: fb://page/EXAMPLE_PAGE_ID", Engine.Records);
		Assert.DoesNotContain(Engine.Records, r => r.StartsWith("url: https://www.facebook.com"));
		Assert.Equal(("Get Coin Done", 200, "200"), (Dialog(), HelperScript.getMoneyGame(), Label("MenuCanvas/Main/Money")));
		// With the wait before away, the web page opens; the like was already paid, so there is no
		// dialog.
		Play("tap DialogController.Back", "tap EventClickScript.LikeFanpage", "wait 1", "away");
		Assert.Contains("url: https://www.facebook.com/examplegamestudio/?fref=ts", Engine.Records);
		Assert.Equal((null, 200), (Dialog(), HelperScript.getMoneyGame()));
		// Having left the app before is no sign that the Facebook app opened this time.
		Play("tap EventClickScript.LikeFanpage", "wait 1");
		// A second web page without any away: leaving the app earlier does not count again.
		Assert.Equal(2, Engine.Records.Count(r => r.StartsWith("url: https://www.facebook.com")));
	}

	[Fact]
	public void BackOnTheSharePanelClosesOnlyThePanel()
	{
		ToMenu();
		Play("tap MenuScript.BtnOnSetting", "tap SettingScript.BtnShare");
		Assert.True(Shown("FBHolder/PanelShareFB"));
		// Escape on the share panel closes only that panel and leaves settings open.
		Play("key Escape");
		Assert.False(Shown("FBHolder/PanelShareFB"));
		Assert.True(Shown("MenuCanvas/Settings"));
	}

	[Fact]
	public void TheLevelGetsHarderAndFasterAfterEachBonus()
	{
		ToRun();
		// 20.5 seconds in, the Easy level is on its second wave.
		Play("wait 20.5");
		Assert.Equal((LevelManager.LevelWave.Easy, LevelManager.Wave.wave2), (LevelManager.levelWave, LevelManager.wave));
		// A hundred seconds later a bonus wave shows BonusGold and the game speed reads 8.2.
		Play("wait 100");
		Assert.Equal(LevelManager.Wave.Bonus, LevelManager.wave);
		Assert.True(Shown("BonusGold"));
		Assert.Equal(7f + 1.2f, GameManager.Instance.gameSpeed, 3);
		// Five seconds on, the bonus has ended and the level is Medium, first wave.
		Play("wait 5");
		Assert.Equal((LevelManager.LevelWave.Medium, LevelManager.Wave.wave1), (LevelManager.levelWave, LevelManager.wave));
		Assert.False(Shown("BonusGold"));
	}

	[Fact]
	public void SoundSwitchesSetInTheMenuHoldInTheRunAndBack()
	{
		ToMenu();
		// With both switches off in the menu, a whole run, countdown, game over and return to the
		// menu record no sound or music.
		Play("tap MenuScript.BtnOnSetting", "tap SettingScript.BtnSound", "tap SettingScript.BtnMusic", "key Escape");
		Engine.Records.Clear();
		Play("tap MenuScript.BtnStart", "wait 1", "open SaveMe", "wait 2", "tap SaveMeScript.EndRun", "tap MenuGameOver.Home", "wait 1");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.DoesNotContain(Engine.Records, r => r.StartsWith("sound:") || r.StartsWith("music:"));
	}

	[Fact]
	public void TheRatePopupComesOnTheThirdNewBestUntilRated()
	{
		ToRun();
		// Each run waits longer than the last (1 to 4 seconds), so each sets a new best; only the
		// third shows PopupRate.
		for (int run = 1; run <= 4; run++)
		{
			Play("wait " + run, "open SaveMe", "tap SaveMeScript.EndRun");
			Assert.True(Shown("GameCanvas/GameOver/NewScore"));
			Assert.Equal(run == 3, Shown("GameCanvas/GameOver/PopupRate"));
			if (run == 3)
				Play("tap RateGameScript.Rate");
			// Replay and then Reply on the pause panel start the next run.
			Play("tap MenuGameOver.Replay", "tap PauseScript.Reply", "wait 1");
		}
		// The link is opened exactly once and no popup shows on the fourth best, so rating stops
		// the popup.
		Assert.Single(Engine.Records, "url: " + ConstanceTag.LINK_ANDORIOD);
	}

	[Fact]
	public void ATapReachesOnlyAShownEnabledButtonWiredToThatCall()
	{
		ToMenu();
		Play("tap MenuScript.BtnShop", "tap BuyCharacterScript.BuyCharater 3");
		// Calls whose buttons are not shown are refused by Host with that message, and no money or
		// unlock changes.
		Assert.Equal("no button for EventClickScript.FeedShareFb 2 is on screen", Host.Execute("tap EventClickScript.FeedShareFb 2"));
		Assert.Equal("no button for EventClickScript.WatchVideoAds 3 is on screen", Host.Execute("tap EventClickScript.WatchVideoAds 3"));
		Assert.Equal("no button for GiftCoinScript.SetFalsePanel is on screen", Host.Execute("tap GiftCoinScript.SetFalsePanel"));
		Assert.Equal((0, 0), (HelperScript.getMoneyGame(), HelperScript.GetUnlockCharacter(1)));
		// After the gift video, the greyed-out button is reported as such and pays no second 200.
		Play("key Escape", "key Escape", "tap MenuScript.BtnGift", "tap GiftCoinScript.BtnWatchVideo", "wait 0.1", "key Escape", "tap MenuScript.BtnGift");
		Assert.Equal("the button is greyed out", Host.Execute("tap GiftCoinScript.BtnWatchVideo"));
		Assert.Equal(200, HelperScript.getMoneyGame());
	}

	[Fact]
	public void TypedTextAndATickedSwitchReachTheSharePanel()
	{
		ToMenu();
		// type needs a shown InputField of that name.
		Assert.Equal("no InputField Message is on screen", Host.Execute("type Message hi"));
		// The typed message and the ticked IncludeLink switch reach the uploaded photo's caption.
		Play("tap MenuScript.BtnOnSetting", "tap SettingScript.BtnShare", "type Message hi all", "tick IncludeLink", "tap FBHolder.ShareScreenShot");
		Assert.Contains(Engine.Records, r => r.StartsWith("facebook: photo uploaded 'hi all' ("));
	}

	[Fact]
	public void QuittingWithTheShopOpenKeepsTheVideoCharactersTime()
	{
		ToMenu();
		Play("tap MenuScript.BtnShop", "tap BuyCharacterScript.BuyCharater 2", "wait 0.1");
		// quit tears the scene down with no errors and no objects left.
		Assert.Equal("bye", Host.Execute("quit"));
		Assert.True(Engine.Closed && !Engine.Objects.Any());
		Assert.Empty(Engine.Errors);
		// The three-hour video unlock outlives the quit with its timer still near its start.
		Relaunch();
		Play("tap SceneFading.LoadLevel Menu", "wait 1", "tap MenuScript.BtnShop");
		Assert.StartsWith("Use in: 2:59:", Label("MenuCanvas/Shop/ListShop/Card2/Time"));
	}

	[Fact]
	public void TheRunnerStopsWhenTheRunEndsSoALowerReplayIsNoNewBest()
	{
		ToRun();
		Transform runner = Engine.Find("Panda").transform;
		// Two seconds after SaveMe opens and after the run ends, the runner has not moved and the
		// score is unchanged; that score is the high score.
		Play("wait 2", "open SaveMe");
		(float x, int score) = (runner.position.x, ScoreScripts.Score);
		Play("wait 2", "tap SaveMeScript.EndRun", "wait 2");
		Assert.Equal((x, score, score), (runner.position.x, ScoreScripts.Score, HelperScript.getHighScore()));
		// A shorter replay scores lower, shows no NewScore and plays SoundGameOver2.
		Play("tap MenuGameOver.Replay", "tap PauseScript.Reply", "wait 2", "open SaveMe", "tap SaveMeScript.EndRun");
		Assert.True(ScoreScripts.Score < score);
		Assert.False(Shown("GameCanvas/GameOver/NewScore"));
		Assert.Contains("sound: SoundGameOver2", Engine.Records);
	}

	[Fact]
	public void EachCoinTheRunnerTouchesCountsOnceAndIsSaved()
	{
		ToRun();
		// After 20 seconds, the coins picked up equal the balance, the saved str_totalCoin and the
		// HUD label.
		Play("wait 20");
		int coins = GameManager.Instance.TotalCoin;
		Assert.True(coins > 0);
		Assert.Equal((coins, coins, coins.ToString()), (HelperScript.getMoneyGame(), PlayerPrefs.GetInt(ConstanceTag.str_totalCoin), Label("GameCanvas/Hud/Coins")));
	}

	[Fact]
	public void TheCoinBalanceEventIsShownOnTheHudAndPooledAgain()
	{
		PlayerPrefs.SetInt("totalMet", 10001);
		HelperScript.setMoneyGame(1000);
		ToRun();
		// The gold revive's spend updates the HUD to 600, and its event object is back in
		// SubCoinPool.
		Play("open SaveMe", "tap SaveMeScript.SaveMeByGold");
		Assert.Equal("600", Label("GameCanvas/Hud/Coins"));
		Assert.Equal(1, PandaController.SubCoinPool.Count);
		// The milestone gift updates the HUD too, and the pool still holds one, so the same event
		// object is reused.
		Play("open SaveMe", "tap SaveMeScript.EndRun", "tap MenuGameOver.BtnGift");
		Assert.Equal(GameManager.Instance.MoneyGame.ToString(), Label("GameCanvas/Hud/Coins"));
		Assert.Equal(1, PandaController.SubCoinPool.Count);
	}

	[Fact]
	public void TheSavedCoinsShowWhenTheMenuAndARunOpen()
	{
		HelperScript.setMoneyGame(225);
		ToRun();
		// The saved 225 shows on the run's HUD and, after Home, on the menu.
		Assert.Equal("225", Label("GameCanvas/Hud/Coins"));
		Play("tap PauseScript.BtnPause", "tap PauseScript.Home", "wait 1");
		Assert.Equal("225", Label("MenuCanvas/Main/Money"));
	}

	[Fact]
	public void TheMenuFeedShareSaysDoneOnlyForThePlainShare()
	{
		ToMenu();
		// FeedShareFb 1 ends with Feed Share Done, while FeedShareFb 3 also shares but shows no
		// dialog.
		Play("tap EventClickScript.FeedShareFb 1", "wait 1");
		Assert.Equal("Feed Share Done", Dialog());
		Play("tap DialogController.Back", "tap EventClickScript.FeedShareFb 3", "wait 1");
		Assert.Null(Dialog());
		Assert.Equal(2, Engine.Records.Count(r => r.StartsWith("facebook: feed share")));
	}

	[Fact]
	public void TheStartEffectEndsWhenItsAnimationDoes()
	{
		ToRun();
		Assert.True(Shown("EffectStart"));
		// Disable ends the start effect; once it is hidden, Host refuses a second call.
		Play("tap DisableEffect.Disable");
		Assert.False(Shown("EffectStart"));
		Assert.Equal("no button for DisableEffect.Disable is on screen", Host.Execute("tap DisableEffect.Disable"));
	}
}
