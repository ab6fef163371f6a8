using Android.Graphics;
using Android.Webkit;
using PreparingForBirth.Droid.Activities.PracticalAdvice;

public class ArticleWebViewClient : WebViewClient
{
	public override void OnPageFinished(WebView view, string url)
	{
		// Check if the article has been read
		if (((ArticleActivity)view.Context).HasBeenRead())
		{
			// Fire the toggleRead javascript function
			view.LoadUrl("javascript:window.P4B.toggleRead()");
		}
	}
}
