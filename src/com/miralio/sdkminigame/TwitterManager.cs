/*
 * Runs a PIN-based Twitter sign-in inside an embedded UniWebView, then posts tweets (plain or with
 * an image) and checks a follow relationship through TwitterAPI coroutines. LoginTwitter asks for
 * a request token, and OnRequestTokenCallback loads the authorization page. On each page load,
 * injected JavaScript reads the first <code> element, and a non-empty result goes to EnterPIN as
 * the PIN. OnAccessTokenCallback saves the returned credentials to PlayerPrefs and raises
 * login_done. Start must run first, because it restores saved credentials and wires the web-view
 * events; results reach callers through public delegate fields that are null-checked before use.
 */
using UnityEngine;
using System.Collections.Generic;
namespace com.miralio.sdkminigame
{
	public class TwitterManager : MonoBehaviour {
		private const string PLAYER_PREFS_TWITTER_USER_ID = "TwitterUserID";
		private const string PLAYER_PREFS_TWITTER_USER_SCREEN_NAME = "TwitterUserScreenName";
		private const string PLAYER_PREFS_TWITTER_USER_TOKEN = "TwitterUserToken";
		private const string PLAYER_PREFS_TWITTER_USER_TOKEN_SECRET = "TwitterUserTokenSecret";

		/// <summary>
		/// Must be assigned before Start, which dereferences it immediately to hook its events.
		/// </summary>
		public UniWebView _webView;
		public string CONSUMER_KEY;
		public string CONSUMER_SECRET;

		public delegate void OnTwitterReturnTextureListener(Texture2D texture);
		public delegate void OnTwitterListener();
		public delegate void OnTwitterErrorListener(string message);

		/// <summary>
		/// Set only by a successful request-token callback; EnterPIN reads its Token, so it relies
		/// on that step having completed first.
		/// </summary>
		TwitterRequestTokenResponse m_RequestTokenResponse;
		/// <summary>
		/// Replaced by LoadTwitterUserInfo on Start and Logout, and by each successful access-token
		/// callback; CheckLogin treats a non-empty ScreenName here as being logged in.
		/// </summary>
		TwitterAccessTokenResponse m_AccessTokenResponse;
		/// <summary>
		/// Read at the moment each post coroutine starts, including the second step of an image
		/// post, so changing it between upload and post changes the posted text.
		/// </summary>
		[HideInInspector]public string tweetMsg = string.Empty;

		public OnTwitterListener login_done;
		public OnTwitterListener login_cancel;
		public OnTwitterErrorListener login_error;

		public OnTwitterListener tweet_done;
		public OnTwitterErrorListener tweet_error;

		public OnTwitterListener follow_done;
		public OnTwitterListener follow_fail;

#region [MonoBehaviour Functions]

		private void Start ()
		{
			LoadTwitterUserInfo();
			UniwebviewEvent ();
		}

		void UniwebviewEvent ()
		{
			// Kept inactive until a page actually loads, so nothing shows before the authorization
			// URL is set.
			_webView.gameObject.SetActive (false);
			_webView.autoShowWhenLoadComplete = true;
			_webView.OnEvalJavaScriptFinished += evalJavaScriptFinished;
			// Returning false declines the close; the view is only hidden and deactivated so the
			// same instance can serve the next login.
			_webView.OnWebViewShouldClose += delegate(UniWebView view) {
				_webView.gameObject.SetActive (false);
				_webView.Hide ();
				return false;
			};
			
			// Fires for every page Twitter loads during authorization, so PIN extraction is
			// retried on each one; pages without a <code> element produce an empty result that
			// evalJavaScriptFinished ignores.
			_webView.OnLoadComplete += delegate(UniWebView webView, bool success, string errorMessage) {
				if (success)
				{
					_webView.Show ();
					_webView.gameObject.SetActive (true);
					// inject funtion lay ve PIN
					inject ();
					_webView.EvaluatingJavaScript ("getProtocol()");
				}
				else
				{
					_webView.gameObject.SetActive (false);
				}
			};
		}

