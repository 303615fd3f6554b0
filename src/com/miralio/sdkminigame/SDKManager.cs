/*
 * Wraps the Facebook calls for friends, scores, app requests, feed shares and photo uploads. It
 * also passes Twitter calls on to twitterManager and logs analytics screens, all from one
 * SDKManager kept across scenes. The Facebook methods hand FB a success delegate and an error
 * delegate, and outcomes reach the game through the listener fields of facebookManager, which
 * callers set beforehand; a listener left null drops that outcome. Most errors go through Refused,
 * which reports them as login_error when nobody is logged in. TakeScreenshot keeps a PNG that
 * ShareScreenshot later uploads.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
namespace com.miralio.sdkminigame
{
	public delegate void OnSDKListener();
	public delegate void OnSDKErrorListener(string message);
	public delegate void OnSDKUsersListener(List<UserLeaderBoard> users);
	public delegate void OnSDKTextureListener(Texture2D texture);

	/// <summary>
	/// The callbacks of the Facebook calls. Each call answers through exactly one of them.
	/// </summary>
	public class FacebookManager {
		public OnSDKErrorListener login_error;

		public OnSDKListener invite_done;
		public OnSDKListener invite_cancel;
		public OnSDKErrorListener invite_error;
		public OnSDKListener invite_done_10_Friends;
		public OnSDKListener invite_not_enough;

		public OnSDKListener feedshare_done;
		public OnSDKListener feedshare_cancel;
		public OnSDKErrorListener feedshare_error;

		public OnSDKListener shareScreenshot_done;
		public OnSDKErrorListener shareScreenshot_error;

		public OnSDKListener like_done;
		public OnSDKListener like_error;
		public OnSDKListener like_not_done;

		public OnSDKUsersListener leaderboard_done;
		public OnSDKListener leaderboard_cancel;
		public OnSDKErrorListener leaderboard_error;

		public OnSDKListener invite_random_done;
		public OnSDKListener invite_random_cancel;
		public OnSDKErrorListener invite_random_error;
		public OnSDKUsersListener invite_random_return_list_friends_random;

		public void ShareFacebookTexture(Texture2D texture, string message, string link)
		{
			SharePhoto(texture.EncodeToPNG(), message, link);
		}

		internal void SharePhoto(byte[] png, string message, string link)
		{
			string caption = string.IsNullOrEmpty(link) ? message : message + " " + link;
			// The parameterless anonymous method accepts whatever FB passes on success and ignores
			// it.
			FB.UploadPhoto(png, caption, delegate {
				if (shareScreenshot_done != null)
				{
					shareScreenshot_done();
				}
			}, Refused(shareScreenshot_error));
		}

		/// <summary>
		/// A refusal while nobody is logged in is a failed login; any other is the call's own error.
		/// </summary>
		internal System.Action<string> Refused(OnSDKErrorListener error)
		{
			return delegate(string message) {
				// The login state is read when the error arrives, not when the call was made.
				OnSDKErrorListener raise = FB.IsLoggedIn ? error : login_error;
				if (raise != null)
				{
					raise(message);
				}
			};
		}
	}

	public class SupportManager {
		public OnSDKTextureListener shareScreenshot_Texture;
	}

	public class CareManager {
		public OnSDKListener faqClose;
		public OnSDKListener faqLoadComplete;
		public OnSDKErrorListener faqLoadFail;
	}

	/// <summary>
	/// One place for the outside services: Facebook, Twitter (through twitterManager) and analytics.
	/// </summary>
	public class SDKManager : MonoBehaviour {
		public static SDKManager instance;

		public TwitterManager twitterManager;
		public string iosAppID;
		[HideInInspector]public byte[] binaryImageNearest;

		public FacebookManager facebookManager = new FacebookManager();
		public SupportManager supportManager = new SupportManager();
		public CareManager careManager = new CareManager();

		void Awake()
		{
			// A later copy removes itself before setting instance or calling FB.Init, so only the
			// first copy calls FB.Init.
			if (instance)
			{
				DestroyImmediate(gameObject);
				return;
			}
			instance = this;
			DontDestroyOnLoad(gameObject);
			FB.Init();
		}

		public void LogScreenGoogleAnalytics(string screen)
		{
			Analytics.ScreenTracker.LogScreen(screen);
		}

#region [Facebook]

		/// <summary>
		/// The player's row (with the given score) and the rows of the friends who play, best first,
		/// at most limit of them.
		/// </summary>
		public void GetLeaderBoard(int limit, int score)
		{
			FB.GetFriends(delegate(List<FacebookFriend> friends) {
				List<UserLeaderBoard> users = new List<UserLeaderBoard>();
				// The player's own row joins the ranking, so it can fall outside limit. With limit
				// 3, a player on 50 and friends on 80, 70 and 60, only the three friends come
				// back.
				users.Add(new UserLeaderBoard(FB.UserId, FB.UserName, score));
				foreach (FacebookFriend friend in friends)
				{
					// Friends who cannot be invited are taken as the ones who already play.
					if (!friend.invitable)
					{
						users.Add(new UserLeaderBoard(friend.id, friend.name, friend.score));
					}
				}
				// ShowLeaderBoard shows the board at start once this is set.
				PlayerPrefs.SetInt(ConstanceTag.CHECK_LOGIN, 1);
				if (facebookManager.leaderboard_done != null)
				{
					// OrderByDescending is a stable sort, so on equal scores the player stays
					// ahead of friends.
					facebookManager.leaderboard_done(users.OrderByDescending(u => u.score).Take(limit).ToList());
				}
			}, delegate(string message) {
				// Unlike Refused, an error while logged out counts as a cancel, not as
				// login_error.
				if (!FB.IsLoggedIn)
				{
					if (facebookManager.leaderboard_cancel != null)
					{
						facebookManager.leaderboard_cancel();
					}
				}
				else if (facebookManager.leaderboard_error != null)
				{
					facebookManager.leaderboard_error(message);
				}
			});
		}

		public void UpdateScore(int score)
		{
			FB.PostScore(score);
		}

		/// <summary>
		/// Up to count friends who do not play yet, picked at random.
		/// </summary>
		public void GetListInviteFriendsRandom(int count)
		{
			FB.GetFriends(delegate(List<FacebookFriend> friends) {
				// FindAll makes a new list, so the RemoveAt below leaves friends as it was.
				List<FacebookFriend> invitable = friends.FindAll(f => f.invitable);
				List<UserLeaderBoard> users = new List<UserLeaderBoard>();
				// Draws without repeats. A count above the number of invitable friends returns all
				// of them in random order, and a count of zero or less returns an empty list.
				while (users.Count < count && invitable.Count > 0)
				{
					// UnityEngine.Random.Range with int arguments excludes the maximum, so i is
					// always a valid index.
					int i = Random.Range(0, invitable.Count);
					users.Add(new UserLeaderBoard(invitable[i].id, invitable[i].name, invitable[i].score));
					invitable.RemoveAt(i);
				}
				if (facebookManager.invite_random_return_list_friends_random != null)
				{
					facebookManager.invite_random_return_list_friends_random(users);
				}
			}, facebookManager.Refused(facebookManager.invite_random_error));
		}

		public void InviteFriendsRandom(string message, List<string> ids)
		{
			FB.AppRequest(message, ids, delegate {
				if (facebookManager.invite_random_done != null)
				{
					facebookManager.invite_random_done();
				}
			}, facebookManager.Refused(facebookManager.invite_random_error));
		}

		/// <summary>
		/// Sends the request to every friend who does not play yet; with none there is nobody to
		/// invite, which counts as cancelled.
		/// </summary>
		public void InviteFriends(string message)
		{
			FB.GetFriends(delegate(List<FacebookFriend> friends) {
				List<string> ids = friends.FindAll(f => f.invitable).ConvertAll(f => f.id);
				if (ids.Count == 0)
				{
					if (facebookManager.invite_cancel != null)
					{
						facebookManager.invite_cancel();
					}
					return;
				}
				FB.AppRequest(message, ids, delegate {
					if (facebookManager.invite_done != null)
					{
						facebookManager.invite_done();
					}
					// The threshold counts friends the request was sent to, not ones who accepted.
					// 12 ids give invite_done_10_Friends and 9 give invite_not_enough, each after
					// invite_done.
					OnSDKListener reward = ids.Count >= 10 ? facebookManager.invite_done_10_Friends : facebookManager.invite_not_enough;
					if (reward != null)
					{
						reward();
					}
				}, facebookManager.Refused(facebookManager.invite_error));
			}, facebookManager.Refused(facebookManager.invite_error));
		}

		public void FeedShareParameter(string caption, string description, string link)
		{
			FB.FeedShare(caption, description, link, delegate {
				if (facebookManager.feedshare_done != null)
				{
					facebookManager.feedshare_done();
				}
			}, facebookManager.Refused(facebookManager.feedshare_error));
		}

		/// <summary>
		/// Posts the image kept by the last TakeScreenshot.
		/// </summary>
		public void ShareScreenshot(string message, string link)
		{
			// binaryImageNearest is null until TakeScreenshot has run.
			facebookManager.SharePhoto(binaryImageNearest, message, link);
		}

#endregion

		public void TakeScreenshot()
		{
			Texture2D texture = new Texture2D(Screen.width, Screen.height);
			// ReadPixels copies from the active render target, so the picture depends on when in
			// the frame this runs.
			texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
			texture.Apply();
			// The PNG is kept for ShareScreenshot, while the texture itself goes to the listener.
			binaryImageNearest = texture.EncodeToPNG();
			if (supportManager.shareScreenshot_Texture != null)
			{
				supportManager.shareScreenshot_Texture(texture);
			}
		}

#region [Twitter]

		public bool CheckLoginTwitter()
		{
			return twitterManager.CheckLogin();
		}

		public void LoginTwitter()
		{
			twitterManager.LoginTwitter();
		}

		public void PostTweet(string text)
		{
			// The text travels through twitterManager's tweetMsg field, set just before the post.
			twitterManager.tweetMsg = text;
			twitterManager.PostTweet();
		}

		public void CheckFollow()
		{
			twitterManager.CheckFollow();
		}

#endregion
	}
}
