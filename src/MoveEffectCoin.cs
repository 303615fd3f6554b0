/*
 * Pulls a pooled effect toward TransformController.pointDtransform for half a second, then returns
 * it to PoolEffEatCoin and deactivates it. OnEnable records the start time, the starting distance
 * and a random speed, which Update combines into the share of the gap to close each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveEffectCoin : MonoBehaviour
{

	float startTime, journeyLength, degreesPerSecond;
	Vector3 tmp = Vector3.one;
	public float speed = 1.0f;

	void OnEnable ()
	{
		
		startTime = Time.time;

		// If pointD is null, journeyLength keeps its previous value, which is 0 on first use.
		if(TransformController.pointDtransform!=null)
			journeyLength = Vector3.Distance (transform.position, TransformController.pointDtransform.position);
		speed = Random.Range (0.5f, 1.5f);
		StartCoroutine (DisableObj ());

	}

	// Update is called once per frame
	void Update ()
	{
		tmp.x = TransformController.pointDtransform.position.x;
		tmp.y = TransformController.pointDtransform.position.y;
		tmp.z = 0;
		// Lerps from the current position, not the start, so each frame closes a growing share of
		// what remains; for example, speed 1 and journeyLength 5 give a fraction of 0.1 after 0.5
		// seconds.
		float distCovered =(Time.time - startTime) * speed;
		float fracJourney = distCovered / journeyLength;
		transform.position = Vector3.Lerp (transform.position, tmp, fracJourney);

	}

	IEnumerator DisableObj ()
	{
		yield return new WaitForSeconds (0.5f);
		
		// Handed back to the pool before it is deactivated.
		PoolManager.Instance.PoolEffEatCoin.Store (gameObject);
		gameObject.SetActive (false);


	}

}
