/*
 * Converts run time into distance milestones, raising a distance popup event at 100, 200, 300 and
 * 500 meters. Bonus waves or flying reset the timer and award 1000 meters. Every 2000-meter total
 * up to 6000 raises a gift event.
 */
using UnityEngine;

public class DistancePlayerRun : MonoBehaviour
{
	float secondToOneMet;
	float time;
	int met_1;
	int met_2;
	int met_3;
	int met_4;
	public static bool isCheck;
	bool isShowFinish;
	int totalMetRun;
	int totalMet = 1000;
	float secondWave = 120f;	
	ShowPopUpDistance showPopUp = new ShowPopUpDistance();
	public static ObjectPooling<ShowPopUpDistance> showPopUpPool = new ObjectPooling<ShowPopUpDistance>();
	void Start ()
	{
		// 120 seconds over 1000 meters is 0.12 seconds per meter, so the 100 m mark lands near 12
		// seconds; each cast truncates to whole seconds.
		secondToOneMet = secondWave / totalMet;
		met_1 = (int)(secondToOneMet * 100f);
		met_2 = (int)(secondToOneMet * 200f);
		met_3 = (int)(secondToOneMet * 300f);
		met_4 = (int)(secondToOneMet * 500f);
		isCheck = true;
		isShowFinish= true;
	}

	void FixedUpdate ()
	{
		if(PandaController.stage != PandaController.StagePanda.Die)
		{
			// During a bonus wave or flight the timer restarts; isShowFinish lets the 1000-meter
			// credit happen once per arming, and only the 100 m milestone re-arms it.
			if (LevelManager.wave == LevelManager.Wave.Bonus || PandaController.stage == PandaController.StagePanda.Fly)
			{
				time = 0f;
				if (isShowFinish)
				{
					Show (0);
					isShowFinish = false;
					// Gifts fire only at exact totals: 2000 gives (1000, 2000), 4000 gives (2000,
					// 4000), 6000 gives (3000, 6000).
					totalMetRun += 1000;
					if (totalMetRun == 2000)
					{
						ShowPopUpGift showPopUp = new ShowPopUpGift(1000, 2000);
						EventManager.Instance.TriggerEvent(showPopUp);
					}
					else if (totalMetRun == 4000)
					{
						ShowPopUpGift showPopUp = new ShowPopUpGift(2000, 4000);
						EventManager.Instance.TriggerEvent(showPopUp);
					}
					else if (totalMetRun == 6000)
					{
						ShowPopUpGift showPopUp = new ShowPopUpGift(3000, 6000);
						EventManager.Instance.TriggerEvent(showPopUp);
					}
				}
			}
			else
			{
				time += Time.fixedDeltaTime;
				// Truncating to whole seconds makes a milestone match for every step inside that
				// second, not one instant.
				CheckMet ((int)time);
			}
		}
	}

	void CheckMet (int checkDis)
	{
		// Once one milestone shows, no other shows until isCheck is set true again; in this class
		// only Start does that.
		if (isCheck)
		{
			if (checkDis == met_1)
			{
				Show (100);
				isCheck = false;
				isShowFinish = true;
			}
			else if (checkDis ==  met_2)
			{
				Show (200);
				isCheck = false;
			}
			else if (checkDis == met_3)
			{
				Show (300);
				isCheck = false;
			}
			else if (checkDis == met_4)
			{
				Show (500);
				isCheck = false;
			}
		}
	}
	void Show (int value)
	{
		// A null from the pool falls back to a new event object.
		ShowPopUpDistance showPopUp = showPopUpPool.New ();
		if (showPopUp == null)
			showPopUp = new ShowPopUpDistance ();
		showPopUp.TotalMetRuned (value);
		EventManager.Instance.TriggerEvent (showPopUp);
	}
}
