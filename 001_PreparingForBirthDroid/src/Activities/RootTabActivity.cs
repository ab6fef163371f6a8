/*
 * The tab host. A tap on one of the five bottom tabs replaces the screen in root_list; the rate
 * button beside the Settings toolbar title shows the opinion page (which keeps that title). A "ShowEvents" extra (reminder
 * notification) opens the organiser on its events page, a "Tab" extra opens that tab.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using PreparingForBirth.Droid.Activities.ContractionTimer;
using PreparingForBirth.Droid.Activities.Home;
using PreparingForBirth.Droid.Activities.MyOrganiser;
using PreparingForBirth.Droid.Activities.PracticalAdvice;
using PreparingForBirth.Droid.Activities.Settings;
using PreparingForBirth.Droid.Activities.YourOpinionCounts;
using Fragment = Android.Support.V4.App.Fragment;

namespace PreparingForBirth.Droid.Activities
{
    [Activity(Theme = "@style/Theme.Absg2", ScreenOrientation = ScreenOrientation.Portrait)]
    public class RootTabActivity : BaseActivity
    {
        /// <summary>
        /// Intent extra that holds the tab index to open. Values 0 to 4 are the bottom tabs, and
        /// any value ShowTab does not map opens Home.
        /// </summary>
        public static string IntentTabKey = "Tab";

        /// <summary>
        /// The four arrays are parallel: index i in each belongs to bottom tab i, the same number
        /// ShowTab takes.
        /// </summary>
        private static readonly int[] TabIds = { Resource.Id.tab1, Resource.Id.tab2, Resource.Id.tab3, Resource.Id.tab4, Resource.Id.tab5 };
        private static readonly int[] TabIconIds = { Resource.Id.tab1_icon, Resource.Id.tab2_icon, Resource.Id.tab3_icon, Resource.Id.tab4_icon, Resource.Id.tab5_icon };
        private static readonly int[] SelectedIcons = { Resource.Drawable.Nav_icons_v2_Today_icon_Selected, Resource.Drawable.Nav_icons_v2_Advice_icon_Selected, Resource.Drawable.Nav_icons_v2_Timer_icon_Selected, Resource.Drawable.Nav_icons_v2_Organiser_icon_Selected, Resource.Drawable.Nav_icons_v2_Settings_icon_Selected };
        private static readonly int[] UnselectedIcons = { Resource.Drawable.Nav_icons_v2_Today_icon_Unselected, Resource.Drawable.Nav_icons_v2_Advice_icon_Unselected, Resource.Drawable.Nav_icons_v2_Timer_icon_Unselected, Resource.Drawable.Nav_icons_v2_Organiser_icon_Unselected, Resource.Drawable.Nav_icons_v2_Settings_icon_Unselected };

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.ViewPager_Root);

            for (var i = 0; i < TabIds.Length; i++)
            {
                // Copies the loop counter. A for loop shares one variable across all iterations,
                // so without this copy every handler would see the final value 5.
                var tab = i;
                FindViewById(TabIds[i]).Click += (sender, e) => ShowTab(tab);
            }

            // Index 5 has no bottom tab; this button is the only way to reach it.
            FindViewById(Resource.Id.btnRate).Click += (sender, e) => ShowTab(5);

            var showEvents = Intent.GetBooleanExtra("ShowEvents", false);
            // ShowEvents takes priority over the Tab extra: it opens index 3 with the organiser
            // set to its second page.
            ShowTab(showEvents ? 3 : Intent.GetIntExtra(IntentTabKey, 0), showEvents);
        }

        private void ShowTab(int tab, bool showEvents = false)
        {
            Fragment fragment;
            switch (tab)
            {
                case 1: fragment = new PracticalListActivity(); break;
                case 2: fragment = new ContractionTimerActivity(); break;
                // CurrentTab 1 selects the events page and 0 the default page.
                case 3: fragment = new OrganiserRootActivity { CurrentTab = showEvents ? 1 : 0 }; break;
                case 4: fragment = new SettingsListActivity(); break;
                case 5: fragment = new YourOpinionCountsActivity(); break;
                default: fragment = new HomeActivity(); break;
            }

            // The opinion page is a sub-page of Settings: back returns to Settings. A tab leaves it first.
            SupportFragmentManager.PopBackStack();
            // Replace drops whatever screen root_list held, so each tap builds a new fragment.
            var transaction = SupportFragmentManager.BeginTransaction().Replace(Resource.Id.root_list, fragment);
            // Only the opinion page goes on the back stack, so back from it returns to Settings.
            // The tabs add no entries.
            if (tab == 5) transaction.AddToBackStack(null);
            transaction.Commit();
        }

        /// <summary>
        /// Called by the hosted screens. When showToolbar is false, container1 is hidden; the title
        /// is set either way.
        /// </summary>
        public void UpdateToolbar(int titleStringRes, bool showToolbar = false)
        {
            FindViewById(Resource.Id.container1).Visibility = showToolbar ? ViewStates.Visible : ViewStates.Gone;
            FindViewById<TextView>(Resource.Id.my_awesome_toolbar).Text = GetString(titleStringRes);
            // The rate button shows only while the title is the Settings title. The opinion page
            // keeps that title, so the button stays visible there too.
            FindViewById(Resource.Id.btnRate).Visibility = titleStringRes == Resource.String.settings_title ? ViewStates.Visible : ViewStates.Gone;
        }

        public void UpdateHomeTabIcon()
        {
            SelectTabIcon(0);
        }

        public void UpdatePracticalListTabIcon()
        {
            SelectTabIcon(1);
        }

        public void UpdateTimerActivityTabIcon()
        {
            SelectTabIcon(2);
        }

        public void UpdateOrganiserTabIcon()
        {
            SelectTabIcon(3);
        }

        public void UpdateSettingsTabIcon()
        {
            SelectTabIcon(4);
        }

        /// <summary>
        /// Gives the chosen icon its selected image and every other icon its unselected one. When
        /// selected is 0 to 4, exactly one icon is highlighted.
        /// </summary>
        private void SelectTabIcon(int selected)
        {
            for (var i = 0; i < TabIconIds.Length; i++)
            {
                FindViewById<ImageView>(TabIconIds[i]).SetImageResource(i == selected ? SelectedIcons[i] : UnselectedIcons[i]);
            }
        }

        /// <summary>
        /// Hides the bottom bar footer1; ShowNav makes it visible again.
        /// </summary>
        public void HideNav()
        {
            FindViewById(Resource.Id.footer1).Visibility = ViewStates.Gone;
        }

        public void ShowNav()
        {
            FindViewById(Resource.Id.footer1).Visibility = ViewStates.Visible;
        }
    }
}
