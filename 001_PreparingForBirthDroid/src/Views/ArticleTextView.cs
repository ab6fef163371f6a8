using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using PreparingForBirth.Shared.Models.PracticalAdvice;

namespace PreparingForBirth.Droid.Views
{
    public class ArticleTextView : TextView
    {
        /*
         * Having article definition at this level allows me to 
         * find out the heading for inserting a practical advice bookmark.
         */
        public ArticleDefinition ArticleDefinition { get; set; }

        public List<ArticleLink> Links { get; set; }

        protected ArticleTextView(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ArticleTextView(Context context) : base(context)
        {
        }

        public ArticleTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ArticleTextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }
    }
}
