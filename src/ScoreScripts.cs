using UnityEngine;

/// <summary>
/// On the runner: the run's score is the distance it covers, counted twice while isSkinX2_Score.
/// </summary>
public class ScoreScripts : MonoBehaviour
{
	public static int Score;

	float distance;
	float lastX;

	void Awake ()
	{
		Score = 0;
	}

	void Start ()
	{
		lastX = transform.position.x;
	}

	void Update ()
	{
		float run = transform.position.x - lastX;
		lastX = transform.position.x;
		distance += GameManager.Instance.isSkinX2_Score ? run * 2 : run;
		Score = (int)distance;
		if (Score > HelperScript.getHighScore ())
		{
			HelperScript.SetHighScore (Score);
			GameManager.Instance.isNewScore = true;
		}
	}
}
