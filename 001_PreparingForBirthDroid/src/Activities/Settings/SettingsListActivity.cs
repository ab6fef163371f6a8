using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using PreparingForBirth.Droid.Font;
using PreparingForBirth.Droid.GoogleCloudMessaging;
using PreparingForBirth.Droid.Tracking;
using PreparingForBirth.Droid.Utils;
using PreparingForBirth.Droid.Views;
using Fragment = Android.Support.V4.App.Fragment;
using ScaleAnimation = Android.Views.Animations.ScaleAnimation;

namespace PreparingForBirth.Droid.Activities.Settings
{
    [Activity(Label = "Settings", Theme = "@style/Theme.Cyvoria2", ScreenOrientation = ScreenOrientation.Portrait)]
	public class SettingsListActivity : SectionFragment
	{
        private TextView _pickDateButton;
        /// <summary>
        /// The due date shown on screen and used as the picker's starting value. It defaults to
        /// today when the user has none stored.
        /// </summary>
        private DateTime _edd;
        private int _hiddenViewCount;
        private EditText _debugOutputField;
        private Switch _notificationButton;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.settings_list, container, false);

            var user = AppContext.UserRepository.Get();
            _edd = user.EstimatedDueDate ?? DateTime.Now;

			var datePickerButton = view.FindViewById<TableRow>(Resource.Id.date_picker_table_row);
			datePickerButton.Click += pickDateButton_Click;

			TextView dueDateLabel = view.FindViewById<TextView>(Resource.Id.due_date_label);
			dueDateLabel.SetTypeface(FontFactory.GetTypeface(AppContext), TypefaceStyle.Normal);

			_pickDateButton = view.FindViewById<TextView>(Resource.Id.dateButton);
			_pickDateButton.Text = _edd.ToLongDateString();
			_pickDateButton.SetTypeface(FontFactory.GetTypeface(AppContext), TypefaceStyle.Normal);

            _debugOutputField = view.FindViewById<EditText>(Resource.Id.debug_output);

			var termsButton = view.FindViewById<Button>(Resource.Id.btnTerms);
			termsButton.SetTypeface(FontFactory.GetTypeface(AppContext), TypefaceStyle.Normal);
			termsButton.Click += termsButton_Click;
			view.FindViewById(Resource.Id.btnLicense).Click += licenseButton_Click;
			view.FindViewById(Resource.Id.btnNotifications).Click += notificationsPageButton_Click;

			TextView sideNotificationLabel = view.FindViewById<TextView>(Resource.Id.side_notification_label);
			sideNotificationLabel.SetTypeface(FontFactory.GetTypeface(AppContext), TypefaceStyle.Bold);

			TextView sideNotificationDesc = view.FindViewById<TextView>(Resource.Id.side_notification_description);
			sideNotificationDesc.SetTypeface(FontFactory.GetTypeface(AppContext), TypefaceStyle.Normal);

		    _notificationButton = view.FindViewById<Switch>(Resource.Id.notifications_switch);
            _notificationButton.SetTypeface(FontFactory.GetTypeface(AppContext), TypefaceStyle.Normal);
            _notificationButton.Click += notificationsButton_Click;
            
            string deviceOsVersion = Android.OS.Build.VERSION.Release;
            // The version name and code both come from the installed package's info.
            string appVersionName = AppContext.PackageManager.GetPackageInfo(AppContext.PackageName, 0).VersionName;
            int appVersionCode = AppContext.PackageManager.GetPackageInfo(AppContext.PackageName, 0).VersionCode;

            TextView versionNumberField = view.FindViewById<TextView>(Resource.Id.versionnumber);
            // Produces "Version {name}, Build {code}, Android {release}", with ", Debug" appended
            // in debug builds.
            string appInfo = string.Format("Version {0}, Build {1}, Android {2}{3}", appVersionName, appVersionCode, deviceOsVersion, AppContext.IsDebug ? ", Debug" : "");
            versionNumberField.Text = appInfo;

            var appCopyrightView = view.FindViewById(Resource.Id.copyright);
            appCopyrightView.Click += hiddenView_Click;
            appCopyrightView.LongClick += hiddenView_LongClick;

            GaTracking.GaTrackScreenName("Options", AppContext);

