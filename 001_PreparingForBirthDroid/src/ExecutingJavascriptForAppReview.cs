/*
 * Exposes app-review actions to page script. Each object's exported Run hands off to a static
 * AppReviewService call: opening the app store, loading a feedback email, or removing the rating
 * prompt for the current week. The store and email handlers pass along the Context they were built
 * with, while the prompt remover passes nothing to the service.
 */
using System;
using Android.Content;
using Android.Webkit;
using Java.Interop;
using PreparingForBirth.Droid.Services;

public class GotoAppStore : Java.Lang.Object, Java.Lang.IRunnable
{
    private readonly Context _context;

    public GotoAppStore(Context context)
    {
        _context = context;
    }

    [Export]
    [JavascriptInterface]
    public void Run()
    {
        AppReviewService.LetsGoToTheAppStore(_context);
    }
}

public class SendEmail : Java.Lang.Object, Java.Lang.IRunnable
{
    private readonly Context _context;

    public SendEmail(Context context)
    {
        _context = context;
    }

    [Export]
    [JavascriptInterface]
    public void Run()
    {
        AppReviewService.LoadFeedbackEmail(_context);
    }
}

public class RemovePromptFromArticle : Java.Lang.Object, Java.Lang.IRunnable
{
    private readonly Context _context;
    private readonly string _articleName;

    public RemovePromptFromArticle(Context context, string articleName)
    {
        _context = context;
        _articleName = articleName;
    }

    [Export]
    [JavascriptInterface]
    public void Run()
    {
        AppReviewService.RemoveRatingPromptFromCurrentWeek();
    }
}