		void inject ()
		{
			// Appending '' forces a string result, and the function returns '' when the page has
			// no <code> element, giving the callback a simple empty-or-PIN contract.
			_webView.AddJavaScript ("function getProtocol() " +
			                      "{" +
			                      "var x = document.getElementsByTagName(\"code\");" +
			                      "if (x[0] != null " +
			                      "){" +
			                      "return x[0].innerHTML+''; " +
			                      "}else return '';" +
			                      "}");
		}

		void evalJavaScriptFinished (UniWebView webView, string result)
		{
			// An empty result means the current page holds no PIN yet, so the view stays open for
			// the user.
			if (!string.IsNullOrEmpty (result))
			{
				EnterPIN (result);
				_webView.Hide ();
			}
		}

#endregion

public void LoginTwitter ()
		{
			// Fails fast through login_error without starting any coroutine when either consumer
			// credential is missing.
			if(string.IsNullOrEmpty(CONSUMER_KEY) || string.IsNullOrEmpty(CONSUMER_SECRET))
			{
				if (login_error != null)
				{
					login_error ("CONSUMER_KEY hoac CONSUMER_SECRET null");
				}
				return;
			}
			StartCoroutine(TwitterAPI.GetRequestToken(CONSUMER_KEY, CONSUMER_SECRET, new TwitterRequestTokenCallback(OnRequestTokenCallback)));
		}
		public void EnterPIN(string m_PIN)
		{
			StartCoroutine(
				TwitterAPI.GetAccessToken(
					CONSUMER_KEY, CONSUMER_SECRET, 
					m_RequestTokenResponse.Token, 
					m_PIN, 
					new TwitterAccessTokenCallback(OnAccessTokenCallback)
					)
				);
		}

		/// <summary>
		/// Only the presence of both consumer credentials and a screen name is checked; the stored
		/// token itself is not validated here.
		/// </summary>
		public bool CheckLogin()
		{
			if(string.IsNullOrEmpty(CONSUMER_KEY) || string.IsNullOrEmpty(CONSUMER_SECRET))
				return false;
			if(!string.IsNullOrEmpty(m_AccessTokenResponse.ScreenName))
				return true;
			return false;
		}

		public string GetUsername()
		{
			if(CheckLogin())
				return m_AccessTokenResponse.ScreenName;
			return string.Empty;
		}



		/// <summary>
		/// PlayerPrefs returns an empty string for missing keys, so after Logout every field is
		/// empty and CheckLogin returns false.
		/// </summary>
		private void LoadTwitterUserInfo()
		{
			m_AccessTokenResponse = new TwitterAccessTokenResponse();
			m_AccessTokenResponse.UserId = PlayerPrefs.GetString(PLAYER_PREFS_TWITTER_USER_ID);
			m_AccessTokenResponse.ScreenName = PlayerPrefs.GetString(PLAYER_PREFS_TWITTER_USER_SCREEN_NAME);
			m_AccessTokenResponse.Token = PlayerPrefs.GetString(PLAYER_PREFS_TWITTER_USER_TOKEN);
			m_AccessTokenResponse.TokenSecret = PlayerPrefs.GetString(PLAYER_PREFS_TWITTER_USER_TOKEN_SECRET);
			
			if( !string.IsNullOrEmpty(m_AccessTokenResponse.Token) && 
			   !string.IsNullOrEmpty(m_AccessTokenResponse.ScreenName) && 
			   !string.IsNullOrEmpty(m_AccessTokenResponse.Token) && 
			   !string.IsNullOrEmpty(m_AccessTokenResponse.TokenSecret)
			   )
			{
				string debugMessage = "LoadTwitterUserInfo - succeeded";
				debugMessage += "\n    UserId : " + m_AccessTokenResponse.UserId;
				debugMessage += "\n    ScreenName : " + m_AccessTokenResponse.ScreenName;
				debugMessage += "\n    Token : " + m_AccessTokenResponse.Token;
				debugMessage += "\n    TokenSecret : " + m_AccessTokenResponse.TokenSecret;
			}
		}
			
