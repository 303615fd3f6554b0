/*
 * Builds every scene in code, as Unity would load it from a saved scene. Register maps scene names
 * to builder methods that Engine runs when a scene loads. The builders make GameObjects with the
 * Obj, Ui, Text, Image and Button helpers, add the game's components and fill their fields as the
 * inspector would. Buttons are wired through reflection in Wire, and each one gets a Tappable
 * whose name Host's tap command looks up. Splash builds the FB holder and its invite panel, which
 * Menu later finds by object name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using com.miralio.sdkminigame;
using Facebook.Unity;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes as a Unity project would hold them: objects, the project's components with
/// their inspector values, tags, layers, prefabs, and blank placeholder art and sounds.
/// </summary>
public static class Scenes
{
	public const string First = "Logo";
	/// <summary>
	/// One 64x64 sprite is shared by every image, button and 2D sprite made here.
	/// </summary>
	public static readonly Sprite Blank = Art(64, 64);

	public static void Register()
	{
		// PoolPrefab puts obstacles on this layer by looking up its name with
		// LayerMask.NameToLayer.
		Engine.LayerNames[8] = "Impediment";
		// The back controllers read the dialog's and share panel's flags before those clear them on Escape.
		Engine.ExecutionOrder[typeof(DisableDialog)] = Engine.ExecutionOrder[typeof(DisablePannelShare)] = 1;
		// The logo scene is a single object whose splash script names Splash as the next scene.
		Engine.RegisterScene(First, () => Obj("Logo").AddComponent<ElroVexSplashScript>().nextSceneName = "Splash");
		Engine.RegisterScene("Splash", Splash);
		Engine.RegisterScene("Menu", Menu);
		Engine.RegisterScene("Load", () =>
		{
			GameObject canvas = Ui(null, "LoadCanvas");
			// The load scene has only a canvas whose LoadLevel is given a scrollbar.
			canvas.AddComponent<LoadLevel>().scroll = Ui(canvas, "Scrollbar").AddComponent<Scrollbar>();
		});
		Engine.RegisterScene("GamePlay", GamePlay);
	}

	/// <summary>A logged-in player with three friends who play and twelve who can be invited.</summary>
	public static void GiveFacebookAccount()
	{
		FB.UserId = "100001";
		FB.UserName = "You";
		FB.Error = null;
		FB.Friends = new List<FacebookFriend> {
			new FacebookFriend("100002", "Anna", 5400, false),
			new FacebookFriend("100003", "Binh", 3200, false),
			new FacebookFriend("100004", "Chris", 800, false)
		};
		// i.ToString("00") pads the number, so the ids run from "200001" to "200012"; the last
		// argument is true only for these invitable friends.
		for (int i = 1; i <= 12; i++)
			FB.Friends.Add(new FacebookFriend("2000" + i.ToString("00"), "Friend " + i, 0, true));
	}

	static void Splash()
	{
		// The audio controller is built first, before the other Splash objects.
		Audio();
		GameObject init = Obj("Init");
		init.AddComponent<InitScript>();
		init.AddComponent<CheckDate>();

		GameObject fade = Ui(null, "FadeCanvas");
		Image black = Image(fade, "Black", false);
		// Black with alpha zero, so the fade image starts out invisible.
		black.color = new Color(0, 0, 0, 0);
		SceneFading fading = fade.AddComponent<SceneFading>();
		fading.blackScene = black;
		// The splash's animation ends with this event.
		Named(init.transform, "SceneFading.LoadLevel Menu", () => fading.LoadLevel("Menu"));

		GameObject sdk = Obj("SDKManager");
		SDKManager manager = sdk.AddComponent<SDKManager>();
		TwitterManager twitter = manager.twitterManager = sdk.AddComponent<TwitterManager>();
		twitter._webView = Obj("WebView", sdk).AddComponent<UniWebView>();
		twitter.CONSUMER_KEY = "consumer-key";
		twitter.CONSUMER_SECRET = "consumer-secret";

		GameObject fb = Ui(null, "FBHolder");
		FBHolder holder = fb.AddComponent<FBHolder>();
		// The share panels and the invite panel start hidden.
		holder.panelShareFB = Ui(fb, "PanelShareFB", false);
		holder.panelShareFB.AddComponent<DisablePannelShare>();
		holder.imageShareFB = Image(holder.panelShareFB, "Image");
		holder.inputFieldShareFB = Ui(holder.panelShareFB, "Message").AddComponent<InputField>();
		holder.toggleIncludeLink = Ui(holder.panelShareFB, "IncludeLink").AddComponent<Toggle>();
		// The include-link toggle starts on.
		holder.toggleIncludeLink.isOn = true;
		Buttons(holder.panelShareFB, holder, "ShareScreenShot", "CancelShareScreenShoot", "CloseScreenShot");
		holder.texture_share = Blank;
		holder.panelShareTwitter = Ui(fb, "PanelShareTwitter", false);
		holder.textInputShareTwitter = Ui(holder.panelShareTwitter, "Tweet").AddComponent<InputField>();
		Buttons(holder.panelShareTwitter, holder, "TweetByAPI", "TweetWithImageByAPI", "ClosePanelTweet", "ClosePanelTwitterShareFedd", "TwitterLogout");
		holder.panelInviteFriendsRandom = Ui(fb, "PanelInviteRandom", false);
		holder.panelInviteFriendsRandom.tag = "PanelInvite";
		holder.ScoreScrollListInviteRandom = Ui(holder.panelInviteFriendsRandom, "List");
		// Twenty invite rows, Item1 to Item20, made once and kept in the holder's array.
		holder._listObjItemInvite = Enumerable.Range(1, 20).Select(i => InviteItem(holder.ScoreScrollListInviteRandom, "Item" + i)).ToArray();
		// The tick mark shows on the select-all button while all are selected.
		holder.tickAll = Image(Button(holder.panelInviteFriendsRandom, "BtnTickAll", holder, "AddAllInviteRandom").gameObject, "TickAll", false).gameObject;
		Buttons(holder.panelInviteFriendsRandom, holder, "InviteRandom", "InviteRandomClose");

		// These managers get no fields set; they run with their defaults.
		Obj("GameCenterManager").AddComponent<GameCenterManager>();
		Obj("GooglePlayServicesManager").AddComponent<GooglePlayServicesManager>();
		Obj("RewardedAdsManager").AddComponent<RewardedAdsManager>();
	}

	static GameObject InviteItem(GameObject list, string name)
	{
		GameObject go = Ui(list, name);
		ItemInviteRandom item = go.AddComponent<ItemInviteRandom>();
		item.avatar = Image(go, "Avatar");
		item.name = Text(go, "Name");
		item.btToggle = Ui(go, "Toggle").AddComponent<Toggle>();
		return go;
	}

	static void Menu()
	{
		// The menu's controller scripts all sit on the canvas object.
		GameObject canvas = Ui(null, "MenuCanvas");
		MenuScript menu = canvas.AddComponent<MenuScript>();
		AppearOrDisObj ui = canvas.AddComponent<AppearOrDisObj>();
		BackController back = canvas.AddComponent<BackController>();
		ShowLeaderBoard board = canvas.AddComponent<ShowLeaderBoard>();
		EventClickScript events = canvas.AddComponent<EventClickScript>();
		canvas.AddComponent<PowerUpScripts>();
		canvas.AddComponent<CheckQuitGame>();
		GameObject reporter = Obj("Reporter");
		reporter.AddComponent<Reporter>();
		reporter.AddComponent<ReporterGUI>();

		GameObject main = Ui(canvas, "Main");
		ui.txtMoney = Text(main, "Money");
		Text best = Text(main, "HighScore");
		// The best-score label gets its own UpdateScoreFake, pointed at its own Text.
		best.gameObject.AddComponent<UpdateScoreFake>().txtSocre = best;
		Buttons(main, menu, "BtnStart", "BtnShop", "BtnOnSetting");
		Buttons(main, events, "LikeFanpage", "SubYoutube", "CheckFollow", "ShareTwitter");
		// Both buttons call FeedShareFb, one with 1 and the other with 3, so their tap names
		// differ only in the argument.
		Button(main, "BtnFeedShare", events, "FeedShareFb", 1);
		Button(main, "BtnFeedShareNoReward", events, "FeedShareFb", 3);
		ui.btnLoginFb = Button(main, "BtnLoginFb", ui, "EnableLeaderBoard").gameObject;
		// VungleTest adds its own listener.
		Button video = Named(Button(main, "BtnVideoAd"), "VungleTest.OpenAds");
		video.gameObject.AddComponent<VungleTest>().OpenAdsButton = video;
		// The gift button carries an Animator and BtnSuperGift next to its Button, and its counter
		// text sits under it.
		GameObject giftButton = Button(main, "BtnGift", menu, "BtnGift").gameObject;
		giftButton.AddComponent<Animator>();
		BtnSuperGift superGift = giftButton.AddComponent<BtnSuperGift>();
		superGift.numberText = Text(giftButton, "Count");

		// Hidden at first: ShowLeaderBoard.Start opens it once a login is saved, else the player taps
		// the login button (AppearOrDisObj.EnableLeaderBoard); EnableLeaderBoard fills only a hidden list.
		ui.listLeaderBoard = board.ScoreScrollList = Ui(canvas, "LeaderBoard", false);
		// All rank and medal sprites are the same blank sprite.
		board.spriteOne = board.spriteTow = board.spriteThree = Blank;
		board.rank_1 = board.rank_2 = board.rank_3 = board.rank_4 = Blank;
		// Active itself, so that its copies (the rows) are shown, under a hidden holder.
		GameObject entry = board.ScoreEntryPanel = Ui(Obj("Prefabs", null, false), "ScoreEntry");
		foreach (string name in new[] { "Name", "Score", "STT" })
			Text(entry, name);
		foreach (string name in new[] { "ImageStt", "Rank", "Avatar" })
			Image(entry, name);
		ui.panelFake = Ui(canvas, "Fake");
		// The invite list lives on the persistent FBHolder; the tag is the code's own fallback.
		ui.panelInviteFr = Engine.Find("PanelInviteRandom");

		// Shop returns both the panel and its card list, and the list is shared by MenuScript and
		// AppearOrDisObj.
		menu.panelShop = ui.panelShop = Shop(canvas, ui, events, out menu.entityShop);
		ui.listShop = menu.entityShop;
		ui.panelSetting = Settings(canvas);
		// The tutorial button sits on the settings panel but calls MenuScript.
		Button(ui.panelSetting, "BtnTutorial", menu, "BtnOnTut");
		ui.popUpTut = Ui(canvas, "Tutorial", false);
		ui.panelMoreGame = Ui(canvas, "MoreGame", false);
		// One gift panel is shared by four fields on four components.
		menu.panelGift = ui.panelSuperGift = back.panelSuper = superGift.panelGift = GiftPanel(canvas, events);
		back.panelExit = Ui(canvas, "Exit", false);
		// "btnYes" already starts with Btn when case is ignored, so Buttons names it "BtnYes".
		Buttons(back.panelExit, back.panelExit.AddComponent<ExitGame>(), "btnYes", "BtnNo");
		GameObject combo = Ui(canvas, "ComboOffer", false);
		back.panelCombo1 = Ui(combo, "Combo1");
		back.panelCombo3 = Ui(combo, "Combo3");
		// The coin shop is built before the not-enough panel, whose script and close button point
		// to it.
		back.panelShopCoin = ShopCoin(canvas);
		back.panelNotMoney = Ui(canvas, "NotEnough", false);
		NotEnoughMenu notEnough = back.panelNotMoney.AddComponent<NotEnoughMenu>();
		notEnough.panelNot = back.panelNotMoney;
		notEnough.panelShopCoin = back.panelShopCoin;
		Buttons(back.panelNotMoney, notEnough, "Yes", "No");
		Button(back.panelShopCoin, "BtnClose", notEnough, "ClosePanelShop");
		// Each scene that has a dialog builds its own DialogController canvas with Dialog, as the
		// last step.
		Dialog();
	}

	static GameObject Shop(GameObject canvas, AppearOrDisObj ui, EventClickScript events, out GameObject list)
	{
		GameObject shop = Ui(canvas, "Shop", false);
		BuyCharacterScript buy = shop.AddComponent<BuyCharacterScript>();
		list = Ui(shop, "ListShop");
		// Four sprites, five card images and four price texts: the first card has no price.
		buy.BuyCharacter = new[] { Blank, Blank, Blank, Blank };
		buy.ImgBuyCharacter = new Image[5];
		buy.PriceCharacter = new GameObject[4];
		string[] prices = { "Watch video", ConstanceTag.price_greenpan.ToString(), ConstanceTag.price_superpan.ToString(), ConstanceTag.price_batpan.ToString() };
		GameObject[] sales = new GameObject[3];
		Text[] salePrices = new Text[3];
		for (int i = 0; i < 5; i++)
		{
			// The cards are Card1 to Card5, and each button calls BuyCharater with its card
			// number, so Card3 passes 3.
			GameObject card = (buy.ImgBuyCharacter[i] = Image(list, "Card" + (i + 1))).gameObject;
			// The ad character's card is bought through its own video button.
			if (i != 1)
				Wire(card.AddComponent<Button>(), buy, "BuyCharater", i + 1);
			// The prices go to cards 2 to 5: Card2 shows "Watch video" and Card3 shows
			// price_greenpan.
			if (i > 0)
				buy.PriceCharacter[i - 1] = Text(card, "Price", prices[i - 1]).gameObject;
			// Only cards 3 to 5 get a hidden sale panel, kept in sales[0] to sales[2].
			if (i > 1)
				salePrices[i - 2] = Text(sales[i - 2] = Ui(card, "Sale", false), "SalePrice");
		}
		buy.textTime = Text(buy.ImgBuyCharacter[1].gameObject, "Time");
		buy.BtnBuyCharacterDed = Button(buy.ImgBuyCharacter[1].gameObject, "BtnWatchVideo", buy, "BuyCharater", 2);
		(buy.priceSaleGreen, buy.priceSaleSuper, buy.priceSaleBat) = (sales[0], sales[1], sales[2]);
		(buy.txtPriceGreen, buy.txtPriceSuper, buy.txtPriceBat) = (salePrices[0], salePrices[1], salePrices[2]);
		// The casts hold because Image builds each card through Ui, which gives it a
		// RectTransform.
		buy.greenPan = (RectTransform)buy.ImgBuyCharacter[2].transform;
		buy.SuperPan = (RectTransform)buy.ImgBuyCharacter[3].transform;
		buy.BatPan = (RectTransform)buy.ImgBuyCharacter[4].transform;
		buy.panelCombo3Skin = Ui(shop, "Combo3Skin");
		buy.pricesCombo3Skin = Text(buy.panelCombo3Skin, "Price", ConstanceTag.combo3Skin.ToString());
		buy.Panda = Skeleton(shop);
		buy.popupRate = RatePopup(shop);

		// The sale popup's ways to the sale price, and its "no thanks" at the full price.
		ui.popUpSaleShop = Ui(shop, "PopupSale", false);
		// The sale popup's buttons pass 2 to their handlers, except the invite button (1) and
		// no-thanks (3).
		ui.popUpSaleShop.AddComponent<PanneSaleScript>().buttonWatchAds = Button(ui.popUpSaleShop, "BtnWatchAds", events, "WatchVideoAds", 2);
		Button(ui.popUpSaleShop, "BtnShare", events, "FeedShareFb", 2);
		Button(ui.popUpSaleShop, "BtnShareImage", events, "ShareTexture", 2);
		Button(ui.popUpSaleShop, "BtnInvite", events, "InviteFriend", 1);
		Button(ui.popUpSaleShop, "BtnNoThanks", buy, "NoThank", 3);

		GameObject upgrades = Ui(shop, "Upgrades");
		// One row per power-up type, each with its five level markers.
		foreach (IndexUpgradeScripts.typePowerUp type in Enum.GetValues<IndexUpgradeScripts.typePowerUp>())
		{
			GameObject go = Ui(upgrades, type.ToString());
			IndexUpgradeScripts index = go.AddComponent<IndexUpgradeScripts>();
			index.type = type;
			index.indexUpgrade = Markers(go);
		}
		GameObject item = Ui(upgrades, "UpgradeItem");
		ControllerItem controller = item.AddComponent<ControllerItem>();
		controller.numberUpgades = Markers(item);
		// Five matches the five markers that Markers makes for this item.
		controller.maxUpGades = 5;
		Button(item, "BtnUpgrade", controller, "BtUpgrades");
		return shop;
	}

	static GameObject[] Markers(GameObject parent)
	{
		// Five hidden images, Level1 to Level5.
		return Enumerable.Range(1, 5).Select(i => Image(parent, "Level" + i, false).gameObject).ToArray();
	}

	static GameObject Skeleton(GameObject parent)
	{
		GameObject panda = Ui(parent, "Panda");
		panda.AddComponent<SkeletonAnimation>();
		return panda;
	}

	static GameObject RatePopup(GameObject parent)
	{
		GameObject popup = Ui(parent, "PopupRate", false);
		RateGameScript rate = popup.AddComponent<RateGameScript>();
		rate.panda = Skeleton(popup);
		// Buttons names these BtnRate and BtnNothank.
		Buttons(popup, rate, "Rate", "Nothank");
		return popup;
	}

	static GameObject Settings(GameObject canvas)
	{
		GameObject panel = Ui(canvas, "Settings", false);
		SettingScript settings = panel.AddComponent<SettingScript>();
		settings.checkSound = Image(panel, "CheckSound");
		settings.checkMusic = Image(panel, "CheckMusic");
		// Buttons adds Btn to names without it, so "OffSetting" becomes "BtnOffSetting", while
		// "BtnSound" keeps its name.
		Buttons(panel, settings, "BtnSound", "BtnMusic", "OffSetting", "BtnShare", "BtnShareTweet", "BtnMoreGame");
		// SettingScript adds their listeners.
		settings.btnAchievement = Named(Button(panel, "BtnAchievement"), "SettingScript.btnAchievement_OnClick");
		settings.btnLeaderboard = Named(Button(panel, "BtnLeaderboard"), "SettingScript.btnLeaderboard_OnClick");
		return panel;
	}

	static GameObject GiftPanel(GameObject canvas, EventClickScript events)
	{
		GameObject panel = Ui(canvas, "SuperGift", false);
		panel.AddComponent<Animator>();
		GiftCoinScript gift = panel.AddComponent<GiftCoinScript>();
		// The closing animation (ClickOffPanelGift) ends with this event.
		Named(panel.transform, "GiftCoinScript.SetFalsePanel", gift.SetFalsePanel);
		Button(panel, "BtnClose", gift, "ClickOffPanelGift");
		// This button passes 3 to InviteFriend, while the sale popup's invite button passes 1.
		gift.btnInvited = Button(panel, "BtnInvite", events, "InviteFriend", 3);
		gift.txtInviteFriend = Text(gift.btnInvited.gameObject, "Reward");
		gift.imgCoinInvite = Image(gift.btnInvited.gameObject, "Coin").gameObject;
		gift.numberInvite = Text(panel, "InvitesLeft");
		gift.WatchVideo = Button(panel, "BtnWatchVideo", gift, "BtnWatchVideo");
		gift.txtWatchVideo = Text(gift.WatchVideo.gameObject, "Reward");
		gift.imgCoin = Image(gift.WatchVideo.gameObject, "Coin").gameObject;
		gift.numberWatchVideo = Text(panel, "VideosLeft");
		return panel;
	}

	static GameObject ShopCoin(GameObject canvas)
	{
		GameObject panel = Ui(canvas, "ShopCoin", false);
		OpenIABScripts iab = panel.AddComponent<OpenIABScripts>();
		// The remove-ads button is stored on the script as well as wired to NoAds.
		iab.removeAds = Button(panel, "BtnRemoveAds", iab, "NoAds").gameObject;
		Buttons(panel, iab, "RestorePurchase", "purchaseGold", "purchaseGold1", "purchaseGold2", "purchaseGold3");
		return panel;
	}

	static void Dialog()
	{
		GameObject canvas = Ui(null, "DialogCanvas");
		DialogController dialog = canvas.AddComponent<DialogController>();
		// Host's show prints the Dialog text only while this base object is active.
		dialog.baseDialog = Ui(canvas, "BaseDialog", false);
		dialog.baseDialog.AddComponent<DisableDialog>();
		dialog.Dialog = Text(dialog.baseDialog, "Dialog").gameObject;
		Button(dialog.baseDialog, "BtnClose", dialog, "Back");
		dialog.panelLoad = Ui(canvas, "PanelLoad", false);
	}

	static void Audio()
	{
		GameObject go = Obj("AudioController");
		AudioController audio = go.AddComponent<AudioController>();
		audio.musicSource = go.AddComponent<AudioSource>();
		audio.efxSource = go.AddComponent<AudioSource>();
		// One clip for each public ConstanceTag field whose name starts with AUDIO_, named by the
		// field's string value. Each clip is 44100 samples at 44100 Hz, so one second of mono
		// silence.
		audio.clips = typeof(ConstanceTag).GetFields().Where(f => f.Name.StartsWith("AUDIO_"))
			.Select(f => AudioClip.Create((string)f.GetValue(null), 44100, 1, 44100, false)).ToArray();
	}

	static void GamePlay()
	{
		// The player stands at (0, -2) with gravity off.
		GameObject panda = Obj("Panda", null, true, 0, -2);
		panda.tag = "Player";
		panda.AddComponent<Rigidbody2D>().gravityScale = 0;
		panda.AddComponent<BoxCollider2D>();
		panda.AddComponent<PandaController>();
		panda.AddComponent<ScoreScripts>();
		// The camera is a child of the panda at (5, 2), so it moves with the player.
		GameObject cam = Obj("Main Camera", panda, true, 5, 2);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();

		// First of the scripts: others read its points when they wake.
		GameObject level = Obj("Level");
		TransformController points = level.AddComponent<TransformController>();
		points.player = panda.transform;
		// The points are children of the panda, so they keep their offsets from the player, such
		// as 12 units ahead and 10 behind.
		points.pointR = Obj("PointR", panda, true, 12, 0).transform;
		points.pointL = Obj("PointL", panda, true, -10, 0).transform;
		points.pointD = Obj("PointD", panda, true, -3, 6).transform;
		points.pointCenterPlayer = Obj("PointCenterPlayer", panda, true, 0, 0.5f).transform;
		LevelManager levelManager = level.AddComponent<LevelManager>();
		// The bonus-gold object is made hidden at the scene root.
		levelManager.ObjBonusGame = Sprite2D(null, "BonusGold", false);
		levelManager.offset = 1;
		levelManager.distaceSafe = 2;
		levelManager.distanceItem = 0.6f;
		InstanceCoin coins = level.AddComponent<InstanceCoin>();
		(coins.posYupCoin, coins.posYdownCoin, coins.offsetDisCoin) = (0.5f, -2.4f, 2);
		level.AddComponent<InstanceCoinBonus>();
		CoinManager coinManager = level.AddComponent<CoinManager>();
		(coinManager.posYup, coinManager.posYdown) = (0.5f, -2.4f);
		level.AddComponent<DistancePlayerRun>();
		GameObject prefabs = Obj("Prefabs", null, false);
		// One prefab per pool type, in enum order, under a holder that is itself inactive.
		level.AddComponent<PoolManager>().prefabs = Enum.GetValues<PoolManager.TypeObjectPool>().Select(t => PoolPrefab(prefabs, t)).ToArray();

		GameObject canvas = Ui(null, "GameCanvas");
		PauseScript pause = canvas.AddComponent<PauseScript>();
		BackControllerInGame back = canvas.AddComponent<BackControllerInGame>();
		AppearOrDisObj ui = canvas.AddComponent<AppearOrDisObj>();
		GameObject hud = Ui(canvas, "Hud");
		ui.txtMoney = Text(hud, "Coins");
		Image(hud, "CoinIcon").gameObject.AddComponent<Rotate>();
		Buttons(hud, pause, "BtnPause", "Setting");
		// Jump and roll get no listener here; the pet controller is given both objects below.
		GameObject jump = Button(hud, "BtnJump").gameObject, roll = Button(hud, "BtnRoll").gameObject;
		GameObject x2 = Image(hud, "X2").gameObject;
		ObjX_2_Position x2Position = x2.AddComponent<ObjX_2_Position>();
		x2Position.pointX2_score = Ui(hud, "PointX2Score");
		x2Position.pointX2_coin = Ui(hud, "PointX2Coin");
		pause.PanelPause = back.panelPause = Ui(canvas, "Pause", false);
		Buttons(pause.PanelPause, pause, "Consume", "Reply", "Home");
		// The same settings panel as in the menu, built again for this scene.
		ui.panelSetting = Settings(canvas);
		back.panelShopCoin = ShopCoin(canvas);
		back.panelNotMoney = Ui(canvas, "NotEnoughMoney", false);
		NotEnoughMoneyScript notEnough = back.panelNotMoney.AddComponent<NotEnoughMoneyScript>();
		notEnough.panelShopCoin = back.panelShopCoin;
		Buttons(back.panelNotMoney, notEnough, "Yes", "No");
		back.panelTrialPlayer = Ui(canvas, "TrialCharacter", false);
		// The trial panel's play button calls PauseScript.Reply.
		Button(back.panelTrialPlayer, "BtnPlay", pause, "Reply");
		// The game-over panel is built first because SaveMe needs it.
		back.panelGameOver = GameOver(canvas, back.panelTrialPlayer);
		back.panelSaveMe = SaveMe(canvas, back.panelNotMoney, back.panelGameOver);

		GameObject pet = Obj("Pet", null, true, -10, -1);
		pet.tag = "Pet";
		pet.AddComponent<Rigidbody2D>().gravityScale = 0;
		PetController petController = pet.AddComponent<PetController>();
		petController.skeleton = pet.AddComponent<MeshRenderer>();
		petController.box = pet.AddComponent<BoxCollider2D>();
		(petController.speed, petController.offsetX, petController.BtnController_1, petController.BtnController_2) = (5, 2, jump, roll);

		// The fire power-up: nothing in src turns it on.
		GameObject fire = Obj("Fire", null, false);
		fire.AddComponent<BoxCollider2D>().isTrigger = true;
		fire.AddComponent<FireController>().PointInstaceFire = new[] { Obj("FirePoint1", fire, true, 1, 1), Obj("FirePoint2", fire, true, 1.5f, 0), Obj("FirePoint3", fire, true, 1, -1) };

		// At 100 pixels per unit the ground is 20 units wide, so tiles at x = 0, 20 and 40 sit
		// edge to edge.
		Sprite ground = Art(2000, 200);
		for (int i = 0; i < 3; i++)
		{
			GameObject tile = Obj("Ground" + (i + 1), null, true, 20 * i, -3.5f);
			tile.AddComponent<SpriteRenderer>().sprite = ground;
			tile.AddComponent<MoveGround>().cameraTransform = cam.transform;
		}
		GameObject groundFire = Obj("GroundFire", null, true, -5, -3.5f);
		groundFire.AddComponent<MoveGroundFire>().PetCutGround = Sprite2D(groundFire, "PetCutGround", false);
		GameObject quad = Obj("Background");
		quad.AddComponent<MeshRenderer>();
		quad.AddComponent<QuadControl>().speed = 0.1f;
		Sprite2D(null, "SawDecor").AddComponent<Rotation>().rotation = -5;
		DisableEffect effect = Sprite2D(null, "EffectStart").AddComponent<DisableEffect>();
		effect.offsetY = -1;
		// The effect's Disable is reachable as the animation event "DisableEffect.Disable".
		Named(effect.transform, "DisableEffect.Disable", effect.Disable);
		Sprite2D(null, "EffectCoinFly").AddComponent<MoveEffCoin>().MissileSpeed = 1;
		Dialog();
	}

	static GameObject GameOver(GameObject canvas, GameObject trial)
	{
		GameObject panel = Ui(canvas, "GameOver", false);
		MenuGameOver over = panel.AddComponent<MenuGameOver>();
		// DisableWhenTrial is given the score and money texts.
		DisableWhenTrial whenTrial = panel.AddComponent<DisableWhenTrial>();
		over.popUpTrialCharacter = trial;
		over.txtScore = Text(panel, "Score");
		whenTrial.baseScore = over.txtScore.gameObject;
		// The money text starts as "+" followed by coin_sub_gameover.
		whenTrial.baseMoney = Text(panel, "Money", "+" + ConstanceTag.coin_sub_gameover).gameObject;
		Text best = Text(panel, "Best");
		best.gameObject.AddComponent<UpdateScoreFake>().txtSocre = best;
		over.newScoreImg = Text(panel, "NewScore", "New best", false).gameObject;
		over.imgX2Coin = Image(panel, "X2Coin", false).gameObject;
		Buttons(panel, over, "Replay", "Home", "ShareImgFb");
		// The gift button is made hidden and takes no argument.
		over.btnGift = Button(panel, "BtnGift", over, "BtnGift", null, false).gameObject;
		over.panelGift = Ui(panel, "PopupGift", false);
		PanelGiftScript gift = over.panelGift.AddComponent<PanelGiftScript>();
		gift.txt_gift_pass = Text(over.panelGift, "Pass");
		gift.txt_recive_coin = Text(over.panelGift, "Coins");
		gift.btnGift = over.btnGift;
		over.popUpRate = RatePopup(panel);
		over.QR_code_ad = Ui(panel, "QRCode", false);
		over.txtScoreShare = Text(over.QR_code_ad, "ScoreShare");
		return panel;
	}

	static GameObject SaveMe(GameObject canvas, GameObject notMoney, GameObject gameOver)
	{
		GameObject panel = Ui(canvas, "SaveMe", false);
		SaveMeScript saveMe = panel.AddComponent<SaveMeScript>();
		saveMe.btnBuyGold = Button(panel, "BtnGold", saveMe, "SaveMeByGold").gameObject;
		saveMe.txtGold = Text(saveMe.btnBuyGold, "Price");
		saveMe.btnWatchAds = Button(panel, "BtnWatchAds", saveMe, "WatchAds").gameObject;
		saveMe.btnSkip = Button(panel, "BtnSkip", saveMe, "EndRun").gameObject;
		saveMe.textTime = Text(panel, "Time");
		saveMe.imagePowerUp = Image(panel, "PowerUp");
		// Eight blank power-up sprites.
		saveMe.spritePowerUp = Enumerable.Repeat(Blank, 8).ToArray();
		saveMe.panelNotMoney = notMoney;
		saveMe.popUpGameOver = gameOver;
		return panel;
	}

	static GameObject PoolPrefab(GameObject holder, PoolManager.TypeObjectPool type)
	{
		// The enum value's name picks the branch, and it has to name a value in each enum that it
		// is parsed into.
		string name = type.ToString();
		// Inactive, as the pool's callers place a copy before they activate it.
		GameObject go = Sprite2D(holder, name, false);
		// COIN_BONUS is tested before COIN because its names also start with COIN.
		if (name.StartsWith("COIN_BONUS"))
		{
			ParentCoinBonus bonus = go.AddComponent<ParentCoinBonus>();
			bonus.type = Enum.Parse<ParentCoinBonus.TypeObjectPool>(name);
			bonus.speed = 2;
			Coins(go);
		}
		else if (name.StartsWith("COIN"))
		{
			go.AddComponent<ParentCoin>().type = Enum.Parse<ParentCoin.TypeObjectPool>(name);
			Coins(go);
		}
		else if (name == "EFF_EAT_COIN")
			go.AddComponent<MoveEffectCoin>();
		else if (name == "FIRE")
		{
			go.tag = "CircleFire";
			go.AddComponent<Rigidbody2D>().gravityScale = 0;
			go.AddComponent<BoxCollider2D>().isTrigger = true;
			DemoFollow follow = go.AddComponent<DemoFollow>();
			follow.targetFace = Obj("Target", go);
			follow.power = 8;
		}
		else if (Enum.TryParse(name, out LevelObjs.TypeObjectPool obstacle))
		{
			// IMP_DARTS is tagged Darts, IMP_LANCE is tagged Enemy and any other obstacle is
			// tagged Obstacle.
			go.tag = obstacle == LevelObjs.TypeObjectPool.IMP_DARTS ? "Darts" : obstacle == LevelObjs.TypeObjectPool.IMP_LANCE ? "Enemy" : "Obstacle";
			go.layer = LayerMask.NameToLayer("Impediment");
			go.AddComponent<BoxCollider2D>().isTrigger = true;
			LevelObjs obj = go.AddComponent<LevelObjs>();
			obj.type = obstacle;
			// Only names starting with GLASS, KNIFE or SKULLCAP count as Obstacle.
			obj.Obstacle = name.StartsWith("GLASS") || name.StartsWith("KNIFE") || name.StartsWith("SKULLCAP");
			obj.tieu_1 = obj.tieu_2 = Blank;
			if (obstacle == LevelObjs.TypeObjectPool.SAW_BLADE)
			{
				obj.effectLua = Sprite2D(go, "EffectLua");
				// The saw blade alone gets a child effect and is shrunk to 0.7 scale.
				go.transform.localScale = new Vector3(0.7f, 0.7f, 1);
			}
		}
		else if (!name.StartsWith("ICE"))
		{
			SetParticalFalse effect = go.AddComponent<SetParticalFalse>();
			effect.type = name == "BOARD_1" ? SetParticalFalse.TypeObjectPool.BOARD : name == "BOARD_2" ? SetParticalFalse.TypeObjectPool.BOARD2 : Enum.Parse<SetParticalFalse.TypeObjectPool>(name);
			effect.isAlert = name == "BOARD_1";
		}
		return go;
	}

	static void Coins(GameObject parent)
	{
		for (int i = 0; i < 5; i++)
		{
			// Five coins set 0.6 apart, at x = 0, 0.6, 1.2, 1.8 and 2.4.
			GameObject coin = Sprite2D(parent, "Coin" + (i + 1), true, 0.6f * i, 0);
			coin.tag = "Coin";
			coin.AddComponent<BoxCollider2D>().isTrigger = true;
			LevelObjs obj = coin.AddComponent<LevelObjs>();
			obj.Coin = true;
			obj.type = LevelObjs.TypeObjectPool.COIN;
		}
	}

	static Sprite Art(int width, int height)
	{
		// A centred pivot at 100 pixels per unit makes the 64x64 Blank sprite 0.64 units wide.
		return Sprite.Create(new Texture2D(width, height), new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f), 100);
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, bool ui = false)
	{
		// UI objects get a RectTransform, which Show and Host's canvas search rely on.
		GameObject go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		go.SetActive(active);
		return go;
	}

	static GameObject Sprite2D(GameObject parent, string name, bool active = true, float x = 0, float y = 0)
	{
		GameObject go = Obj(name, parent, active, x, y);
		go.AddComponent<SpriteRenderer>().sprite = Blank;
		return go;
	}

	static GameObject Ui(GameObject parent, string name, bool active = true)
	{
		return Obj(name, parent, active, 0, 0, true);
	}

	static Text Text(GameObject parent, string name, string text = "", bool active = true)
	{
		Text t = Ui(parent, name, active).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static Image Image(GameObject parent, string name, bool active = true)
	{
		Image image = Ui(parent, name, active).AddComponent<Image>();
		image.sprite = Blank;
		return image;
	}

	static Button Button(GameObject parent, string name, bool active = true)
	{
		// A button is built on top of an Image holding Blank.
		return Image(parent, name, active).gameObject.AddComponent<Button>();
	}

	static Button Button(GameObject parent, string name, MonoBehaviour target, string method, object arg = null, bool active = true)
	{
		return Wire(Button(parent, name, active), target, method, arg);
	}

	// One button a handler without argument, each named after its handler's method (Btn<Method>).
	static void Buttons(GameObject parent, MonoBehaviour target, params string[] methods)
	{
		foreach (string method in methods)
			Button(parent, (method.StartsWith("Btn", StringComparison.OrdinalIgnoreCase) ? "B" : "Btn" + char.ToUpper(method[0])) + method.Substring(1), target, method);
	}

	// As the inspector wires a button: its onClick calls the target's method, with the argument if any.
	static Button Wire(Button button, MonoBehaviour target, string method, object arg = null)
	{
		// GetMethod looks only for public methods, by name.
		MethodInfo call = target.GetType().GetMethod(method);
		// A non-null argument is passed as the method's single parameter.
		button.onClick.AddListener(() => call.Invoke(target, arg == null ? null : new[] { arg }));
		// The tap name is the type and method, plus the argument if any, for example
		// "EventClickScript.FeedShareFb 1".
		return Named(button, target.GetType().Name + "." + method + (arg == null ? "" : " " + arg));
	}

	static T Named<T>(T component, string tap, Action run = null) where T : Component
	{
		// Each call adds a new Tappable, so one object can answer to several tap names.
		Tappable tappable = component.gameObject.AddComponent<Tappable>();
		(tappable.tap, tappable.run) = (tap, run);
		return component;
	}
}

/// <summary>
/// What a tap on this object reaches, under the host's name for it ("Component.Method [argument]"): the
/// object's button, or, with run set, the event that an animation of this object plays in Unity.
/// </summary>
public class Tappable : MonoBehaviour
{
	/// <summary>
	/// Matched by Host's tap as an exact string.
	/// </summary>
	public string tap;
	/// <summary>
	/// When this is null, a tap invokes the onClick of the Button on the same object.
	/// </summary>
	public Action run;
}
