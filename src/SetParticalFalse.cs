/*
 * Manages a pooled effect or alert object until it returns to its pool. Plain effects are recycled
 * after timeDisable seconds. Alerts hold their enable-time height and follow only x. When phiTieu
 * comes within disMax, an alert swaps itself for a pooled board object. Alert and isPhun objects
 * also recycle early on enemy clearing, panda death or DestroyEnemyByIce reaching 2.
 */
using UnityEngine;
using System.Collections;

public class SetParticalFalse : MonoBehaviour
{
	public GameObject phiTieu;
	float dis;
	public bool isAlert;
	public bool isPhun;
	public float disMax = 7.5f;
	public float timeDisable = 1.5f;
	Vector3 currentPos;
	GameObject go;
	/// <summary>
	/// A separate enum from PoolManager's; the chosen value picks the pool in StorePool.
	/// </summary>
	public enum TypeObjectPool{BOARD,BOARD2,EFF_COIN,EFF_SHOOT_UP,EFF_SHOOT_END,POWER_UP,X2,DIE_ENEMY_FIRE,DIE_ENEMY_ICE,DIE_ENEMY, EFF_EAT_ICE, EFF_START, EFF_END_POWER, DIE_PANDA};

	public TypeObjectPool type;

	void OnEnable ()
	{
		StartCoroutine (DisableObj());
		if (isAlert)
		{
			// The enable-time y and z are kept for the alert's whole life.
			currentPos = transform.position;
		}
	}

	void Update ()
	{
		if (isAlert)
		{
			// Only x follows the object; y and z reset each frame, so an alert enabled at y 3
			// stays at y 3.
			currentPos.x = transform.position.x;
			transform.position = currentPos;
			if (GameManager.Instance.isDestroyEnemy || PandaController.stage == PandaController.StagePanda.Die || GameManager.Instance.DestroyEnemyByIce == 2)
			{ 
				StorePool();
				gameObject.SetActive(false);
				return;
			}
			dis = Vector3.Distance(transform.position,phiTieu.transform.position);
			// With disMax 7.5, a distance of 7 converts the alert now, and the board is parented
			// to the right-bound transform.
			if (dis < disMax)
			{
				PoolManager.Instance.GetPool(ref go , PoolManager.TypeObjectPool.BOARD_2);
				go.transform.position = transform.position;
				go.transform.parent = TransformController.pointRtransform;
				go.SetActive(true);
				StorePool();
				gameObject.SetActive(false);
			}

		}

		if(isPhun)
		{
			if (GameManager.Instance.isDestroyEnemy || PandaController.stage == PandaController.StagePanda.Die || GameManager.Instance.DestroyEnemyByIce == 2)
			{ 
				StorePool();
				gameObject.SetActive(false);
			}

		}
	}
	IEnumerator DisableObj ()
	{
		yield return new WaitForSeconds (timeDisable);
		// Alerts ignore this timer and leave only through the checks in Update.
		if (!isAlert)
		{
			StorePool();
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Returns the object to the pool matching its type; callers deactivate it afterwards.
	/// </summary>
	void StorePool ()
	{
		switch (type)
		{
		case TypeObjectPool.BOARD:
			PoolManager.Instance.PoolBoard1.Store(gameObject);
			break;
		case TypeObjectPool.BOARD2:
			PoolManager.Instance.PoolBoard2.Store(gameObject);
			break;
		case TypeObjectPool.EFF_COIN:
			PoolManager.Instance.PoolEffCoin.Store(gameObject);
			break;
		case TypeObjectPool.EFF_SHOOT_UP:
			PoolManager.Instance.PoolEffShootUp.Store(gameObject);
			break;
		case TypeObjectPool.EFF_SHOOT_END:
			PoolManager.Instance.PoolEffShootEnd.Store(gameObject);
			break;
		case TypeObjectPool.POWER_UP:
			PoolManager.Instance.PoolEffEatPowerUp.Store(gameObject);
			break;
		case TypeObjectPool.X2:
			PoolManager.Instance.PoolEffX2.Store(gameObject);
			break;
		case TypeObjectPool.DIE_ENEMY_FIRE:
			PoolManager.Instance.PoolDieEnemyFire.Store(gameObject);
			break;
		case TypeObjectPool.DIE_ENEMY_ICE:
			PoolManager.Instance.PoolDieEnemyIce.Store(gameObject);
			break;
		case TypeObjectPool.DIE_ENEMY:
			PoolManager.Instance.PoolDieEnemy.Store(gameObject);
			break;
		}
	}
}