		private void OnRequestTokenCallback(bool success, TwitterRequestTokenResponse response)
		{
			if (success)
			{
				string debugMsg = "OnRequestTokenCallback - succeeded";
				debugMsg += "\n    Token : " + response.Token;
				debugMsg += "\n    TokenSecret : " + response.TokenSecret;
				
				
				m_RequestTokenResponse = response;
				
				// The authorization URL is a format string whose {0} receives the request token,
				// e.g. token "abc" is substituted into that slot.
				_webView.url = string.Format (TwitterAPI.GetAuthorizationURL(), response.Token);
				Debug.Log("js " + _webView.url);
				_webView.Load();
				_webView.gameObject.SetActive (true);
			}
			else
			{
				if (login_error != null)
				{
					login_error ("Login Failed!");
				}
			}
		}
			
		private void OnAccessTokenCallback(bool success, TwitterAccessTokenResponse response)
		{
			if (success)
			{
				string debugMsg = "OnAccessTokenCallback - succeeded";
				debugMsg += "\n    UserId : " + response.UserId;
				debugMsg += "\n    ScreenName : " + response.ScreenName;
				debugMsg += "\n    Token : " + response.Token;
				debugMsg += "\n    TokenSecret : " + response.TokenSecret;
				
				// Persisted so the next Start restores the session without showing the web view
				// again.
				m_AccessTokenResponse = response;
				
				PlayerPrefs.SetString(PLAYER_PREFS_TWITTER_USER_ID, response.UserId);
				PlayerPrefs.SetString(PLAYER_PREFS_TWITTER_USER_SCREEN_NAME, response.ScreenName);
				PlayerPrefs.SetString(PLAYER_PREFS_TWITTER_USER_TOKEN, response.Token);
				PlayerPrefs.SetString(PLAYER_PREFS_TWITTER_USER_TOKEN_SECRET, response.TokenSecret);
				
				if (login_done != null) {
					login_done ();
				}
			}
			else
			{
				if (login_error != null)
				{
					login_error ("Login Failed!");
				}
			}
		}

		/// <summary>
		/// Writes empty strings over the saved keys, then reloads, so the in-memory response
		/// matches what is stored.
		/// </summary>
		public void Logout()
		{
			PlayerPrefs.SetString(PLAYER_PREFS_TWITTER_USER_ID, string.Empty);
			PlayerPrefs.SetString(PLAYER_PREFS_TWITTER_USER_SCREEN_NAME, string.Empty);
			PlayerPrefs.SetString(PLAYER_PREFS_TWITTER_USER_TOKEN, string.Empty);
			PlayerPrefs.SetString(PLAYER_PREFS_TWITTER_USER_TOKEN_SECRET, string.Empty);
			
			LoadTwitterUserInfo();
		}


		/// <summary>
		/// Does nothing when not logged in, and no callback fires; the empty first argument means
		/// no media is attached.
		/// </summary>
		public void PostTweet()
		{
			if(CheckLogin())
			{
				StartCoroutine(
					TwitterAPI.PostTweet(
						string.Empty, tweetMsg, CONSUMER_KEY,  CONSUMER_SECRET, m_AccessTokenResponse, new PostTweetCallback(OnPostTweet)
					)
				);
			}
		}

		/// <summary>
		/// Two steps: TwitterAPI uploads the image bytes from SDKManager, then OnPostTweetWithMedia
		/// posts tweetMsg with the returned media id.
		/// </summary>
		public void PostTweetWithImage()
		{
			if (CheckLogin ())
			{
				StartCoroutine(
					TwitterAPI.PostTweetWithImage(
						tweetMsg, CONSUMER_KEY,  CONSUMER_SECRET, SDKManager.instance.binaryImageNearest, m_AccessTokenResponse, new PostTweetWithMediaCallback(OnPostTweetWithMedia)
					)
				);
			}
		}

