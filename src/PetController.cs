/*
 * Drives a pet with a state machine stepped in FixedUpdate. In Start it runs right faster than the
 * game until it passes the right marker, then jumps below the player. Up rises under negative
 * gravity to y 1.2, Down falls to y -2, and Fly follows the pointer's height within limits. End
 * rises and deactivates the object. OnEnable either enters Up directly when isPetAppear is set, or
 * places a small background pet at the left marker. The two control buttons are hidden during Up
 * and restored in OnDisable.
 */
using UnityEngine;

public class PetController : MonoBehaviour
{
		/// <summary>
		/// Static, so the state is shared by every instance and visible to other scripts; Awake and
		/// OnDisable reset it to Start.
		/// </summary>
		public static StagePet stagePet;

		Rigidbody2D rigi;
		public float speed;
		public MeshRenderer skeleton;
		Renderer render;
		Vector3 DefaultPos;
		public BoxCollider2D box;
		public float offsetX;
		/// <summary>
		/// tmp is reused as a scratch value for both position and scale, so after a scale
		/// assignment it still holds the scale numbers.
		/// </summary>
		Vector3 tmp = Vector3.one;
		Vector2 tmpVelocity = Vector2.one;
		float time;
		/// <summary>
		/// Interval for the fly sound; with 0.7 it plays about every 0.7 seconds of scaled time.
		/// </summary>
		public float maxTime = 0.7f;

		public GameObject BtnController_1, BtnController_2;

		public enum StagePet
		{

				Start,
				Up,
				Down,
				Fly,
				End,
				Wait
		}




		void Awake ()
		{
				stagePet = StagePet.Start;
				rigi = GetComponent<Rigidbody2D> ();
				DefaultPos = transform.position;
		}


		void Start ()
		{
				this.gameObject.SetActive (false);
		}

		void OnEnable ()
		{
				// When isPetAppear is set, the pet skips the Start run. It appears below the
				// player at y -5 at scale 0.006; otherwise it sits in the background at scale
				// 0.002 with its collider off.
				if (GameManager.Instance.isPetAppear) {
						tmp.x = TransformController.playerTransform.position.x;
						tmp.y = -5;
						transform.position = tmp;
						rigi.velocity = Vector2.zero;
			
						tmp = Vector3.one * 0.006f;
						// A negative x scale mirrors the pet horizontally.
						tmp.x *= -1;
						transform.localScale = tmp;
						skeleton.sortingLayerName = "Player";
			
						stagePet = StagePet.Up;
				} else {
						if (TransformController.pointLtransform != null) {
								// If pointLtransform is null, x keeps whatever tmp held before.
								tmp.x = TransformController.pointLtransform.position.x;
						}
						tmp.y = DefaultPos.y;
						transform.position = tmp;
						tmp = Vector3.one * 0.002f;
						tmp.x *= -1;
						transform.localScale = tmp;
						skeleton.sortingLayerName = "Default";
						skeleton.sortingOrder = 1;
						box.enabled = false;
				}

				time = 0;

		}

		void OnDisable ()
		{
				stagePet = StagePet.Start;
				if (!BtnController_1.activeInHierarchy) {
						BtnController_1.SetActive (true);
				}
				if (!BtnController_2.activeInHierarchy) {
						BtnController_2.SetActive (true);
				}
		}

		void Update ()
		{
				time += Time.deltaTime;

				if (time > maxTime) {
						AudioController.PlayEfxClip ("SoundFly");
						time = 0;
				}
				// After the panda dies, the pet is removed once it passes the right marker.
				if (PandaController.stage == PandaController.StagePanda.Die) {

						if (transform.position.x >= TransformController.pointRtransform.position.x) {
								this.gameObject.SetActive (false);
						}
				}
		}

		void FixedUpdate ()
		{
				switch (stagePet) {
				case StagePet.Start:
						// Start sets isPetAppear unless the panda is frozen, and runs at
						// gameSpeed/0.7; for example, a gameSpeed of 7 gives 10 units per second,
						// so it overtakes the scene.
						if (PandaController.stage != PandaController.StagePanda.Freeze) {
								GameManager.Instance.isPetAppear = true;
						}
						
						rigi.velocity = Vector2.right * (GameManager.Instance.gameSpeed / 0.7f);

						// Five units past the right marker, it teleports below the player with the
						// same setup as the first branch of OnEnable.
						if (transform.position.x > TransformController.pointRtransform.position.x + 5) {
								tmp.x = TransformController.playerTransform.position.x;
								tmp.y = -5;
								transform.position = tmp;
								rigi.velocity = Vector2.zero;

								tmp = Vector3.one * 0.006f;
								tmp.x *= -1;
								transform.localScale = tmp;
								skeleton.sortingLayerName = "Player";
								stagePet = StagePet.Up;
						}
						break;
				case StagePet.Up:
						if (BtnController_1.activeInHierarchy) {
								BtnController_1.SetActive (false);
						}
						if (BtnController_2.activeInHierarchy) {
								BtnController_2.SetActive (false);
						}
						box.enabled=true;
						tmpVelocity.x=GameManager.Instance.gameSpeed;
						tmpVelocity.y=rigi.velocity.y;
						rigi.velocity=tmpVelocity;
						// A negative gravityScale pushes the body upward, while x velocity keeps
						// pace with gameSpeed.
						rigi.gravityScale = -0.3f;
						// At y 1.2 it stops and switches to Down, where a gravity of 0.3 pulls it
						// to y -2 before Fly begins.
						if (transform.position.y >= 1.2f) {
								rigi.velocity = Vector2.zero;
								stagePet = StagePet.Down;

						}
						break;
				case StagePet.Down:
						rigi.gravityScale = 0.3f;
						if (transform.position.y <= -2) {
								stagePet = StagePet.Fly;
								rigi.velocity = Vector2.zero;
						}
						break;
				case StagePet.Fly:
						rigi.gravityScale = 0.0f;
						rigi.velocity = Vector2.zero;
						ControlPet ();
						break;
				case StagePet.Wait:
						// Rises at gravity -0.2 and holds at y 1.2; a freeze of the panda moves it
						// to End.
						rigi.gravityScale = -0.2f;
						if (transform.position.y >= 1.2f) {
								rigi.gravityScale = 0f;
								rigi.velocity = Vector2.zero;
						}
						if (PandaController.stage == PandaController.StagePanda.Freeze) {
								stagePet = StagePet.End;
						}
						break;
				case StagePet.End:
						// End clears isPetAppear and rises fast; above y 4 it deactivates, and
						// OnDisable brings the buttons back.
						GameManager.Instance.isPetAppear = false;
						rigi.gravityScale = -1f;
						if (transform.position.y > 4) {
								this.gameObject.SetActive (false);
						}
						break;


				}

		}

		void ControlPet ()
		{
				Vector3 point = Vector3.zero;
				// Only the y of the pointer's world position is used; x stays at the pet's own
				// position.
				point = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				tmp.x = transform.position.x;
				tmp.y = point.y;
				// A factor of 0.5 covers half the remaining distance each physics step; for
				// example, from -2 toward a target of 1 it moves to -0.5.
				transform.position = Vector3.Lerp (transform.position, tmp, 0.5f);

				// Keeps the height within the range -2.8 to 1.5.
				if (transform.position.y > 1.5f) {
						tmp.x = transform.position.x;
						tmp.y = 1.5f;
						transform.position = tmp;
				}
				if (transform.position.y < -2.8f) {
						tmp.x = transform.position.x;
						tmp.y = -2.8f;
						transform.position = tmp;
				}

		}

}
