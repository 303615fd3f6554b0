// Stand-in for the UniWebView browser plug-in: only what TwitterManager drives; a page exists only if its host put it in Pages.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class UniWebView : MonoBehaviour
{
	public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
	public delegate void EvalJavaScriptFinishedDelegate(UniWebView webView, string result);
	public delegate bool WebViewShouldCloseDelegate(UniWebView webView);

	// The web as this browser sees it, url -> HTML. The host and the Twitter stand-in put pages here.
	public static readonly Dictionary<string, string> Pages = new Dictionary<string, string>();

	public string url;
	public bool autoShowWhenLoadComplete;
	public event LoadCompleteDelegate OnLoadComplete;
	public event EvalJavaScriptFinishedDelegate OnEvalJavaScriptFinished;
	public event WebViewShouldCloseDelegate OnWebViewShouldClose;

	public bool Visible { get; private set; }
	string page;
	readonly List<string> scripts = new List<string>();

	public void Load()
	{
		scripts.Clear();
		bool success = Pages.TryGetValue(url, out page);
		if (success && autoShowWhenLoadComplete)
			Show();
		OnLoadComplete?.Invoke(this, success, success ? null : "Page not found: " + url);
	}

	public void Show()
	{
		if (!Visible)
			Engine.Record("webview: shown " + url);
		Visible = true;
	}

	public void Hide()
	{
		if (Visible)
			Engine.Record("webview: hidden " + url);
		Visible = false;
	}

	public void AddJavaScript(string script)
	{
		scripts.Add(script);
	}

	// Only getProtocol(), the function TwitterManager injects, is answered: the inner HTML of the page's first <code>, or "".
	public void EvaluatingJavaScript(string script)
	{
		Match code = Regex.Match(page ?? "", "<code[^>]*>(.*?)</code>", RegexOptions.Singleline);
		bool defined = scripts.Exists(s => s.Contains("function getProtocol()"));
		OnEvalJavaScriptFinished?.Invoke(this, script == "getProtocol()" && defined && code.Success ? code.Groups[1].Value : "");
	}
}
