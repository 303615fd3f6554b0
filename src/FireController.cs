/*
 * Keeps a fire launcher on the player and, while enabled, spawns pooled fire projectiles from
 * three points 1.2 seconds apart, then repeats. Any touch on an Obstacle, Enemy or Darts collider
 * launches one extra projectile from the middle point, aimed at that collider.
 */
using UnityEngine;
using System.Collections;

public class FireController : MonoBehaviour
{
	public GameObject[] PointInstaceFire;
	WaitForSeconds timeWait;
	GameObject go;
	bool isInstance = true;

	void Awake ()
	{
		timeWait = new WaitForSeconds (1.2f);
	}

	void OnEnable ()
	{
		// Re-armed on enable because deactivation stops the coroutine before it can set the flag
		// back.
		isInstance = true;
	}

	void FixedUpdate()
	{
		transform.position = TransformController.playerTransform.position;
		if (isInstance)
		{
			isInstance = false;
			StartCoroutine (InstaceFire());
		}
	}

	IEnumerator InstaceFire ()
	{
		// Needs at least three spawn points; one cycle lasts three waits, about 3.6 seconds,
		// before the next starts.
		for (int i = 0; i < 3; i ++)
		{
			// GetPool fills the shared go field by reference; each spawn overwrites it.
			PoolManager.Instance.GetPool(ref go , PoolManager.TypeObjectPool.FIRE);
			go.transform.position = PointInstaceFire[i].transform.position;
			go.SetActive(true);
			yield return timeWait;
		}
		isInstance = true;
	}
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.CompareTag ("Obstacle"))
		{
			PoolManager.Instance.GetPool(ref go , PoolManager.TypeObjectPool.FIRE);
			go.transform.position = PointInstaceFire[1].transform.position;
			go.SetActive(true);
			// Set after SetActive because DemoFollow clears its target in OnEnable.
			go.GetComponent<DemoFollow>().targetsCollider = other;
		}
		if (other.CompareTag ("Enemy"))
		{
			PoolManager.Instance.GetPool(ref go , PoolManager.TypeObjectPool.FIRE);
			go.transform.position = PointInstaceFire[1].transform.position;
			go.SetActive(true);
			go.GetComponent<DemoFollow>().targetsCollider = other;
		}
		if (other.CompareTag ("Darts"))
		{
			PoolManager.Instance.GetPool(ref go , PoolManager.TypeObjectPool.FIRE);
			go.transform.position = PointInstaceFire[1].transform.position;
			go.SetActive(true);
			go.GetComponent<DemoFollow>().targetsCollider = other;
		}
	}
}
