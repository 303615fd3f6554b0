/*
 * Steers a pooled fire projectile toward a target each physics step, turning a fixed amount and
 * driving its Rigidbody2D along its facing. With no target it aims two units past the right bound
 * at its own height and searches nearby Impediment colliders. A collider it finds, or one assigned
 * from outside, becomes the target. It returns itself to the fire pool once its x leaves the span
 * between the left and right bounds.
 */
using UnityEngine;

public class DemoFollow : MonoBehaviour
{
	[HideInInspector]
	public Collider2D targetsCollider;
	[HideInInspector]
	public Transform target;
	public GameObject targetFace;
	public float angleToPoint;
	public float power;

	Rigidbody2D rigi;
	float distanceMath;
	float TURN_RATE = 10f;

	/// <summary>
	/// Scratch vectors reused for positions, rotation steps and velocity; every use overwrites all
	/// the fields it reads.
	/// </summary>
	Vector3 tmp = Vector3.one;
	Vector2 tmp_v2 = Vector2.one;

	void Awake ()
	{
		rigi = GetComponent<Rigidbody2D>();
	}

	void OnEnable ()
	{
		// Cleared on each enable so a reused projectile forgets its last target; any caller
		// assigning a target must do it after activation.
		targetsCollider = null;
		if(TransformController.pointRtransform != null)
		{
			tmp.x = TransformController.pointRtransform.position.x + 2f;
			tmp.y = transform.position.y;
			tmp.z = 0f;
			targetFace.transform.position = tmp;
		}
	}
	void FixedUpdate ()
	{

		if (targetsCollider == null)
		{
			// Without a target the aim point stays two units right of the right bound, so the
			// projectile heads right until it leaves the bounds or finds an Impediment.
			tmp.x = TransformController.pointRtransform.position.x + 2f;
			tmp.y = transform.position.y;
			tmp.z = 0f;
			targetFace.transform.position = tmp;
			target = targetFace.transform;
			Follow (target);//điểm đích
			FindTarget();
		}
		else
		{
			target = targetsCollider.transform;
			Follow (target);
		}

		// Leaving either bound recycles the projectile, whether or not it still has a target.
		if(transform.position.x > TransformController.pointRtransform.position.x || transform.position.x < TransformController.pointLtransform.position.x)
		{
			PoolManager.Instance.PoolFire.Store(gameObject);
			gameObject.SetActive(false);
		}
	}

	void Follow (Transform target)
	{
		// Atan2 gives radians in -π..π while eulerAngles.z is 0..360 degrees, so the difference is
		// wrapped below: heading 350° (6.109) toward 10° (0.175) gives -5.934, plus 2π is 0.349,
		// so it turns +10° instead of the long way round.
		angleToPoint = Mathf.Atan2(target.position.y - transform.position.y, target.position.x - transform.position.x); //điểm đích trừ điểm đầu atan2
		if (transform.eulerAngles.z * Mathf.Deg2Rad != angleToPoint)
		{
			float angleDif = angleToPoint - transform.eulerAngles.z * Mathf.Deg2Rad;

			if (angleDif > Mathf.PI)
			{
				angleDif -= Mathf.PI * 2f;
			}
			if (angleDif < -Mathf.PI)
			{
				angleDif += Mathf.PI * 2f;
			}
			tmp.x = 0f;
			tmp.y = 0f;
			tmp.z = TURN_RATE;
			if (angleDif > 0)
			{
				transform.eulerAngles += tmp; //xoay trục z
			}
			else
			{
				transform.eulerAngles -= tmp;
			}
			// Inside one step (10° ≈ 0.1745 rad) the heading snaps to the exact angle rather than
			// overshooting back and forth.
			if (Mathf.Abs(angleDif) < 0.0174532924f * TURN_RATE)
			{
				tmp.x = 0f;
				tmp.y = 0f;
				tmp.z = angleToPoint * Mathf.Rad2Deg;
				transform.eulerAngles = tmp;//xoay trục z
			}
			// A target deactivated elsewhere is dropped, so the next step goes back to the aim
			// point and a fresh search; this runs only while the heading differs from the target
			// angle.
			if (!target.gameObject.activeInHierarchy)
			{
				targetsCollider = null;
				target = null;
			}
		}

		// Velocity is replaced, not added to, so speed always equals power along the current
		// facing.
		tmp_v2.x = Mathf.Cos(transform.eulerAngles.z * Mathf.Deg2Rad) * power;
		tmp_v2.y = Mathf.Sin(transform.eulerAngles.z * Mathf.Deg2Rad) * power;
		rigi.velocity = tmp_v2;
	}

	void FindTarget ()
	{
		Vector3 position = transform.position;
		// Only colliders on the Impediment layer within radius 5 count; a null result keeps the
		// projectile on the aim point.
		targetsCollider = Physics2D.OverlapCircle(position, 5f, (1 << LayerMask.NameToLayer("Impediment")));
		if (targetsCollider != null)
		{
			target = targetsCollider.transform;
		}
	}
}