			return view;
		}

		public override void OnResume()
		{
			base.OnResume();
            ((RootTabActivity)(Activity)).UpdateToolbar(Resource.String.settings_title, true);
            // Stop any other selected menu item(s).
            ((RootTabActivity) (Activity)).UpdateSettingsTabIcon();

		    var app = AppContext.AppRepository.Get();
            // The switch shows as on whenever a push token is stored, whatever the user last
            // toggled.
            _notificationButton.Checked = app.RemoteNotificationId != null;
		}

		private void DatePicker_OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
		{
		    var user = AppContext.UserRepository.Get();
            // e.Date is the picked date. The change is saved to the repository first, then the
            // label, the cached _edd and the tracking calls follow.
            user.EstimatedDueDate = e.Date;
		    AppContext.UserRepository.Update(user);

            _pickDateButton.Text = e.Date.ToLongDateString();
			_edd = e.Date;
            GaTracking.GaTrackEvent(Resource.String.GaEventMenuOptionsEdd, AppContext);
            // Reports a register event with true after every date change. This is the same call
            // the notification switch makes with false when it is turned off.
            AppContext.ReportRegisterEvent(true);
		}

        private void hiddenView_LongClick(object sender, View.LongClickEventArgs e)
        {
            // A long press after exactly 10 taps resets the app. The count is cleared first, so
            // the check for 11 below cannot also match.
            if (_hiddenViewCount == 10)
            {
                _hiddenViewCount = 0;
                AppContext.ResetApp();
            }

            // A long press after exactly 11 taps shows the push token, or "No Push token" when
            // none is stored, in the hidden debug field and on the console.
            if (_hiddenViewCount == 11)
            {
                _hiddenViewCount = 0;

                var app = AppContext.AppRepository.Get();
                string output;
                if (app.RemoteNotificationId != null)
                {
                    output = string.Format("Push token: {0}", app.RemoteNotificationId);
                    Console.WriteLine(output);
                }
                else
                {
                    output = "No Push token";
                }

                _debugOutputField.Text = output;
                _debugOutputField.Visibility = ViewStates.Visible;
                Console.WriteLine(output);
            }
        }

        private void hiddenView_Click(object sender, EventArgs e)
        {
            _hiddenViewCount++;
            Console.WriteLine(string.Format("Hidden view click # {0}", _hiddenViewCount));
        }

        private void termsButton_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            // Same steps as ShowSettingDetail, plus a tracking event for the terms page.
            Intent intent = new Intent(AppContext, typeof(SettingsDetailActivity));
            intent.PutExtra("settingType", "terms");
            intent.PutExtra("settingName", button.Text);
            StartActivity(intent);

            GaTracking.GaTrackEvent(Resource.String.GaEventMenuOptionsT_C, AppContext);
        }

        private void licenseButton_Click(object sender, EventArgs e)
        {
            // The license and notifications views are looked up without a type, so they must be
            // Buttons for this cast. Their text becomes the title of the detail page.
            ShowSettingDetail("license", (Button)sender);
        }

        private void notificationsPageButton_Click(object sender, EventArgs e)
        {
            ShowSettingDetail("notifications", (Button)sender);
        }

        private void ShowSettingDetail(string settingType, Button button)
        {
            Intent intent = new Intent(AppContext, typeof(SettingsDetailActivity));
            intent.PutExtra("settingType", settingType);
            intent.PutExtra("settingName", button.Text);
            StartActivity(intent);
        }

        private void notificationsButton_Click(object sender, EventArgs e)
        {
            // A Switch toggles before it raises Click, so Checked already holds the new state.
            if (((Switch) sender).Checked)
            {
                Common.Toaster("Push notifications are on", AppContext, false, 0, -200, GravityFlags.Center);
                // Turning the switch on starts push registration, and turning it off reports a
                // register event with false.
                GoogleCloudMessaging.Gcm.GcmRegister(AppContext);
            }
            else
            {
                Common.Toaster("Push notifications are off", AppContext, false, 0, -200, GravityFlags.Center);
                AppContext.ReportRegisterEvent(false);
            }

            GaTracking.GaTrackEvent(Resource.String.GaEventMenuOptionsNotification, AppContext);
        }

        private void pickDateButton_Click(object sender, EventArgs e)
        {
            // DatePickerDialog takes a zero-based month while DateTime.Month is one-based, so
            // March (3) is passed as 2.
            new DatePickerDialog(Activity, Resource.Style.DatePickerTheme, DatePicker_OnDateSet, _edd.Year, _edd.Month - 1, _edd.Day).Show();
        }
    }
}
