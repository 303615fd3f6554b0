/*
 * Moves a group of bonus coins left at speed units per second and returns it to one of three pools
 * once it passes 5 units left of pointLtransform. On enable it reactivates every child, including
 * inactive ones, so coins collected in an earlier use show again when the group is reused.
 */
using UnityEngine;
public class ParentCoinBonus : MonoBehaviour
{
    public enum TypeObjectPool{COIN_BONUS_1,COIN_BONUS_2,COIN_BONUS_3};

    private Transform[] Children;
    public float speed;
    public TypeObjectPool type;

    void OnEnable()
    {
        // Passing true includes inactive children, and the result also holds this object's own
        // transform.
        Children = gameObject.GetComponentsInChildren<Transform>(true);
        foreach (var item in Children)
        {
            item.gameObject.SetActive(true);          
        }   
    }

    void Update ()
    {
        transform.Translate(Vector2.left* speed* Time.deltaTime);
        // The group is stored in its pool before being deactivated.
        if(transform.position.x<TransformController.pointLtransform.position.x-5)
        {
            StorePool();
            gameObject.SetActive(false);
        }
    }

    void StorePool()
    {
        // The type field picks the pool; a value outside the three cases stores nothing.
        switch (type)
        {
            case TypeObjectPool.COIN_BONUS_1:
                PoolManager.Instance.PoolBonus1.Store(gameObject);
                break;
            case TypeObjectPool.COIN_BONUS_2:
                PoolManager.Instance.PoolBonus2.Store(gameObject);
                break;
            case TypeObjectPool.COIN_BONUS_3:
                PoolManager.Instance.PoolBonus3.Store(gameObject);
                break;
            default:
                break;
        }
    }

}
