/*
 * Restores the daily allowances kept on GameManager when the calendar day changes, comparing today
 * with the stored date, month and year and saving the results to PlayerPrefs; it runs once, from
 * Start.
 */
using UnityEngine;

public class CheckDate : MonoBehaviour {
	string date;
	string[] time;
	string[] time1;
	void Start () {
		setDate ();
	}

	void setDate(){
		// The invariant culture formats dates as MM/dd/yyyy followed by the time, so after
		// splitting on the space and on '/', index 0 is the month, 1 the day and 2 the year.
		date = System.DateTime.Now.ToString (System.Globalization.CultureInfo.InvariantCulture);
		time = date.Split (new char[]{ ' ' });
		time1 = time [0].Split (new char[]{ '/' });
		// All three zero means nothing is stored yet; this case and a new day both store today and
		// restore 1 share, 2 invites, 5 videos and 1 Twitter share.
		if(GameManager.Instance.date == 0 && GameManager.Instance.month == 0 && GameManager.Instance.year == 0)
		{
			GameManager.Instance.date = int.Parse(time1[1]);
			PlayerPrefs.SetInt ("date",GameManager.Instance.date);
			GameManager.Instance.month = int.Parse(time1[0]);
			PlayerPrefs.SetInt ("month",GameManager.Instance.month);
			GameManager.Instance.year = int.Parse(time1[2]);
			PlayerPrefs.SetInt ("year",GameManager.Instance.year);
			GameManager.Instance.numberShare = 1;
			PlayerPrefs.SetInt ("numberShare", 1);
			GameManager.Instance.numberInvite = 2;
			PlayerPrefs.SetInt ("numberInvite", 2);
			GameManager.Instance.numberWatchVideo = 5;
			PlayerPrefs.SetInt ("numberWatchVideo", 5);
			GameManager.Instance.numberShareTwittwer = 1;
			PlayerPrefs.SetInt ("numberShareTwitter", 1);
		}
		else if(GameManager.Instance.date == int.Parse(time1[1]) && GameManager.Instance.month == int.Parse(time1[0]) && GameManager.Instance.year == int.Parse(time1[2]))
		{
			// On the same day only the Twitter share allowance is restored.
			GameManager.Instance.numberShareTwittwer = 1;
			PlayerPrefs.SetInt ("numberShareTwitter", 1);
		}
		else
		{
			GameManager.Instance.date = int.Parse(time1[1]);
			PlayerPrefs.SetInt ("date",GameManager.Instance.date);
			GameManager.Instance.month = int.Parse(time1[0]);
			PlayerPrefs.SetInt ("month",GameManager.Instance.month);
			GameManager.Instance.year = int.Parse(time1[2]);
			PlayerPrefs.SetInt ("year",GameManager.Instance.year);
			GameManager.Instance.numberShare = 1;
			PlayerPrefs.SetInt ("numberShare", 1);
			GameManager.Instance.numberInvite = 2;
			PlayerPrefs.SetInt ("numberInvite", 2);
			GameManager.Instance.numberWatchVideo = 5;
			PlayerPrefs.SetInt ("numberWatchVideo", 5);
			GameManager.Instance.numberShareTwittwer = 1;
			PlayerPrefs.SetInt ("numberShareTwitter", 1);
		}
	}
}
