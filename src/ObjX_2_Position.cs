/*
 * On each enable, moves this object to the position of pointX2_coin or pointX2_score, chosen by
 * GameManager.Instance.isSkinX2_Coin, with z set to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjX_2_Position : MonoBehaviour
{
	
	public GameObject pointX2_score;
	public GameObject pointX2_coin;

	Vector3 tmp = Vector3.one;

	void OnEnable ()
	{
		if (GameManager.Instance.isSkinX2_Coin) {
			tmp = pointX2_coin.transform.position;
			tmp.z = 0;
			transform.position = tmp;
		} else {
			tmp = pointX2_score.transform.position;
			tmp.z = 0;
			transform.position = tmp;
		}
	}

	void Update ()
	{

	}
	
}
