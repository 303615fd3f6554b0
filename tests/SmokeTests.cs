using UnityEngine;
using Xunit;

public class SmokeTests
{
	[Fact]
	public void SaveDataRoundTrips()
	{
		SaveData data = new SaveData { moneyGame = 42 };
		Assert.Equal(42, SaveData.FromBytes(SaveData.ToBytes(data)).moneyGame);
	}
}
