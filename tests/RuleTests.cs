extern alias PM;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using ALLATRO.Services.Ad;
using UnityEngine;
using Xunit;
using RectProfileData = PM::ProfileManager.RectProfileData;
using Vector2ProfileData = PM::ProfileManager.Vector2ProfileData;
using IntProfileData = PM::IntProfileData;
using DataEncryption = PM::DataEncryption;

// The rules and error paths the jobs rest on.
public class RuleTests : GameTest
{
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
		events.RemoveListener<EventCoinShop>(OnCoinShop);
		events.RemoveListener<EventSubCoin>(e => { });
		events.TriggerEvent(new EventCoinShop());
		events.TriggerEvent(new EventSubCoin());
		Assert.Equal((0, 1, 1, 0), (coinShop, other, subCoin, any));
	}

	[Fact]
	public void PoolManagerHandsBackTheStoredObjectOfTheRightType()
	{
		GameObject[] prefabs = new GameObject[Enum.GetValues(typeof(PoolManager.TypeObjectPool)).Length];
		for (int i = 0; i < prefabs.Length; i++) { prefabs[i] = new GameObject("prefab" + i); prefabs[i].SetActive(false); }
		PoolManager pool = new GameObject("Pool").AddComponent<PoolManager>();
		pool.prefabs = prefabs;

		GameObject coin = null, knife = null, again = null;
		pool.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_2);
		Assert.Equal("prefab3(Clone)", coin.name);
		pool.PoolCoin2.Store(coin);
		pool.GetPool(ref knife, PoolManager.TypeObjectPool.KNIFE_3);
		Assert.Equal("prefab" + (int)PoolManager.TypeObjectPool.KNIFE_3 + "(Clone)", knife.name);
		pool.GetPool(ref again, PoolManager.TypeObjectPool.COIN_2);
		Assert.Same(coin, again);
		Assert.Equal(0, pool.PoolCoin2.Count);
	}

	[Fact]
	public void ObjectPoolingInitialisesNewObjectsOnceAndResetsReusedOnes()
	{
		int inits = 0;
		ObjectPooling<List<int>> pool = new ObjectPooling<List<int>>(2, l => l.Clear(), l => { inits++; l.Add(-1); });
		List<int> first = pool.New();
		first.Add(5);
		pool.Store(first);
		List<int> reused = pool.New();
		Assert.Same(first, reused);
		Assert.Empty(reused);
		Assert.Equal(1, inits);
		Assert.Equal(new[] { -1 }, pool.New());
		Assert.Equal(2, inits);
	}

	static void Store(string tag, string text) { PlayerPrefs.SetString(DataEncryption.Encrypt(tag), text); }

	[Fact]
	public void ProfileValuesFallBackToTheirDefaultOnBadStoredText()
	{
		Store("i1", "not base64");
		Store("i2", "42");
		Store("i3", DataEncryption.Encrypt("4x2"));
		Store("r", DataEncryption.Encrypt("1,2,3"));
		Store("v", DataEncryption.Encrypt("5"));
		Assert.Equal(7, (int)new IntProfileData("i1", 7));
		Assert.Equal(7, (int)new IntProfileData("i2", 7));
		Assert.Equal(7, (int)new IntProfileData("i3", 7));
		Assert.Equal(new Rect(9, 9, 9, 9), new RectProfileData("r", new Rect(9, 9, 9, 9)).Data);
		Assert.Equal(new Vector2(9, 9), new Vector2ProfileData("v", new Vector2(9, 9)).Data);
	}

	[Fact]
	public void RectAndVector2ProfileValuesAreReadBackAfterARestart()
	{
		new RectProfileData("r", default).setValue(new Rect(1.5f, -2, 300, 40));
		new Vector2ProfileData("v", default).setValue(new Vector2(3, -4.25f));
		PlayerPrefs.FilePath = prefs;
		Assert.Equal(new Rect(1.5f, -2, 300, 40), new RectProfileData("r", default).Data);
		Assert.Equal(new Vector2(3, -4.25f), new Vector2ProfileData("v", default).Data);
	}

	[Serializable] class Intruder { public int moneyGame = 9; }

	[Fact]
	public void SaveDataRefusesBytesOfAnotherType()
	{
		MemoryStream ms = new MemoryStream();
#pragma warning disable SYSLIB0011
		new BinaryFormatter().Serialize(ms, new Intruder());
#pragma warning restore SYSLIB0011
		Assert.Throws<SerializationException>(() => SaveData.FromBytes(ms.ToArray()));
	}

	[Theory]
	[InlineData(ScreenOrientation.LandscapeRight, 0, 1, 1)]
	[InlineData(ScreenOrientation.PortraitUpsideDown, -3, 0, 1)]
	[InlineData(ScreenOrientation.AutoRotation, 1, 0, 1)]
	public void RequestAdClampsTheLimitAndReadsTheOrientation(ScreenOrientation screen, int limit, int orientation, int sent)
	{
		Screen.orientation = screen;
		RequestAd request = new RequestAd(limit, 3);
		Assert.Equal((orientation, 1, 3, sent), (request.Orientation, request.OS, request.ShowType, request.Limit));
	}

	[Fact]
	public void InitScriptLeavesTheUnsetPriceOfALevelledPowerUpAlone()
	{
		string[] prices = { ConstanceTag.txt_tang_toc, ConstanceTag.txt_x2_score, ConstanceTag.txt_x2_tien, ConstanceTag.txt_shield,
			ConstanceTag.txt_dong_bang, ConstanceTag.txt_hoa_khong_lo, ConstanceTag.txt_fire, ConstanceTag.txt_nam_cham };
		for (int i = 0; i < prices.Length; i++)
		{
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
}
