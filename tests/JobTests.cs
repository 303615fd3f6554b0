using System.Collections.Generic;
using System.IO;
using System.Reflection;
using ALLATRO.Services.Ad;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;

// One test a job, numbered as BRIEF.md lists them.
public class JobTests : GameTest
{
	[Fact]
	public void Job01_FirstLaunchDefaultsAndProgressSurviveARestart()
	{
		new GameObject("Init").AddComponent<InitScript>();
		Assert.Equal(500, PlayerPrefs.GetInt(ConstanceTag.txt_tang_toc));
		Assert.Equal(1000, PlayerPrefs.GetInt(ConstanceTag.txt_x2_tien));
		Assert.Equal(1000, GameManager.Instance.price_x2_tien);
		Assert.Equal(10f, PlayerPrefs.GetFloat(ConstanceTag.time_dong_bang));
		Assert.Equal(10000, GameManager.Instance.TotalMetPass);
		Assert.Equal(5000, PlayerPrefs.GetInt(ConstanceTag.str_ReciveCoin_Pass));

		HelperScript.setMoneyGame(250);
		HelperScript.SetHighScore(1234);
		HelperScript.SetUnlockCharacter(2, 1);
		PlayerPrefs.SetInt(ConstanceTag.txt_tang_toc, 700);
		Assert.DoesNotContain("totalMoneyGame", File.ReadAllText(prefs));

		Restart();
		new GameObject("Init").AddComponent<InitScript>();
		Assert.Equal(250, GameManager.Instance.MoneyGame);
		Assert.Equal(1234, GameManager.Instance.ScoreGame);
		Assert.Equal(1, HelperScript.GetUnlockCharacter(2));
		Assert.Equal(700, GameManager.Instance.price_tang_toc);

		SaveData data = new SaveData();
		int n = 1;
		foreach (FieldInfo f in typeof(SaveData).GetFields())
			f.SetValue(data, f.FieldType == typeof(int) ? n++ : (object)(n++ + 0.5f));
		SaveData back = SaveData.FromBytes(SaveData.ToBytes(data));
		foreach (FieldInfo f in typeof(SaveData).GetFields())
			Assert.Equal(f.GetValue(data), f.GetValue(back));
	}

	[Fact]
	public void Job17_GameCenterReportsEachAchievementUnderItsOwnId()
	{
		GameCenterManager center = new GameObject("GameCenter").AddComponent<GameCenterManager>();
		Engine.Step();
		foreach (GameCenterManager.NormalAchievement a in System.Enum.GetValues(typeof(GameCenterManager.NormalAchievement)))
			center.UnlockAchievement(a, 100);
		center.PostScoreToLeaderboard(321);
		center.ShowLeaderboadUI();
		List<string> expected = new List<string>();
		foreach (FieldInfo f in typeof(GameCenterId).GetFields())
			if (f.Name.StartsWith("achievement_")) expected.Add("game service: achievement " + f.GetValue(null) + " at 100%");
		Assert.Equal(expected.Count, System.Enum.GetValues(typeof(GameCenterManager.NormalAchievement)).Length);
		Assert.Equal(new HashSet<string>(expected), new HashSet<string>(Engine.Records.GetRange(0, expected.Count)));
		Assert.Equal(new[] { "game service: score 321 to highsocre", "game service: leaderboard highsocre shown" }, Engine.Records.GetRange(expected.Count, 2));
	}

	[Fact]
	public void Job19_AdRequestAndResponseUseNumericKeys()
	{
		Screen.orientation = ScreenOrientation.Portrait;
		Assert.Equal("{\"1\":0,\"2\":1,\"3\":2,\"4\":5}", JsonConvert.SerializeObject(new RequestAd(5, 2)));

		ResponseAd ad = JsonConvert.DeserializeObject<ResponseAd>("{'1':'img','2':'store','3':4,'4':'log','5':'title','6':'text'}");
		Assert.Equal(("img", "store", 4, "log", "title", "text"), (ad.UrlImg, ad.UrlStore, ad.Priority, ad.AdLogId, ad.Title, ad.Description));

		string log = JsonConvert.SerializeObject(new RequestViewAdLog(30, new Dictionary<string, int> { { "a", 2 } }));
		Assert.Equal("{\"1\":30,\"2\":{\"a\":2}}", log);
	}

	[Fact]
	public void Job20_MultiKeyDictionary()
	{
		MultiKeyDictionary<string, int, string> table = new MultiKeyDictionary<string, int, string>();
		Assert.False(table.ContainsKey("a", 1));
		Assert.Empty(table);
		table["a"][1] = "x";
		Assert.True(table.ContainsKey("a", 1));
		Assert.False(table.ContainsKey("a", 2));
		Assert.Equal("x", table["a"][1]);
		Assert.Empty(table["b"]);
		Assert.Equal(2, table.Count);
	}
}
