// Stand-in for the web view plug-in (namespace Kogarasi.WebView), a native view: it renders nothing.
// LoadURL hands the url to the callback's onLoadStart, then onLoadFinish; following a link in the
// page is LoadURL of the link. The view keeps its url and visibility for a run to show.
using UnityEngine;

namespace Kogarasi.WebView
{
	public interface IWebViewCallback
	{
		void onLoadStart(string url);
		void onLoadFinish(string url);
		void onLoadFail(string url);
	}

	public class WebViewComponent : MonoBehaviour
	{
		IWebViewCallback callback;
		public string url = "";
		public bool visible;

		public void setCallback(IWebViewCallback callback) { this.callback = callback; }

		public void LoadURL(string url)
		{
			this.url = url;
			if (callback != null)
			{
				callback.onLoadStart(url);
				callback.onLoadFinish(url);
			}
		}

		public void SetVisibility(bool visibility) { visible = visibility; }
	}
}
