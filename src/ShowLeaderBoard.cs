/*
 * Fills a scrollable leaderboard panel from entries delivered through the SDKManager
 * facebookManager events. Show_LeaderBoard sends the request and shows a loading panel. The reply
 * arrives through leaderboard_done, which rebuilds the rows, or through leaderboard_cancel or
 * leaderboard_error, which show a failure dialog and switch the UI back to the login button. Start
 * subscribes these handlers and OnDestroy removes them, and Update hides the list whenever
 * GameManager's typePanel is 2.
 */
using UnityEngine;
using System.Collections.Generic;
using com.miralio.sdkminigame;
using UnityEngine.UI;
using System.Linq;
public class ShowLeaderBoard : MonoBehaviour
{
	private static ShowLeaderBoard instance;
	public Sprite spriteOne;
	public Sprite spriteTow;
	public Sprite spriteThree;

	public Sprite rank_1;
	public Sprite rank_2;
	public Sprite rank_3;
	public Sprite rank_4;
	public static ShowLeaderBoard Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType<ShowLeaderBoard> ();
			}
			return ShowLeaderBoard.instance;
		}
	}
	public GameObject ScoreScrollList;
	public GameObject ScoreEntryPanel;
	// Use this for initialization
	void Start ()
	{
		SDKManager.instance.facebookManager.leaderboard_done += leaderboard_done;
		SDKManager.instance.facebookManager.leaderboard_cancel += leaderboard_cancel;
		SDKManager.instance.facebookManager.leaderboard_error += leaderboard_error;
		// Shows the board at startup only when the Login PlayerPrefs int is 1 and the Facebook SDK
		// is already initialized.
		if (PlayerPrefs.GetInt ("Login") == 1 && Facebook.Unity.FB.IsInitialized) {
			AppearOrDisObj.Instance.EnableLeaderBoard ();
		}
	}

	/// <summary>
	/// Unsubscribing keeps the longer-lived facebookManager from calling handlers on this destroyed
	/// component.
	/// </summary>
	void OnDestroy ()
	{
		SDKManager.instance.facebookManager.leaderboard_done -= leaderboard_done;
		SDKManager.instance.facebookManager.leaderboard_cancel -= leaderboard_cancel;
		SDKManager.instance.facebookManager.leaderboard_error -= leaderboard_error;
	}
	// Update is called once per frame
	void Update ()
	{
		if (GameManager.Instance.typePanel == 2 && ScoreScrollList.activeInHierarchy) {
			ScoreScrollList.SetActive (false); 

		}
	}

	public void Show_LeaderBoard ()
	{
		SDKManager.instance.LogScreenGoogleAnalytics ("Click Leaderboard");
		// Requests the board with 30 and the value from HelperScript.getHighScore; the loading
		// panel stays for 3 seconds while the reply is pending.
		SDKManager.instance.GetLeaderBoard (30, HelperScript.getHighScore ());
		DialogController.Instance.EnablePanelLoad (3f);
		ValuePotionManager.TrackEvent ("Social Game", "Click", "Leaderboard FaceBook", 1);

	}

	public void leaderboard_done (List<UserLeaderBoard> listUser)
	{
		AppearOrDisObj.Instance.DisableBtnLogin ();
		// Sorts by score, highest first. OrderByDescending is stable, so tied scores keep the
		// order they arrived in.
		List<UserLeaderBoard> t = listUser.OrderByDescending (i => i.score).ToList ();
		AppearOrDisObj.Instance.EnableLeaderBoard ();
		// Destroy takes effect at the end of the frame, so removing children while iterating them
		// is fine and the old rows are gone before the next frame.
		foreach (Transform childTransform in ScoreScrollList.transform) {
			Destroy (childTransform.gameObject); 
		}
		// d is the 1-based rank and always equals i + 1.
		int d = 0;

		for (int i = 0; i < t.Count; i++) {
			d = d + 1;
			GameObject obj_score = Instantiate (ScoreEntryPanel) as GameObject;
			// Setting parent this way keeps the world transform, so the next three lines reset
			// scale, rotation and position relative to the list.
			obj_score.transform.parent = ScoreScrollList.transform;
			obj_score.GetComponent<RectTransform> ().localScale = Vector3.one * 1.3f;
			obj_score.GetComponent<RectTransform> ().localEulerAngles = Vector3.zero;
			obj_score.GetComponent<RectTransform> ().localPosition = Vector3.zero;
			// The row prefab must have children named Name, Score, STT, ImageStt, Rank and Avatar.
			// If one is missing, Find returns null and the GetComponent call on it throws.
			Transform nametr = obj_score.transform.Find ("Name");
			Transform scoretr = obj_score.transform.Find ("Score");
			Transform sttTr = obj_score.transform.Find ("STT");
			Transform imgtr = obj_score.transform.Find ("ImageStt");
			Transform tranfform_rank = obj_score.transform.Find ("Rank");
			Image img_stt = imgtr.GetComponent<Image> ();
			Image img_rank = tranfform_rank.GetComponent<Image> ();
			// Ranks 1 to 3 hide the number and show their own medal and rank sprites. From rank 4
			// on, the medal image is hidden and the number is shown, so the fifth row shows "5"
			// with rank_4.
			if (d == 1) {
				sttTr.gameObject.SetActive (false);
				img_stt.sprite = spriteOne;
				img_stt.SetNativeSize ();
				img_rank.sprite = rank_1;
				img_rank.SetNativeSize ();
			} else if (d == 2) {
				sttTr.gameObject.SetActive (false);
				img_stt.sprite = spriteTow;
				img_stt.SetNativeSize ();
				img_rank.sprite = rank_2;
				img_rank.SetNativeSize ();
			} else if (d == 3) {
				sttTr.gameObject.SetActive (false);
				img_stt.sprite = spriteThree;
				img_stt.SetNativeSize ();
				img_rank.sprite = rank_3;
				img_rank.SetNativeSize ();
			} else {
				imgtr.gameObject.SetActive (false);
				Text txtStt = sttTr.GetComponent<Text> ();
				txtStt.text = d.ToString ();	
				img_rank.sprite = rank_4;
				img_rank.SetNativeSize ();
			}
			Text txtName = nametr.GetComponent<Text> ();
			Text txtScore = scoretr.GetComponent<Text> ();
			txtName.text = t [i].userName;
			txtScore.text = t [i].score.ToString ();
			Transform avatartr = obj_score.transform.Find ("Avatar");
			Image imgAva = avatartr.GetComponent<Image> ();
			imgAva.sprite = t [i].avatar;
		}
		// After a successful load, the value from HelperScript.getHighScore is sent back through
		// the SDK.
		SDKManager.instance.UpdateScore (HelperScript.getHighScore ());
	}

	public void leaderboard_cancel ()
	{
		DialogController.Instance.ShowDialog ("Leader Board Failed");
		AppearOrDisObj.Instance.EnableBtnLogin ();
		AppearOrDisObj.Instance.DisableLeaderBoard ();
	}

	public void leaderboard_error (string s)
	{
		// The error text s is never shown; the same message as leaderboard_cancel is used.
		DialogController.Instance.ShowDialog ("Leader Board Failed");
		AppearOrDisObj.Instance.EnableBtnLogin ();
		AppearOrDisObj.Instance.DisableLeaderBoard ();
	}
}
