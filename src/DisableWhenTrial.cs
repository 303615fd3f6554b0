/*
 * Hides the score and money objects on enable while a trial character is active.
 */
using UnityEngine;

public class DisableWhenTrial : MonoBehaviour
{

	public GameObject baseScore;
	public GameObject baseMoney;
	void OnEnable ()
	{
		if (GameManager.Instance.isTrialCharacter)
		{
			baseScore.SetActive(false);
			baseMoney.SetActive(false);
		}
	}
}
