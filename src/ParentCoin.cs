/*
 * Keeps a pooled coin group active while it is in play and hands it back to its pool when it is no
 * longer needed. OnEnable reactivates every child. Update returns the group when
 * PandaController.stage is Fly or when the group has fallen more than 1 unit left of
 * TransformController.pointLtransform. StorePool picks the PoolManager pool from the type field
 * before the object is deactivated.
 */
using UnityEngine;

public class ParentCoin : MonoBehaviour
{
	/// <summary>
	/// Selects the pool that StorePool returns this object to; values 0 to 14 are the regular
	/// groups and 15 to 17 the bonus groups.
	/// </summary>
	public enum TypeObjectPool
	{
		COIN_1 = 0,
		COIN_2 = 1,
		COIN_3 = 2,
		COIN_4 = 3,
		COIN_5 = 4,
		COIN_6 = 5,
		COIN_7 = 6,
		COIN_8 = 7,
		COIN_9 = 8,
		COIN_10 = 9,
		COIN_11 = 10,
		COIN_12 = 11,
		COIN_13 = 12,
		COIN_14 = 13,
		COIN_15 = 14,
		COIN_BONUS_1=15,
		COIN_BONUS_2=16,
		COIN_BONUS_3=17,

	}



	Transform[] Children;

	/// <summary>
	/// Must match the pool the object came from, since StorePool uses only this value. A value with
	/// no case stores nothing, but the object is still deactivated.
	/// </summary>
	public TypeObjectPool type;

	void OnEnable ()
	{



		// Passing true includes inactive children, and the result also holds this object's own
		// transform, so every child hidden during earlier use is shown again when the group is
		// reused.
		Children = gameObject.GetComponentsInChildren<Transform> (true);
		foreach (Transform child in Children) {
			child.gameObject.SetActive (true);
		}

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Checked first, so during Fly every active group is returned at once, whatever its
		// position.
		if (PandaController.stage == PandaController.StagePanda.Fly) {


			StorePool ();
			gameObject.SetActive (false);
			return;
		}
		// The 1-unit margin keeps a group until it is past the left point; with pointL at x 10, a
		// group at 8.9 is returned while one at 9.1 stays.
		if (this.transform.position.x < TransformController.pointLtransform.position.x - 1) {
			StorePool ();
			gameObject.SetActive (false);
		}
	}

	void StorePool ()
	{
		

		switch (type) {
		case TypeObjectPool.COIN_1:

			PoolManager.Instance.PoolCoin1.Store(gameObject);

			break;
		case TypeObjectPool.COIN_2:

			PoolManager.Instance.PoolCoin2.Store(gameObject);
		

			break;
		case TypeObjectPool.COIN_3:

			PoolManager.Instance.PoolCoin3.Store(gameObject);
		

			break;
		case TypeObjectPool.COIN_4:

			PoolManager.Instance.PoolCoin4.Store(gameObject);
		

			break;
		case TypeObjectPool.COIN_5:

			PoolManager.Instance.PoolCoin5.Store(gameObject);
		

			break;
		case TypeObjectPool.COIN_6:

			PoolManager.Instance.PoolCoin6.Store(gameObject);
		

			break;
		case TypeObjectPool.COIN_7:

			PoolManager.Instance.PoolCoin7.Store(gameObject);
		

			break;
		case TypeObjectPool.COIN_8:

			PoolManager.Instance.PoolCoin8.Store(gameObject);
		

			break;
		case TypeObjectPool.COIN_9:
			PoolManager.Instance.PoolCoin9.Store(gameObject);
		
			break;
		case TypeObjectPool.COIN_10:


			PoolManager.Instance.PoolCoin10.Store(gameObject);
				break;
		case TypeObjectPool.COIN_11:

			PoolManager.Instance.PoolCoin11.Store(gameObject);
		

			break;
		case TypeObjectPool.COIN_12:

			PoolManager.Instance.PoolCoin12.Store(gameObject);
		

			break;
		case TypeObjectPool.COIN_13:
			PoolManager.Instance.PoolCoin13.Store(gameObject);
		
			break;
		case TypeObjectPool.COIN_14:
			PoolManager.Instance.PoolCoin14.Store(gameObject);
		
			break;
		case TypeObjectPool.COIN_15:

			PoolManager.Instance.PoolCoin15.Store(gameObject);
			break;

		case TypeObjectPool.COIN_BONUS_1:

			PoolManager.Instance.PoolBonus1.Store(gameObject);
		

			break;
		case TypeObjectPool.COIN_BONUS_2:
			PoolManager.Instance.PoolBonus2.Store(gameObject);
			break;
		case TypeObjectPool.COIN_BONUS_3:
			PoolManager.Instance.PoolBonus3.Store(gameObject);
			break;


		}


	}
}
