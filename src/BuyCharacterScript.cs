/*
 * Drives the character shop: it marks which of five panda skins are selected, owned or for sale,
 * previews the chosen Spine skin, sells three skins for in-game money and unlocks a fourth for a
 * limited time after a rewarded video. Ownership lives in HelperScript unlock slots 0 to 3,
 * matching character types 2 to 5, and the selected type is kept on GameManager. Each change of
 * selection repaints the shop with ResetFuntion and then SelectPlayer. The video skin's countdown,
 * restTime, is saved with a tick stamp when the object is disabled, destroyed or paused, and the
 * time spent away is subtracted on the next enable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BuyCharacterScript : MonoBehaviour {

	/// <summary>
	/// Cached by the Instance getter on first read; nothing else here assigns it.
	/// </summary>
	private static BuyCharacterScript instance;
	public Button BtnBuyCharacterDed;
	public GameObject Panda;
	public GameObject popupRate;
	public Sprite[] BuyCharacter;
	/// <summary>
	/// Character type last passed to BuyCharater; NoThank reads it to know which skin to charge for
	/// when the sale popup is declined.
	/// </summary>
	public int idCharacter;
	/// <summary>
	/// Index n-1 holds the shop image of character type n, so indexes 1 to 4 match unlock slots 0
	/// to 3 shifted by one.
	/// </summary>
	public Image[] ImgBuyCharacter;
	/// <summary>
	/// Price labels indexed by unlock slot, hidden once that slot is owned.
	/// </summary>
	public GameObject[] PriceCharacter;
	public static string[] characterUnlock = new string[]{ "dedpan","greenpan","superpan","batpan"};
	public Text textTime;
	/// <summary>
	/// 1 while the time-limited skin in unlock slot 0 is active and counting down, 0 otherwise;
	/// Update, OnDisable, OnDestroy and the pause handler branch on it.
	/// </summary>
	int checkUnlock;
	bool isUnlockDeadPan;
	DateTime lastTime;

	//sale
	public GameObject panelCombo3Skin;
	public Text pricesCombo3Skin;
	public GameObject priceSaleGreen;
	public GameObject priceSaleSuper;
	public GameObject priceSaleBat;
	public Text txtPriceGreen;
	public Text txtPriceSuper;
	public Text txtPriceBat;
	public RectTransform greenPan;
	public RectTransform SuperPan;
	public RectTransform BatPan;
	/// <summary>
	/// Finds the scene's instance the first time it is read and reuses it afterwards.
	/// </summary>
	public static BuyCharacterScript Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<BuyCharacterScript>();
			}
			return instance;
		}
	}
		private void Awake()
		{
		// Paired with the RemoveListener in OnDestroy so the handler does not outlive this object.
		EventManager.Instance.AddListener<BuySuccessCombo3Skin>(OnBuySuccess3Skin);
		}

		void OnEnable()
		{
		// A stored value of 2 marks the three-skin combo as already bought, so its offer panel
		// stays hidden.
		if (PlayerPrefs.GetInt("isBuyCombo3") == 2)
		{
			panelCombo3Skin.SetActive(false);
		}
		CheckDisableCombo();
		// While the one-skin combo is pending (value 1), the skin stored under SkinSale (type 3, 4
		// or 5) gets the combo price written into ConstanceTag, its sale tag shown and its row
		// moved to the top of its parent.
		if (PlayerPrefs.GetInt("isBuyCombo1") == 1)
			{
				switch (PlayerPrefs.GetInt("SkinSale"))
				{
					case 3:
						ConstanceTag.price_greenpan = HelperScript.GetPriceCombo1Skin();
						txtPriceGreen.text = ConstanceTag.price_greenpan.ToString();
						priceSaleGreen.SetActive(true);
						this.greenPan.SetAsFirstSibling();
						break;
					case 4:
						ConstanceTag.price_superpan = HelperScript.GetPriceCombo1Skin();
						txtPriceSuper.text = ConstanceTag.price_superpan.ToString();
						priceSaleSuper.SetActive(true);
						this.SuperPan.SetAsFirstSibling();
						break;
					case 5:
						ConstanceTag.price_batpan = HelperScript.GetPriceCombo1Skin();
						txtPriceBat.text = ConstanceTag.price_batpan.ToString();
						priceSaleBat.SetActive(true);
						this.BatPan.SetAsFirstSibling();
						break;
				}
			}
		int typeCharacter;
		 typeCharacter = HelperScript.GetTypeCharacter();
		// The two differ when a preview was left showing; the shop is then repainted for the saved
		// selection.
		if (GameManager.Instance.typeCharacterClick != GameManager.Instance.TypeCharacter) {
			ResetFuntion();
			SelectPlayer(typeCharacter);
		}
		checkUnlock = HelperScript.GetUnlockCharacter(0);
		// While locked, the countdown is primed with the full 3 * 3600 = 10800 seconds.
		if (checkUnlock == 0){
			restTime = 3 * 3600;
		}else{
			// Restores the remaining seconds and subtracts the wall-clock time since the tick
			// stamp written by CheckTime; for example, 10800 saved and 3600 seconds away leaves
			// 7200. Ticks are 100 ns units, and the TimeSpan turns them back into seconds.
			restTime = PlayerPrefs.GetFloat("restTime");
			var time = PlayerPrefs.GetString("timeSave");
			var timeConvert = Int64.Parse(time);
			var newTime = DateTime.Now.Ticks;
			var check = new TimeSpan(newTime - timeConvert);
			var totalcheck = (float)check.TotalSeconds;
			restTime = restTime - totalcheck;
			if (restTime < 0){
				// Time ran out while the shop was closed, so the skin is locked again at once.
				ResetDeadPan();
			}
		}
		
			
		}

		void OnDisable(){
			// Reverts a preview that was never applied back to the saved character's skin.
			if (GameManager.Instance.typeCharacterClick != GameManager.Instance.TypeCharacter) {
				BtnWatchPlayer(GameManager.Instance.TypeCharacter);
			}
			// Saves the remaining seconds together with a fresh tick stamp; OnEnable needs both to
			// subtract the time spent away.
			if (checkUnlock == 1) {
				PlayerPrefs.SetFloat("restTime",restTime);
				CheckTime();
			}
		}


		void OnDestroy()
		{
			// Clears the preview marker so a later shop instance starts with no preview pending.
			GameManager.Instance.typeCharacterClick = 0;
			EventManager.Instance.RemoveListener<BuySuccessCombo3Skin>(OnBuySuccess3Skin);
			if (checkUnlock == 1) {
				PlayerPrefs.SetFloat("restTime",restTime);
				CheckTime();
			}
		
		}
		/// <summary>
		/// Runs when a BuySuccessCombo3Skin event is raised: repaints the shop for the current
		/// selection, hides the combo offer and refreshes the money display.
		/// </summary>
		void OnBuySuccess3Skin(BuySuccessCombo3Skin data)
		{
			ResetFuntion();
			SelectPlayer(GameManager.Instance.TypeCharacter);
			panelCombo3Skin.SetActive(false);
			AppearOrDisObj.Instance.UpdateMoney();
		}
		/// <summary>
		/// Hides the three-skin combo offer when unlock slot 3 is owned, a check made only after
		/// slot 1 is found owned; a locked slot 1 ends the loop first and leaves the panel as it
		/// is.
		/// </summary>
		void CheckDisableCombo() //disable sale combo
		{
			for (int i = 1; i < 4; i++)
			{
				if (HelperScript.GetUnlockCharacter(i) == 0)
				{
					break;
				}
				if (HelperScript.GetUnlockCharacter(3) == 1)
				{
					panelCombo3Skin.SetActive(false);
				}
			}
		}
		/// <summary>
		/// Acts only when type matches the skin stored under SkinSale: it hides all three sale
		/// tags, sets isBuyCombo1 to 2 so OnEnable stops applying the combo price, sets four
		/// power-up counts to 6 and adds 10 to four GameManager timers, saving each new value.
		/// </summary>
		void ResetCombo1Skin(int type)
		{
			if (type == PlayerPrefs.GetInt("SkinSale"))
			{
				priceSaleGreen.SetActive(false);
				priceSaleSuper.SetActive(false);
				priceSaleBat.SetActive(false);
				PlayerPrefs.SetInt("isBuyCombo1", 2);
			PlayerPrefs.SetInt(PowerUpScripts.NamePowerUp[0], 6);
			PlayerPrefs.SetInt(PowerUpScripts.NamePowerUp[1], 6);
			PlayerPrefs.SetInt(PowerUpScripts.NamePowerUp[2], 6);
			PlayerPrefs.SetInt(PowerUpScripts.NamePowerUp[7], 6);
			GameManager.Instance.timeSkinFast += 10;
				PlayerPrefs.SetFloat("time_tang_toc", GameManager.Instance.timeSkinFast);
			GameManager.Instance.timeSkinFire += 10;
				PlayerPrefs.SetFloat("time_fire", GameManager.Instance.timeSkinFire);
			GameManager.Instance.timeSkinShield += 10;
				PlayerPrefs.SetFloat("time_shield", GameManager.Instance.timeSkinShield);
			GameManager.Instance.timeSkinIce += 10; 
				PlayerPrefs.SetFloat("time_dong_bang",GameManager.Instance.timeSkinIce);
			}
		}
// Update is called once per frame
		void Update () {
			
			// While the video skin is locked, the buy button follows ad availability; it is
			// touched only when its state must change, swapping sprites when usable and tinting
			// when not.
			if (checkUnlock == 0){
				if (GameManager.Instance.isAdsLoaded){
					if (!BtnBuyCharacterDed.interactable){
					BtnBuyCharacterDed.interactable = true;
					BtnBuyCharacterDed.transition = Selectable.Transition.SpriteSwap;
					}
				}else{
					if (BtnBuyCharacterDed.interactable){
					BtnBuyCharacterDed.interactable = false;
					BtnBuyCharacterDed.transition = Selectable.Transition.ColorTint;
					}
				}
			}else{
			
				// Counts down by frame time and shows h:m:s without zero padding; for example,
				// restTime 3725 gives hour 1, minute (3725 - 3600) / 60 = 2 and second 5, shown as
				// "Use in: 1:2:5".
				restTime -= Time.deltaTime;
				var hour = (int)(restTime / (60*60));
				var minute = (int)((restTime - hour*3600) / 60);
				var second = (int)(restTime - hour*(3600) - minute*60);
				textTime.text = "Use in: " + hour.ToString() + ":" + minute.ToString() + ":" + second.ToString();
				// At zero the skin is relocked at once.
				if (restTime <= 0){
					ResetDeadPan();
				} 

			}
		}

	/// <summary>
	/// Relocks unlock slot 0 and primes a fresh 10800-second timer; if that skin (type 2) was
	/// selected, selection falls back to type 1 and is saved before the shop is repainted and the
	/// price label shown again.
	/// </summary>
	void ResetDeadPan(){
		checkUnlock = 0;
		textTime.text = string.Empty;
		restTime = 3 * 3600;
		PlayerPrefs.SetFloat("restTime",restTime);
		if (GameManager.Instance.TypeCharacter == 2)
		{
			GameManager.Instance.TypeCharacter = 1;
			HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);
		}
		HelperScript.SetUnlockCharacter(0, 0);
		PriceCharacter[0].SetActive(true);
		ResetFuntion();
		SelectPlayer(GameManager.Instance.TypeCharacter);
	}

	/// <summary>
	/// Stores the current time in ticks under timeSave, the reference point OnEnable subtracts
	/// from.
	/// </summary>
	void CheckTime(){
		PlayerPrefs.SetString("timeSave", DateTime.Now.Ticks.ToString());
	}

	/// <summary>
	/// Applies the Spine skin for a type (1 panda1, 2 panda3, 3 panda4, 4 panda2, 5 panda5) and
	/// marks image n-1 as selected with sprite 1. It must run after ResetFuntion, which overwrites
	/// all images, and it records the saved GameManager type as the one on display, clearing any
	/// pending preview.
	/// </summary>
	void SelectPlayer(int typeCharacter){
		switch (typeCharacter){
			case 1:
			Panda.GetComponent<Spine.Unity.SkeletonAnimation>().initialSkinName = "panda1";
			ImgBuyCharacter[0].sprite = BuyCharacter[1];
			ImgBuyCharacter[0].SetNativeSize();
			break;
			case 2:
			Panda.GetComponent<Spine.Unity.SkeletonAnimation>().initialSkinName = "panda3";
			ImgBuyCharacter[1].sprite = BuyCharacter[1];
			ImgBuyCharacter[1].SetNativeSize();
			break;
			case 3:
			Panda.GetComponent<Spine.Unity.SkeletonAnimation>().initialSkinName = "panda4";
			ImgBuyCharacter[2].sprite = BuyCharacter[1];
			ImgBuyCharacter[2].SetNativeSize();
			break;
			case 4:
			Panda.GetComponent<Spine.Unity.SkeletonAnimation>().initialSkinName = "panda2";
			ImgBuyCharacter[3].sprite = BuyCharacter[1];
			ImgBuyCharacter[3].SetNativeSize();
			break;
			case 5:
			Panda.GetComponent<Spine.Unity.SkeletonAnimation>().initialSkinName = "panda5";
			ImgBuyCharacter[4].sprite = BuyCharacter[1];
			ImgBuyCharacter[4].SetNativeSize();
			break;
		}
		// Rebuilds the skeleton so the new initialSkinName takes effect.
		Panda.GetComponent<Spine.Unity.SkeletonAnimation>().Initialize(true);
		GameManager.Instance.typeCharacterClick = GameManager.Instance.TypeCharacter;
	}

	/// <summary>
	/// Paints every slot: image i+1 gets sprite 0, with its price label hidden, when unlock slot i
	/// is owned; otherwise it gets sprite 2, and a locked slot 0 shows sprite 3 instead. Image 0,
	/// for type 1, gets sprite 0 whenever type 1 is not the selection, and SelectPlayer then marks
	/// the selected one.
	/// </summary>
	public void ResetFuntion(){
		for (int i = 0; i < 4; i++){

			if (HelperScript.GetUnlockCharacter(i) == 1){
				ImgBuyCharacter[i+1].sprite = BuyCharacter[0];
				ImgBuyCharacter[i+1].SetNativeSize();
				PriceCharacter[i].SetActive(false);
			}else{
				ImgBuyCharacter[i+1].sprite = BuyCharacter[2];
				ImgBuyCharacter[i+1].SetNativeSize();
				if (i == 0) 
				{
					ImgBuyCharacter[1].sprite = BuyCharacter[3];
					ImgBuyCharacter[1].SetNativeSize();
				}
			}
		}
		if (GameManager.Instance.TypeCharacter != 1){
			ImgBuyCharacter[0].sprite = BuyCharacter[0];
			ImgBuyCharacter[0].SetNativeSize();
		}
	}

	// function button

	public void BuyCharater(int charater){
		// Handles a shop button for types 1 to 5. The skin is previewed first; then an owned skin
		// is selected and saved, the locked video skin starts a rewarded video, and a locked paid
		// skin opens the sale popup if the player's money passes the check. The argument is stored
		// in idCharacter for NoThank.
		GameManager.Instance.typeEventCallBack = 2;
		idCharacter = charater;
		BtnWatchPlayer(charater);
		switch (charater){
			case 1 : 
				GameManager.Instance.TypeCharacter = 1;
				HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);
				ResetFuntion();
				SelectPlayer(GameManager.Instance.TypeCharacter);
				ValuePotionManager.TrackEvent("Select Player", "Choice Player", "Choice Panda", 1);
				break;
			case 2 :
			int check = HelperScript.GetUnlockCharacter(0);
			// Locked: the button is disabled and isAdsLoaded cleared, so Update keeps it disabled
			// until another ad loads. Type 2 is saved as the selection before the video plays, and
			// CallBackWatchVideoBuy2Player performs the unlock.
			if (check == 0){
				BtnBuyCharacterDed.interactable = false;
				BtnBuyCharacterDed.transition = Selectable.Transition.ColorTint;
				GameManager.Instance.isAdsLoaded = false;
				GameManager.Instance.TypeCharacter = 2;
				HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);
				Singleton<RewardedAdsManager>.Instance.ShowRewardBasedVideo();
				GameManager.Instance.typeCallBackVideo = 4;
				com.miralio.sdkminigame.SDKManager.instance.LogScreenGoogleAnalytics("Click Btn Buy DedPan");
				ValuePotionManager.TrackEvent("Purchase Game", "Click Buy", "Buy DedPan", 1);
				ValuePotionManager.TrackEvent("Select Player", "Choice Player", "Choice Dedpan", 1);
			}else{
				GameManager.Instance.TypeCharacter = 2;
				HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);
				ResetFuntion();
				SelectPlayer(GameManager.Instance.TypeCharacter);
				ValuePotionManager.TrackEvent("Select Player", "Choice Player", "Choice Dedpan", 1);
			}
				break;
			case 3 :
				check = HelperScript.GetUnlockCharacter(1);
				if (check == 0){
					// The popup needs 90 percent of the price (the full price for type 5 below);
					// for example, a price of 1000 needs 900 money, and with less only the dialog
					// appears.
					if (GameManager.Instance.MoneyGame >= 0.9f * ConstanceTag.price_greenpan)
					{
						AppearOrDisObj.Instance.EnablePopUpSale();
						GameManager.Instance.typePanel = 5;
						ResetCombo1Skin(3);
					} else
					{
						//thong bao
						DialogController.Instance.ShowDialog("NOT ENOUGH MONEY");
					}
				}else{
					GameManager.Instance.TypeCharacter = 3;
					HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);
					ResetFuntion();
					SelectPlayer(GameManager.Instance.TypeCharacter);
					ValuePotionManager.TrackEvent("Select Player", "Choice Player", "Choice Greenpan", 1);
				}
				// These analytics calls run for both the owned and the locked outcome.
				com.miralio.sdkminigame.SDKManager.instance.LogScreenGoogleAnalytics("Click Btn Buy GreenPan");
				ValuePotionManager.TrackEvent("Purchase Game", "Click Buy", "Buy GreenPan", 1);
				break;
			case 4 :
				check = HelperScript.GetUnlockCharacter(2);
				if (check == 0){
					if (GameManager.Instance.MoneyGame >= 0.9f * ConstanceTag.price_superpan)
					{
						AppearOrDisObj.Instance.EnablePopUpSale();
						GameManager.Instance.typePanel = 5;
						ResetCombo1Skin(4);
					} else
					{
						//thong bao
						DialogController.Instance.ShowDialog("NOT ENOUGH MONEY");
					}
				}else{
					GameManager.Instance.TypeCharacter = 4;
					HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);
					ResetFuntion();
					SelectPlayer(GameManager.Instance.TypeCharacter);
					ValuePotionManager.TrackEvent("Select Player", "Choice Player", "Choice Superpan", 1);
				}
				com.miralio.sdkminigame.SDKManager.instance.LogScreenGoogleAnalytics("Click Btn Buy SuperPan");
				ValuePotionManager.TrackEvent("Purchase Game", "Click Buy", "Buy SuperPan", 1);
				break;
			case 5 :
				check = HelperScript.GetUnlockCharacter(3);
				if (check == 0){
					if (GameManager.Instance.MoneyGame >= ConstanceTag.price_batpan)
					{
						AppearOrDisObj.Instance.EnablePopUpSale();
						GameManager.Instance.typePanel = 5;
						ResetCombo1Skin(5);
					} else
					{
						//thong bao
						DialogController.Instance.ShowDialog("NOT ENOUGH MONEY");
					}
				}else{
					GameManager.Instance.TypeCharacter = 5;
					HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);
					ResetFuntion();
					SelectPlayer(GameManager.Instance.TypeCharacter);
					ValuePotionManager.TrackEvent("Select Player", "Choice Player", "Choice batpan", 1);
				}
				com.miralio.sdkminigame.SDKManager.instance.LogScreenGoogleAnalytics("Click Btn Buy BatPan");
				ValuePotionManager.TrackEvent("Purchase Game", "Click Buy", "Buy BadPan", 1);
				break;
		}
	}

	/// <summary>
	/// Unlocks slot 0 and sets checkUnlock to 1, which starts the Update countdown from the current
	/// restTime, then selects and saves type 2 and repaints the shop.
	/// </summary>
	public void CallBackWatchVideoBuy2Player(){
		HelperScript.SetUnlockCharacter(0,1);
		this.checkUnlock = 1;
		GameManager.Instance.TypeCharacter = 2;
		BtnBuyCharacterDed.interactable = true;
		BtnBuyCharacterDed.transition = Selectable.Transition.SpriteSwap;
		HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);
		ResetFuntion();
		SelectPlayer(GameManager.Instance.TypeCharacter);
		PriceCharacter[0].SetActive(false);
		DialogController.Instance.ShowDialog("Unlocked Successfully");
	}


	/// <summary>
	/// Charges for and unlocks type 3, 4 or 5, while types 1 and 2 do nothing. With isSale, about
	/// 90 percent of the price is deducted without a balance check; otherwise the full price is
	/// required and a rate popup may follow. The unlocked skin becomes the selection.
	/// </summary>
	public void SubMoney(int IdCharater,bool isSale){
		switch(IdCharater){
			case 1:
				break;
			case 2:
				break;
			case 3:
			if(isSale)
			{
				HelperScript.SetUnlockCharacter(1, 1);
				// Deducts the discounted price truncated to an int, plus 1.
				GameManager.Instance.MoneyGame -= (int)(this.sale * ConstanceTag.price_greenpan) + 1;
				HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
				GameManager.Instance.TypeCharacter = 3;
				HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);
				this.ResetFuntion();
				this.SelectPlayer(GameManager.Instance.TypeCharacter);
				this.PriceCharacter[1].SetActive(false);
				GameManager.Instance.total_spend_money += (int) (this.sale * ConstanceTag.price_greenpan);
				PlayerPrefs.SetInt("spend money", GameManager.Instance.total_spend_money);
				// Re-evaluates the combo offer now that this slot is owned.
				CheckDisableCombo();
				break;
			}
			if (GameManager.Instance.MoneyGame >= ConstanceTag.price_greenpan)
				{
					HelperScript.SetUnlockCharacter(1, 1);
					GameManager.Instance.MoneyGame -= ConstanceTag.price_greenpan;
					HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
					GameManager.Instance.TypeCharacter = 3;
					HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);
					ResetFuntion();
					SelectPlayer(GameManager.Instance.TypeCharacter);
					PriceCharacter[1].SetActive(false);
					GameManager.Instance.total_spend_money += ConstanceTag.price_greenpan;
					PlayerPrefs.SetInt("spend money", GameManager.Instance.total_spend_money);
					// Shows the rate popup a second later; only full-price purchases start it.
					StartCoroutine(WaitShowRate());
				} else
				{
					//thong bao
					DialogController.Instance.ShowDialog("NOT ENOUGH MONEY");
				}
				break;
			case 4:
			if(isSale)
			{
					HelperScript.SetUnlockCharacter(2, 1);
				GameManager.Instance.MoneyGame -= (int)(this.sale * ConstanceTag.price_superpan) + 1;
				HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
				GameManager.Instance.TypeCharacter = 4;
				HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);
				this.ResetFuntion();
				this.SelectPlayer(GameManager.Instance.TypeCharacter);
				this.PriceCharacter[2].SetActive(false);
				GameManager.Instance.total_spend_money += (int) (this.sale * ConstanceTag.price_superpan);
				PlayerPrefs.SetInt("spend money", GameManager.Instance.total_spend_money);
				CheckDisableCombo();
				break;
			}
			if (GameManager.Instance.MoneyGame >= ConstanceTag.price_superpan)
				{
					HelperScript.SetUnlockCharacter(2, 1);
					GameManager.Instance.MoneyGame -= ConstanceTag.price_superpan;
					HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
					GameManager.Instance.TypeCharacter = 4;
					HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);
					ResetFuntion();
					SelectPlayer(GameManager.Instance.TypeCharacter);
					PriceCharacter[2].SetActive(false);
					GameManager.Instance.total_spend_money += ConstanceTag.price_superpan;
					PlayerPrefs.SetInt("spend money", GameManager.Instance.total_spend_money);
					StartCoroutine(WaitShowRate());
				} else
				{
					//thong bao
					DialogController.Instance.ShowDialog("NOT ENOUGH MONEY");
				}
				break;
			case 5:
			if(isSale)
			{
					HelperScript.SetUnlockCharacter(3, 1);
				GameManager.Instance.MoneyGame -= (int)(this.sale * ConstanceTag.price_batpan) + 1;
				HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
				GameManager.Instance.TypeCharacter = 5;
				HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);
				this.ResetFuntion();
				this.SelectPlayer(GameManager.Instance.TypeCharacter);
				this.PriceCharacter[3].SetActive(false);
				GameManager.Instance.total_spend_money += (int) (this.sale * ConstanceTag.price_batpan);
				PlayerPrefs.SetInt("spend money", GameManager.Instance.total_spend_money);
			CheckDisableCombo();
				break;
			}
			if (GameManager.Instance.MoneyGame >= ConstanceTag.price_batpan)
				{
					HelperScript.SetUnlockCharacter(3, 1);
					GameManager.Instance.MoneyGame -= ConstanceTag.price_batpan;
					HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
					GameManager.Instance.TypeCharacter = 5;
					HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);
					ResetFuntion();
					SelectPlayer(GameManager.Instance.TypeCharacter);
					PriceCharacter[3].SetActive(false);
					GameManager.Instance.total_spend_money += ConstanceTag.price_batpan;
					PlayerPrefs.SetInt("spend money", GameManager.Instance.total_spend_money);
					StartCoroutine(WaitShowRate());
				} else
				{
					//thong bao
					DialogController.Instance.ShowDialog("NOT ENOUGH MONEY");
				}
				break;
		}

		// Runs on every path, including the ones that charge nothing.
		AppearOrDisObj.Instance.UpdateMoney();
	}

	/// <summary>
	/// The parameter is overwritten with the idCharacter saved by BuyCharater, so the popup must
	/// have been opened there. Declining closes it and tries a full-price purchase, which can still
	/// fail on money because the popup opens at 90 percent, then sets typePanel back to 2.
	/// </summary>
	public void NoThank(int character){
		AppearOrDisObj.Instance.DisablePopUpSale();
		character = this.idCharacter;
		SubMoney(character,false);
		GameManager.Instance.typePanel = 2;
	}

	/// <summary>
	/// Previews a skin without saving it: it applies the Spine skin and records the type in
	/// typeCharacterClick, which OnEnable and OnDisable compare with the saved type to undo a
	/// preview that was never applied.
	/// </summary>
	public void BtnWatchPlayer(int character)
	{
		switch (character)
		{
			case 1:
				Panda.GetComponent<Spine.Unity.SkeletonAnimation>().initialSkinName = "panda1";
				break;
			case 2:
				Panda.GetComponent<Spine.Unity.SkeletonAnimation>().initialSkinName = "panda3";
				break;
			case 3:
				Panda.GetComponent<Spine.Unity.SkeletonAnimation>().initialSkinName = "panda4";
				break;
			case 4:
				Panda.GetComponent<Spine.Unity.SkeletonAnimation>().initialSkinName = "panda2";
				break;
			case 5:
				Panda.GetComponent<Spine.Unity.SkeletonAnimation>().initialSkinName = "panda5";
				break;
		}
		Panda.GetComponent<Spine.Unity.SkeletonAnimation>().Initialize(true);
		GameManager.Instance.typeCharacterClick = character;
		
	}

	/// <summary>
	/// Waits one second, then opens the rate popup only if remind_rated is 0.
	/// </summary>
	IEnumerator WaitShowRate(){
		yield return new WaitForSeconds (1.0f);
		if (GameManager.Instance.remind_rated == 0) {
			popupRate.SetActive (true);
		}
	}

	DateTime preTime;
	/// <summary>
	/// Discount factor used by the isSale purchase paths.
	/// </summary>
	float sale = 0.9f;
	float restTime = 3 * 3600;
	/// <summary>
	/// On pause, a running timer is saved with a tick stamp and the pause time is noted; on resume,
	/// the seconds spent paused are subtracted so the countdown follows wall-clock time.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			if (checkUnlock == 1) {
				PlayerPrefs.SetFloat("restTime",restTime);
				CheckTime();
			}
			preTime = System.DateTime.Now;
		} 
		else { 
			double timeCheck = (System.DateTime.Now - preTime).TotalSeconds;
			this.restTime -= (float)timeCheck;
		}
	}
}
