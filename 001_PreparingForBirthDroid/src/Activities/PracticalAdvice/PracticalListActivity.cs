/*
 * Fragment listing practical-advice articles grouped under section headers, built from the advice
 * repository. The list is rebuilt on every resume, so the read markers reflect articles viewed
 * since the last visit. Setting ContentId before a resume marks an article to open automatically
 * once the list is built. Opening any article clears that request, records an analytics event and
 * starts ArticleActivity with the article's content id.
 */
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using PreparingForBirth.Droid.Font;
using PreparingForBirth.Droid.Tracking;
using PreparingForBirth.Shared.Models.PracticalAdvice;
using ArticleDefinition = PreparingForBirth.Shared.Models.PracticalAdvice.ArticleDefinition;

namespace PreparingForBirth.Droid.Activities.PracticalAdvice
{
    [Activity(Label = "Practical advice", Theme = "@style/Theme.Absg2", ScreenOrientation = ScreenOrientation.Portrait)]
    public class PracticalListActivity : SectionFragment
    {
        /// <summary>
        /// Content id of an article to open automatically; empty or null turns this off.
        /// ArticleOpen clears it, so coming back to the fragment does not reopen the article.
        /// </summary>
        public string ContentId = "";

        private LinearLayout _rootLayout;
        private PracticalAdviceHelper _paHelper;
        /// <summary>
        /// Set in PopulateList when an article's ContentId matches; if several articles match, the
        /// last one wins.
        /// </summary>
        private ArticleDefinition _articleToOpenAutomatically = null;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.practical_list, container, false);

            _paHelper = new PracticalAdviceHelper(AppContext);

            _rootLayout = view.FindViewById<LinearLayout>(Resource.Id.rootLayout);

            GaTracking.GaTrackScreenName("Advice", AppContext);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Rebuilt on each resume so read markers update after returning from an article; the
            // casts below assume the host is RootTabActivity.
            PopulateList();

            //swap toolbar title
            ((RootTabActivity)Activity).UpdateToolbar(Resource.String.practical_title, true);
            //swap tab icon
            ((RootTabActivity)Activity).UpdatePracticalListTabIcon();

            // The delayed call checks IsAdded and the pending article again, because within the
            // 500 ms the fragment may have been detached or the article opened by a tap.
            if (_articleToOpenAutomatically != null)
            {
                //Delay in the event of an automatic opening of the Article
                //Otherwise it will appear blank.
                _rootLayout.PostDelayed(() => { if (IsAdded && _articleToOpenAutomatically != null) ArticleOpen(_articleToOpenAutomatically); }, 500);
            }
        }

        private void PopulateList()
        {
            // Clears earlier rows so that repeated resumes don't duplicate entries.
            _rootLayout.RemoveAllViews();

            var adviceSections = AppContext.AdviceRepository.GetArticleSections();

            foreach (var adviceSection in adviceSections)
            {
                _rootLayout.AddView(CreateSectionView(adviceSection));

                foreach (var articleDefintion in adviceSection.Articles)
                {
                    // An empty or null ContentId never matches.
                    if (!string.IsNullOrEmpty(ContentId) && articleDefintion.ContentId == ContentId)
                    {
                        _articleToOpenAutomatically = articleDefintion;
                    }

                    _rootLayout.AddView(CreateArticleView(articleDefintion));
                }
            }
        }

        private View CreateSectionView(AdviceSection adviceSection)
        {
            var view = LayoutInflater.From(AppContext).Inflate(Resource.Layout.practical_list_item_section, null);

            var sectionLabel = view.FindViewById<TextView>(Resource.Id.sectionLabel);

            sectionLabel.SetText(adviceSection.Title, TextView.BufferType.Normal);

            sectionLabel.Typeface = FontFactory.GetTypeface(AppContext);
            // The section label reuses the shared typeface in bold.
            sectionLabel.SetTypeface(sectionLabel.Typeface, TypefaceStyle.Bold);

            return view;
        }

        private View CreateArticleView(ArticleDefinition articleDefinition)
        {
            var view = LayoutInflater.From(AppContext).Inflate(Resource.Layout.practical_list_item, null);

            var button = view.FindViewById<Button>(Resource.Id.summaryText);
            var buttonRight = view.FindViewById<TextView>(Resource.Id.buttonRight);
            var userImageView = view.FindViewById<ImageView>(Resource.Id.userImageView);
            var linearLayout = view.FindViewById<LinearLayout>(Resource.Id.removeMeTest);

            button.SetText(articleDefinition.Title, TextView.BufferType.Normal);

            //Don't change capital letters
            button.TransformationMethod = null;
            buttonRight.TransformationMethod = null;

            Drawable drawable;
            // The image is loaded from the app assets under content/, and the stream is disposed
            // once the drawable has been decoded.
            using (var image = AppContext.Assets.Open("content/" + articleDefinition.ImageName))
            {
                drawable = Drawable.CreateFromStream(image, null);
            }

            userImageView.SetImageDrawable(drawable);

            button.Typeface = FontFactory.GetTypeface(AppContext);
            button.SetTypeface(button.Typeface, TypefaceStyle.Normal);

            buttonRight.Typeface = FontFactory.GetTypeface(AppContext);
            buttonRight.SetTypeface(button.Typeface, TypefaceStyle.Normal);

            // Read articles show the right-hand marker faintly at 0.4 alpha; unread ones hide it
            // at 0 alpha while keeping its layout space.
            buttonRight.Alpha = _paHelper.HasReadArticle(articleDefinition.ContentId)  ? 0.4f : 0.0f;

            // The title button, the image and the row container all open the same article.
            button.Click += (a, b) => ArticleOpen(articleDefinition);
            userImageView.Click += (a, b) => ArticleOpen(articleDefinition);
            linearLayout.Click += (a, b) => ArticleOpen(articleDefinition);

            return view;
        }


        private void ArticleOpen(ArticleDefinition articleDefinition)
        {
            // Clears the auto-open request first, so the pending delayed call and later resumes
            // skip it.
            ContentId = null;
            _articleToOpenAutomatically = null;

            // The analytics event name is a resource format string filled with the article's
            // AnalyticsName.
            GaTracking.GaTrackEvent(string.Format(Resources.GetString(Resource.String.ga_viewedPracticalAdviceArticle), articleDefinition.AnalyticsName),
            AppContext);

            var intent = new Intent(AppContext, typeof(ArticleActivity));

            intent.PutExtra(ArticleActivity.IntentContentIdKey, articleDefinition.ContentId);

            StartActivity(intent);

            // Slide-up transition for the article screen opening over the tab host.
            Activity.OverridePendingTransition(Resource.Animation.slide_in_up, Resource.Animation.slide_out_up);
        }

    }

}
