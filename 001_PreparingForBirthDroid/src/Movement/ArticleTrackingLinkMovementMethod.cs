/*
 * Link movement method for ArticleTextView that records a Google Analytics event when a tracked
 * article link is touched, then always hands the touch to the standard link handling, so the link
 * still opens. It maps the touch point to a text offset and finds the clickable span there. If
 * that span's URL matches one of the view's article links, it reports the article's and the link's
 * analytics names.
 */
using Android.App;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using PreparingForBirth.Droid.Tracking;
using PreparingForBirth.Droid.Views;
using Java.Lang;
using System;
using System.Globalization;
using System.Linq;

namespace PreparingForBirth.Droid.Movement
{
    public class ArticleTrackingLinkMovementMethod : LinkMovementMethod
    {
        private readonly Activity _activity;

        public ArticleTrackingLinkMovementMethod(Activity activity)
        {
            _activity = activity;
        }

        public override bool OnTouchEvent(TextView widget, ISpannable buffer, MotionEvent e)
        {
            var tv = widget as ArticleTextView;
            if (tv == null) return base.OnTouchEvent(widget, buffer, e);

            // Only the release, which opens the link, is tracked; presses, moves and cancels go
            // straight to the base handler.
            if (e.Action != MotionEventActions.Up)
                return base.OnTouchEvent(widget, buffer, e);

            var x = (int)e.GetX();
            var y = (int)e.GetY();

            // Moves the touch point from view coordinates into text-layout coordinates: a touch at
            // x = 120 with 20 pixels of left padding and no scroll lands at layout x = 100.
            x -= tv.TotalPaddingLeft;
            y -= tv.TotalPaddingTop;

            x += tv.ScrollX;
            y += tv.ScrollY;

            var layout = tv.Layout;
            var line = layout.GetLineForVertical(y);
            var off = layout.GetOffsetForHorizontal(line, x);

            var link = ((ISpanned)buffer).GetSpans(off, off, Class.FromType(typeof(ClickableSpan)))
                .Cast<ClickableSpan>().ToArray();

            if (link.Length == 0) return base.OnTouchEvent(tv, buffer, e);

            var articleContainer = tv;
            var definition = articleContainer.ArticleDefinition;
            var urlSpan = link.First();
            var itemUrl = ((URLSpan)urlSpan).URL.ToLower(CultureInfo.InvariantCulture);
            // URLs are compared in lower case, so a difference in letter case does not stop a
            // match; a link not listed on the view goes untracked.
            var articleLink = articleContainer.Links.FirstOrDefault(o => o.Url.ToLower(CultureInfo.InvariantCulture).Equals(itemUrl));
            if (articleLink == null) return base.OnTouchEvent(tv, buffer, e);

            var name = definition.AnalyticsName;
            var linkName = articleLink.AnalyticsName;
            GaTracking.GaTrackEvent(string.Format(_activity.Resources.GetString(Resource.String.ga_article_link), name, linkName), _activity);

            return base.OnTouchEvent(widget, buffer, e);
        }
    }
}
