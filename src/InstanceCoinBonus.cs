/*
 * Spawns bonus coin groups at the point held by TransformController.pointRtransform while
 * PetController.stagePet is Fly, one for every 3 seconds of Fly time. Update keeps the timer and
 * picks one of three bonus pool types; InstanceCoin takes that object from PoolManager, places it
 * and activates it.
 */
using UnityEngine;

public class InstanceCoinBonus : MonoBehaviour {


	int rd;

	GameObject	go;

	Vector3 tmp;

	/// <summary>
	/// Starts at 2, so the first spawn comes after about 1 second of Fly. The timer is not reset
	/// when Fly ends, so leftover time carries into the next Fly stage.
	/// </summary>
	float time=2;
	
	// Update is called once per frame
	void Update () {

		if (PetController.stagePet == PetController.StagePet.Fly) {

			time += Time.deltaTime;

			if (time >= 3) {
				// The integer range excludes 4, so this yields 1, 2 or 3, matching the three cases
				// below.
				rd = Random.Range (1, 4);
				InstanceCoin (rd);
				time = 0;
			}
		}
	
	}

	void InstanceCoin(int type){

		switch (type) {


		case 1:

			PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.COIN_BONUS_1);
			tmp = TransformController.pointRtransform.position;
			// z is forced to 0 regardless of the point's z.
			tmp.z = 0;
			go.transform.position = tmp;
			go.SetActive (true);

			break;
		case 2:
			PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.COIN_BONUS_2);
			tmp = TransformController.pointRtransform.position;
			tmp.z = 0;
			go.transform.position = tmp;
			go.SetActive (true);
			break;
		case 3:

			PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.COIN_BONUS_3);
			tmp = TransformController.pointRtransform.position;
			tmp.z = 0;
			go.transform.position = tmp;
			go.SetActive (true);
			break;



		}






	}
}
