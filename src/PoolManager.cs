/*
 * Awake builds an array of the named pool fields in TypeObjectPool's order, so GetPool can turn a
 * type into an array index and pick both its pool and its prefab. The enum, the pools array and
 * the inspector's prefabs array must therefore line up entry by entry. Instance is set in the same
 * Awake, so GetPool can only be used after Awake has run.
 */
using UnityEngine;

/// <summary>
/// Pools of inactive level objects, one per type. GetPool hands out a stored object or a new copy
/// of the type's prefab; the caller places and activates it, and Stores it back when done.
/// </summary>
public class PoolManager : MonoBehaviour
{
	/// <summary>
	/// Holds the last PoolManager to wake; it is null until then.
	/// </summary>
	public static PoolManager Instance;

	/// <summary>
	/// Each value's position is its index into pools and prefabs, so a new type must be added at
	/// the same place in all three.
	/// </summary>
	public enum TypeObjectPool
	{
		/// <summary>
		/// Numbered members are variants of one kind, each with its own pool and prefab.
		/// </summary>
		BOARD_1, BOARD_2,
		COIN_1, COIN_2, COIN_3, COIN_4, COIN_5, COIN_6, COIN_7, COIN_8, COIN_9, COIN_10, COIN_11, COIN_12, COIN_13, COIN_14, COIN_15,
		COIN_BONUS_1, COIN_BONUS_2, COIN_BONUS_3,
		DIE_ENEMY, DIE_ENEMY_FIRE, DIE_ENEMY_ICE,
		EFF_COIN, EFF_EAT_COIN, EFF_SHOOT_END, EFF_SHOOT_UP,
		FIRE,
		GLASS_1, GLASS_2, GLASS_3,
		ICE_DARTS, ICE_KNIFE, ICE_POLEAX, ICE_SAW_BLADE, ICE_SWORD,
		IMP_DARTS, IMP_LANCE,
		KNIFE_1, KNIFE_2, KNIFE_3, KNIFE_4,
		POLEAX, SAW_BLADE, SKULLCAP_1, SKULLCAP_2
	}

	// One inactive prefab per type, indexed by (int)TypeObjectPool.
	public GameObject[] prefabs;

