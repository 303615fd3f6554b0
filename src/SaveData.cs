/// <summary>
/// Stores character choice, scores, coins, power-up durations and prices, date parts, social
/// counters and unlock flags as public fields. It converts the whole object to and from a byte
/// array with BinaryFormatter. ToBytes serializes into a memory stream. FromBytes copies the bytes
/// into a stream, rewinds it and deserializes through a nested binder that accepts only the
/// SaveData type name, so any other type named in the data raises a SerializationException.
/// </summary>
[System.Serializable]
public class SaveData
{
	public int typeCharacter;
	public int highScore;
	public int moneyGame;

	public float timeMagnet;
	public float timeFire;
	public float timeFast;
	public float timeShield;
	public float timeIce;
	public float timeGiant;
	public float timeDoubleMoney;
	public float timeDoubleScore;

	public int priceMagnet;
	public int priceIce;
	public int priceFast;
	public int priceShield;
	public int priceFire;
	public int priceGiant;
	public int priceDoubleMoney;
	public int priceDoubleScore;

	public int date;
	public int month;
	public int year;
	
	public int shareFB;
	public int inviteFB;
	public int watchAds;
	public int shareTwitter;
	public int totalMet;
	public int totalCoin;

	public int totalCoinPass;
	public int totalMetPass;
	public int receiveCoinMetPass;
	public int receiveCoinPassCoin;
	public int likeFanpage;

	public int unlockDedpan;
	public int unlockGreenpan;
	public int unlockSuperpan;
	public int unlockBatpan;

	public int unlockDoubleMoney;
	public int unlockDoubleScore;
	public int unlockFast;
	public int unlockShield;
	public int unlockIce;
	public int unlockGiant;
	public int unlockFire;
	public int unlockMagnet;

	public static byte[] ToBytes(SaveData data) {
		System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new 
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
		using (System.IO.MemoryStream ms = new System.IO.MemoryStream()) {
			bf.Serialize(ms, data);
			return ms.ToArray();
		}
	}

	public static SaveData FromBytes(byte[] data) {
		using (System.IO.MemoryStream ms = new System.IO.MemoryStream()) {
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new 
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			// Without this binder, the formatter would resolve whatever type names the bytes
			// contain.
			bf.Binder = new SaveDataBinder();
			ms.Write(data, 0, data.Length);
			// Writing leaves the position at the end, so rewinding lets Deserialize read from the
			// first byte.
			ms.Seek(0, System.IO.SeekOrigin.Begin);
			SaveData obj = (SaveData)bf.Deserialize(ms);
			return obj;
		}
	}

	sealed class SaveDataBinder : System.Runtime.Serialization.SerializationBinder {
		public override System.Type BindToType(string assemblyName, string typeName) {
			// Only the full type name is compared; the assembly name is ignored.
			if (typeName == typeof(SaveData).FullName)
				return typeof(SaveData);
			throw new System.Runtime.Serialization.SerializationException("Unexpected type: " + typeName);
		}
	}
}