		/// <summary>
		/// Asks whether the logged-in user follows a fixed account name; the JSON reply is handled
		/// by OnCheckFollow.
		/// </summary>
		public void CheckFollow()
		{
			if(CheckLogin())
			{
				StartCoroutine(
					TwitterAPI.CheckFollow(
						GetUsername(), "ExampleStudio", CONSUMER_KEY,  CONSUMER_SECRET, m_AccessTokenResponse, new PostTweetCallback(OnCheckFollow)
						)
					);
			}
		}

		/// <summary>
		/// Expects JSON shaped relationship.source.following as a boolean; if the parse or the
		/// relationship object comes back null, neither follow_done nor follow_fail fires.
		/// </summary>
		void OnCheckFollow(bool success, string msg)
		{
			if(success)
			{
				Dictionary<string, object> dict = MiniJSON.Json.Deserialize(msg) as Dictionary<string, object>;
				if(dict != null)
				{
					Dictionary<string, object> relationship = dict["relationship"] as Dictionary<string, object>;
					if(relationship != null)
					{
						Dictionary<string, object> source = relationship["source"] as Dictionary<string, object>;
						if((bool)source["following"])
						{
							Debug.Log("OnCheckFollow : followed");
							if(follow_done != null)
							{
								follow_done();	
							}
						}
						else
						{
							Debug.Log("OnCheckFollow : Unfollowed");
							if(follow_fail != null)
							{
								follow_fail();	
							}
						}
					}
				}
			}
			else
			{
				Debug.Log("OnCheckFollow : " + success);
				if(follow_fail != null)
				{
					follow_fail();
				}
			}
		}

		void OnPostTweet(bool success, string msg)
		{
			if(success)
			{
				if(tweet_done != null)
				{
					tweet_done();	
				}
			}
			else
			{
				if(tweet_error != null)
				{
					tweet_error(msg);
				}
			}
		}

		/// <summary>
		/// Success with an empty media id matches neither branch, so no tweet is posted and no
		/// callback fires.
		/// </summary>
		void OnPostTweetWithMedia(bool success, string msg, string mediaId)
		{
			if(success && !string.IsNullOrEmpty(mediaId))
			{
				StartCoroutine(
					TwitterAPI.PostTweet(
						mediaId, tweetMsg, CONSUMER_KEY,  CONSUMER_SECRET, m_AccessTokenResponse, new PostTweetCallback(OnPostTweet)
						)
					);
			}
			if(!success)
			{
				if(tweet_error != null)
				{
					tweet_error(msg);
				}
			}

		}
        /// <summary>
        /// Needs no login: the caption plus optional store links, each on its own line, is
        /// URL-escaped as a whole and opened in the external browser on Twitter's web compose page.
        /// </summary>
        public void ShareTwitterByBrowserWithDefaultLink(string caption, bool isHaveAndroidLink, bool isHaveIOSLink)
        {
            string linkShare = caption;
            if (isHaveAndroidLink)
            {
                linkShare += "\n";
                linkShare += "http://play.google.com/store/apps/details?id=" + Application.bundleIdentifier;
            }
            if (isHaveIOSLink)
            {
                linkShare += "\n";
                linkShare += "http://itunes.apple.com/us/app/id" + SDKManager.instance.iosAppID;
            }
            linkShare = WWW.EscapeURL(linkShare);
            Application.OpenURL("https://twitter.com/home?status=" + linkShare);
        }

        ///Su dung trinh duyet ngoai cua DT de post twitter---- Ids la Link id android cua ban
        public void ShareTwitterByBrowserWithYourLink(string caption, string androidLink, string iosLink)
        {
            // Same flow as the default-link variant, but the caller supplies the links, each
            // labelled by platform; null or empty links are skipped.
            string linkShare = caption;
            if(!string.IsNullOrEmpty(androidLink))
            {
                linkShare += "\n";
                linkShare += "Android: " + androidLink;
            }
            if (!string.IsNullOrEmpty(iosLink))
            {
                linkShare += "\n";
                linkShare += "iOS: " + iosLink;
            }
            linkShare = WWW.EscapeURL(linkShare);
            Application.OpenURL("https://twitter.com/home?status=" + linkShare);
        }
    }
}