	/// <summary>
	/// Public, so other scripts can reach a pool by its field as well as through GetPool.
	/// </summary>
	public ObjectPooling<GameObject> PoolBoard1 = new ObjectPooling<GameObject>(), PoolBoard2 = new ObjectPooling<GameObject>();
	public ObjectPooling<GameObject> PoolCoin1 = new ObjectPooling<GameObject>(), PoolCoin2 = new ObjectPooling<GameObject>(),
		PoolCoin3 = new ObjectPooling<GameObject>(), PoolCoin4 = new ObjectPooling<GameObject>(), PoolCoin5 = new ObjectPooling<GameObject>(),
		PoolCoin6 = new ObjectPooling<GameObject>(), PoolCoin7 = new ObjectPooling<GameObject>(), PoolCoin8 = new ObjectPooling<GameObject>(),
		PoolCoin9 = new ObjectPooling<GameObject>(), PoolCoin10 = new ObjectPooling<GameObject>(), PoolCoin11 = new ObjectPooling<GameObject>(),
		PoolCoin12 = new ObjectPooling<GameObject>(), PoolCoin13 = new ObjectPooling<GameObject>(), PoolCoin14 = new ObjectPooling<GameObject>(),
		PoolCoin15 = new ObjectPooling<GameObject>();
	public ObjectPooling<GameObject> PoolBonus1 = new ObjectPooling<GameObject>(), PoolBonus2 = new ObjectPooling<GameObject>(),
		PoolBonus3 = new ObjectPooling<GameObject>();
	public ObjectPooling<GameObject> PoolDieEnemy = new ObjectPooling<GameObject>(), PoolDieEnemyFire = new ObjectPooling<GameObject>(),
		PoolDieEnemyIce = new ObjectPooling<GameObject>();
	/// <summary>
	/// PoolEffEatPowerUp and PoolEffX2 have no TypeObjectPool value and are not in pools, so
	/// GetPool never draws from them.
	/// </summary>
	public ObjectPooling<GameObject> PoolEffCoin = new ObjectPooling<GameObject>(), PoolEffEatCoin = new ObjectPooling<GameObject>(),
		PoolEffShootEnd = new ObjectPooling<GameObject>(), PoolEffShootUp = new ObjectPooling<GameObject>(),
		PoolEffEatPowerUp = new ObjectPooling<GameObject>(), PoolEffX2 = new ObjectPooling<GameObject>();
	public ObjectPooling<GameObject> PoolFire = new ObjectPooling<GameObject>();
	public ObjectPooling<GameObject> PoolGlass1 = new ObjectPooling<GameObject>(), PoolGlass2 = new ObjectPooling<GameObject>(),
		PoolGlass3 = new ObjectPooling<GameObject>();
	public ObjectPooling<GameObject> PoolIceDarts = new ObjectPooling<GameObject>(), PoolIceKnife = new ObjectPooling<GameObject>(),
		PoolIcePoleax = new ObjectPooling<GameObject>(), PoolIceSawBlade = new ObjectPooling<GameObject>(), PoolIceSword = new ObjectPooling<GameObject>();
	public ObjectPooling<GameObject> PoolImpDarts = new ObjectPooling<GameObject>(), PoolImpLance = new ObjectPooling<GameObject>();
	public ObjectPooling<GameObject> PoolKnife1 = new ObjectPooling<GameObject>(), PoolKnife2 = new ObjectPooling<GameObject>(),
		PoolKnife3 = new ObjectPooling<GameObject>(), PoolKnife4 = new ObjectPooling<GameObject>();
	public ObjectPooling<GameObject> PoolPoleax = new ObjectPooling<GameObject>(), PoolSawBlade = new ObjectPooling<GameObject>(),
		PoolSkullCap1 = new ObjectPooling<GameObject>(), PoolSkullCap2 = new ObjectPooling<GameObject>();

	// The pool of each type, in TypeObjectPool's order.
	ObjectPooling<GameObject>[] pools;

	void Awake ()
	{
		Instance = this;
		// Forty-six entries, one per enum value; one left out or swapped sends every later type to
		// the wrong pool.
		pools = new ObjectPooling<GameObject>[] {
			PoolBoard1, PoolBoard2,
			PoolCoin1, PoolCoin2, PoolCoin3, PoolCoin4, PoolCoin5, PoolCoin6, PoolCoin7, PoolCoin8, PoolCoin9, PoolCoin10, PoolCoin11, PoolCoin12, PoolCoin13, PoolCoin14, PoolCoin15,
			PoolBonus1, PoolBonus2, PoolBonus3,
			PoolDieEnemy, PoolDieEnemyFire, PoolDieEnemyIce,
			PoolEffCoin, PoolEffEatCoin, PoolEffShootEnd, PoolEffShootUp,
			PoolFire,
			PoolGlass1, PoolGlass2, PoolGlass3,
			PoolIceDarts, PoolIceKnife, PoolIcePoleax, PoolIceSawBlade, PoolIceSword,
			PoolImpDarts, PoolImpLance,
			PoolKnife1, PoolKnife2, PoolKnife3, PoolKnife4,
			PoolPoleax, PoolSawBlade, PoolSkullCap1, PoolSkullCap2
		};
	}

	/// <summary>
	/// Whatever go held before is overwritten without being stored.
	/// </summary>
	public void GetPool (ref GameObject go, TypeObjectPool type)
	{
		// For example, COIN_3 is value 4, so it uses pools[4], which is PoolCoin3, and prefabs[4].
		// A value outside the arrays throws IndexOutOfRangeException.
		ObjectPooling<GameObject> pool = pools[(int)type];
		// New() would make an empty GameObject when the pool is empty, so check Count first.
		if (pool.Count > 0)
			go = pool.New ();
		else
			go = Instantiate (prefabs[(int)type]);
	}
}
