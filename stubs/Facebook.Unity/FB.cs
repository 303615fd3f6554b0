// Stand-in for the Facebook SDK: only what SDKManager and the scripts call; a sign-in service, so the account and friends are what the host gives it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public class FacebookFriend
	{
		public string id;
		public string name;
		public int score;
		/// <summary>True for a friend who does not play yet and so can be invited.</summary>
		public bool invitable;

		public FacebookFriend(string id, string name, int score, bool invitable)
		{
			this.id = id;
			this.name = name;
			this.score = score;
			this.invitable = invitable;
		}
	}

	public static class FB
	{
		// Given by the host and tests: the logged-in account (no UserId: nobody is logged in), its
		// friends, and Error, which when set makes every call refuse with that message.
		public static string UserId;
		public static string UserName;
		public static List<FacebookFriend> Friends = new List<FacebookFriend>();
		public static string Error;

		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get { return !string.IsNullOrEmpty(UserId); } }

		public static void Init()
		{
			IsInitialized = true;
		}

		static bool Refuses(Action<string> error)
		{
			string message = IsLoggedIn ? Error : "not logged in";
			if (message != null)
			{
				error(message);
			}
			return message != null;
		}

		public static void GetFriends(Action<List<FacebookFriend>> done, Action<string> error)
		{
			if (!Refuses(error))
			{
				done(new List<FacebookFriend>(Friends));
			}
		}

		public static void AppRequest(string message, List<string> to, Action done, Action<string> error)
		{
			if (Refuses(error))
			{
				return;
			}
			Engine.Record("facebook: app request '" + message + "' to " + string.Join(",", to));
			done();
		}

		public static void FeedShare(string caption, string description, string link, Action done, Action<string> error)
		{
			if (Refuses(error))
			{
				return;
			}
			Engine.Record("facebook: feed share '" + caption + "' " + link);
			done();
		}

		public static void UploadPhoto(byte[] png, string caption, Action done, Action<string> error)
		{
			if (Refuses(error))
			{
				return;
			}
			Engine.Record("facebook: photo uploaded '" + caption + "' (" + png.Length + " bytes)");
			done();
		}

		/// <summary>Posts the player's score; nothing is posted when the call is refused.</summary>
		public static void PostScore(int score)
		{
			if (IsLoggedIn && Error == null)
			{
				Engine.Record("facebook: score posted " + score);
			}
		}
	}
}
