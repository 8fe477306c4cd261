using UnityEngine;
using Kogarasi.WebView;

/// <summary>
/// The two web pages: more games (webview) and the exit page that the back key opens (webview2).
/// Both ship in StreamingAssets and start hidden.
/// </summary>
public class WebViewTest : MonoBehaviour
{
	public static WebViewTest mee;
	public static bool ismoreGamesShowing;
	public WebViewComponent webview;
	public WebViewComponent webview2;

	void Awake()
	{
		mee = this;
		webview = gameObject.AddComponent<WebViewComponent>();
		webview.setCallback(new WebViewCallbackTest());
		webview.SetVisibility(false);
		webview2 = gameObject.AddComponent<WebViewComponent>();
		webview2.setCallback(new WebViewCallbackTest2());
		webview2.SetVisibility(false);
	}

	void Update()
	{
		if (Input.GetKeyDown("escape"))
		{
			webview2.LoadURL(page("exit.html"));
			webview2.SetVisibility(true);
			ismoreGamesShowing = true;
		}
	}

	public void moreGames()
	{
		webview.LoadURL(page("moregames.html"));
		webview.SetVisibility(true);
	}

	public void quitGame()
	{
		Application.Quit();
	}

	string page(string file)
	{
		return "file://" + Application.streamingAssetsPath + "/" + file;
	}
}
