/*
 * Each time this object is enabled, its text shows HelperScript.getHighScore.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateScoreFake : MonoBehaviour
{


	public Text txtSocre;
	void OnEnable ()
	{
		
		txtSocre.text = HelperScript.getHighScore ().ToString ();

	}


}
