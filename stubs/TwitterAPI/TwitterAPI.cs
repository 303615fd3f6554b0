// Stand-in for Twitter's web API (a sign-in service): request token, PIN page, access token, tweets and follow check, simulated in-process.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using com.miralio.sdkminigame;

public delegate void TwitterRequestTokenCallback(bool success, TwitterRequestTokenResponse response);
public delegate void TwitterAccessTokenCallback(bool success, TwitterAccessTokenResponse response);
public delegate void PostTweetCallback(bool success, string response);
public delegate void PostTweetWithMediaCallback(bool success, string response, string mediaId);

public static class TwitterAPI
{
	// The account that authorizes on the PIN page, and the screen names it follows: the host may set them.
	public static string ScreenName = "player";
	public static HashSet<string> Following = new HashSet<string>();

	const string AuthorizationURL = "https://api.twitter.com/oauth/authorize?oauth_token={0}";
	static readonly Dictionary<string, string> pins = new Dictionary<string, string>();   // request token -> PIN its page shows
	static readonly Dictionary<string, int> media = new Dictionary<string, int>();        // media id -> image bytes

	public static string GetAuthorizationURL()
	{
		return AuthorizationURL;
	}

	// Publishes the token's authorization page, with its PIN in a <code> element, for the web view.
	public static IEnumerator GetRequestToken(string consumerKey, string consumerSecret, TwitterRequestTokenCallback callback)
	{
		if (string.IsNullOrEmpty(consumerKey) || string.IsNullOrEmpty(consumerSecret))
		{
			callback(false, null);
			yield break;
		}
		TwitterRequestTokenResponse response = new TwitterRequestTokenResponse { Token = Guid.NewGuid().ToString("N"), TokenSecret = Guid.NewGuid().ToString("N") };
		string pin = RandomNumberGenerator.GetInt32(10000000).ToString("D7");
		pins[response.Token] = pin;
		UniWebView.Pages[string.Format(AuthorizationURL, response.Token)] = "<html><body><p>" + ScreenName + ", enter this PIN to finish signing in:</p><code>" + pin + "</code></body></html>";
		callback(true, response);
	}

	public static IEnumerator GetAccessToken(string consumerKey, string consumerSecret, string requestToken, string pin, TwitterAccessTokenCallback callback)
	{
		string shown;
		if (requestToken == null || !pins.TryGetValue(requestToken, out shown) || shown != pin)
		{
			callback(false, null);
			yield break;
		}
		pins.Remove(requestToken);
		callback(true, new TwitterAccessTokenResponse { UserId = Sign(consumerKey, "id " + ScreenName).Substring(0, 10), ScreenName = ScreenName, Token = Sign(consumerKey, ScreenName), TokenSecret = Sign(consumerKey, "secret " + ScreenName) });
	}

	public static IEnumerator PostTweet(string mediaId, string text, string consumerKey, string consumerSecret, TwitterAccessTokenResponse user, PostTweetCallback callback)
	{
		if (!SignedIn(consumerKey, user))
		{
			callback(false, "Could not authenticate you.");
			yield break;
		}
		Engine.Record("twitter: tweet '" + text + "'" + (string.IsNullOrEmpty(mediaId) ? "" : " with image (" + media[mediaId] + " bytes)"));
		callback(true, text);
	}

	// Uploads the image only; the tweet carrying it is a PostTweet with the returned media id.
	public static IEnumerator PostTweetWithImage(string text, string consumerKey, string consumerSecret, byte[] image, TwitterAccessTokenResponse user, PostTweetWithMediaCallback callback)
	{
		if (!SignedIn(consumerKey, user) || image == null)
		{
			callback(false, "Could not upload the image.", null);
			yield break;
		}
		string mediaId = Guid.NewGuid().ToString("N");
		media[mediaId] = image.Length;
		callback(true, text, mediaId);
	}

	public static IEnumerator CheckFollow(string sourceScreenName, string targetScreenName, string consumerKey, string consumerSecret, TwitterAccessTokenResponse user, PostTweetCallback callback)
	{
		if (!SignedIn(consumerKey, user))
		{
			callback(false, "Could not authenticate you.");
			yield break;
		}
		callback(true, "{\"relationship\":{\"source\":{\"following\":" + (Following.Contains(targetScreenName) ? "true" : "false") + "}}}");
	}

	// Access tokens are derived from the screen name, keyed by the app, so a session saved before a restart still signs in.
	static bool SignedIn(string consumerKey, TwitterAccessTokenResponse user)
	{
		return !string.IsNullOrEmpty(consumerKey) && user != null && !string.IsNullOrEmpty(user.ScreenName) && user.Token == Sign(consumerKey, user.ScreenName);
	}

	static string Sign(string consumerKey, string text)
	{
		return Convert.ToHexString(HMACSHA256.HashData(Encoding.UTF8.GetBytes(consumerKey), Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
	}
}
