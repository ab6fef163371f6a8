/*
 * Bridges JavaScript calls from an article web page back into the hosting ArticleActivity. Each
 * class keeps the Context it was built with. When page script invokes its exported Run, or
 * CustomInvoke, it casts that Context to ArticleActivity and calls the matching activity method.
 * They must therefore be constructed with an ArticleActivity, or the cast throws
 * InvalidCastException.
 */
using System;
using Java.Interop;
using Android.Content;
using Android.Webkit;
using PreparingForBirth.Droid.Activities.PracticalAdvice;
using Object = Java.Lang.Object;

public class Call : Object, Java.Lang.IRunnable
{
    private Context context;

    public Call(Context context)
    {
        this.context = context;
    }

    [Export]
    [JavascriptInterface]
    public void Run()
    {
        ((ArticleActivity)this.context).Call();
    }
}

public class MarkAsRead : Object, Java.Lang.IRunnable
{
    private Context context;

    public MarkAsRead(Context context)
    {
        this.context = context;
    }

    [Export]
    [JavascriptInterface]
    public void Run()
    {
        ((ArticleActivity)this.context).MarkAsRead();
    }
}

public class ReadNext : Object, Java.Lang.IRunnable
{
    private Context context;

    public ReadNext(Context context)
    {
        this.context = context;
    }

	[Export]
	[JavascriptInterface]
	public void Run()
	{
    }
		
	/// <summary>
	/// Script calls this by the name CustomInvoke and passes the content id, which goes unchanged
	/// to the activity's ReadNext.
	/// </summary>
	[Export("CustomInvoke")]
	[JavascriptInterface]
	public void CustomInvoke(string contentId)
	{
    
		((ArticleActivity)this.context).ReadNext(contentId);
	}
}

public class LiveChat : Object, Java.Lang.IRunnable
{
    private Context context;

    public LiveChat(Context context)
    {
        this.context = context;
    }

    [Export]
    [JavascriptInterface]
    public void Run()
    {
        ((ArticleActivity) this.context).LiveChat();
    }
}
