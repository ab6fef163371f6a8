/*
 * Handles page completion with no action, so no read-state script runs.
 */
using Android.Webkit;

public class DevelopmentArticleWebViewClient : WebViewClient
{
	public override void OnPageFinished(WebView view, string url)
	{
	}
}
