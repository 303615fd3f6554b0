/*
 * Shows an upgrade level as a row of objects, activating one at start and one more on each
 * BtUpgrades call, up to maxUpGades.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControllerItem : MonoBehaviour {

	public GameObject[] numberUpgades;

	public int numberCurrent;

	public int maxUpGades;
	// Use this for initialization
	void Start () {
		numberCurrent = 1;
		for (int i = 0; i < numberCurrent; i++) {
			numberUpgades [i].SetActive (true);
		}
	}
	
	
	/// <summary>
	/// For example, with maxUpGades 3, taps take numberCurrent to 2, 3, 3; numberUpgades needs at
	/// least maxUpGades entries.
	/// </summary>
	public void BtUpgrades(){
		if(numberCurrent < maxUpGades){
			numberCurrent += 1;
		}
		for (int i = 0; i < numberCurrent; i++) {
			numberUpgades [i].SetActive (true);
		}
	}
	
}
