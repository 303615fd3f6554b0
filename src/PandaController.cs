using UnityEngine;

/// <summary>
/// The runner: it runs right at GameManager.gameSpeed until the stage is Die.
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
	}

	void FixedUpdate ()
	{
		velocity = rigi.velocity;
		velocity.x = stage == StagePanda.Die ? 0f : GameManager.Instance.gameSpeed;
		rigi.velocity = velocity;
	}
}
