using UnityEngine;

/// <summary>
/// The runner: it runs right at GameManager.gameSpeed while play is on (typePanel_InGame 1) and the
/// stage is not Die, counts the coins it touches, and shows the balance an EventSubCoin carries.
/// </summary>
public class PandaController : MonoBehaviour
{
	public enum StagePanda
	{
		Start,
		New,
		Fly,
		Die,
		Freeze,
		Fast,
		BatFly,
		Scale
	}

	public static StagePanda stage;
	public static ObjectPooling<EventSubCoin> SubCoinPool = new ObjectPooling<EventSubCoin>();

	Rigidbody2D rigi;
	Vector2 velocity;

	void Awake ()
	{
		// The static outlives a scene reload, so each run starts over here.
		stage = StagePanda.Start;
		rigi = GetComponent<Rigidbody2D> ();
		EventManager.Instance.AddListener<EventSubCoin> (OnSubCoin);
	}

	void OnDestroy ()
	{
		EventManager.Instance.RemoveListener<EventSubCoin> (OnSubCoin);
	}

	void FixedUpdate ()
	{
		velocity = rigi.velocity;
		velocity.x = stage == StagePanda.Die || GameManager.Instance.typePanel_InGame != 1 ? 0f : GameManager.Instance.gameSpeed;
		rigi.velocity = velocity;
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Coin")
		{
			GameManager.Instance.MoneyGame += 1;
			HelperScript.setMoneyGame (GameManager.Instance.MoneyGame);
			GameManager.Instance.TotalCoin += 1;
			PlayerPrefs.SetInt (ConstanceTag.str_totalCoin, GameManager.Instance.TotalCoin);
			AppearOrDisObj.Instance.UpdateMoney ();
		}
	}

	// The senders take the event from SubCoinPool; it goes back there once shown.
	void OnSubCoin (EventSubCoin data)
	{
		AppearOrDisObj.Instance.txtMoney.text = data.coins.ToString ();
		SubCoinPool.Store (data);
	}
}
