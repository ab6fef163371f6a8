/*
 * Registers the device for push messages and turns incoming messages into one system notification.
 * GcmRegister runs the library's device check, manifest check and registration off the calling
 * thread. The library then calls back GcmService, which stores a new registration id in the app
 * repository and reports the event. Messages are ignored until an id is stored. Their url, text
 * and publication id become a notification that opens the url. Registration and the service
 * constructor share the receiver's sender list.
 */
using System;
using Android.Content;
using Android.App;
using Android.Support.V4.App;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Gcm.Client;
using PreparingForBirth.Droid;

namespace PreparingForBirth.Droid.GoogleCloudMessaging
{
    public class Gcm
    {
        public static void GcmRegister(PreparingForBirthApp context)
        {
            System.Threading.ThreadPool.QueueUserWorkItem(o =>
            {
                // All three calls run in this order on one pool thread, so the device and manifest
                // checks come before registration.
                GcmClient.CheckDevice(context);
                GcmClient.CheckManifest(context);
                GcmClient.Register(context, GcmBroadcastReceiver.SenderIds);
            });
        }
    }

    [Service]
    public class GcmService : GcmServiceBase
    {
        public GcmService()
            : base(GcmBroadcastReceiver.SenderIds)
        {
        }

        protected override void OnRegistered(Context context, string registrationId)
        {
            var application = (PreparingForBirthApp)context;
            var appContent = application.AppRepository.Get();
            // A repeated id is only logged, so saving and reporting happen once for each distinct
            // id.
            if (appContent.RemoteNotificationId == registrationId)
            {
                Console.WriteLine("GcmService.OnRegistered() - RegistrationId has already been saved. {0}", registrationId);
            }
            else
            {
                appContent.RemoteNotificationId = registrationId;
                application.AppRepository.Update(appContent);

                Console.WriteLine("GcmService.OnRegistered() - Saved RegistrationId: {0}", registrationId);

                application.ReportRegisterEvent(true);
            }
        }

        protected override void OnMessage(Context context, Intent intent)
        {
            var appContent = ((PreparingForBirthApp)context).AppRepository.Get();
            // Messages are dropped while no registration id has been stored.
            if (appContent.RemoteNotificationId == null)
            {
                return;
            }

            if (intent?.Extras == null)
            {
                return;
            }

            var title = intent.Extras.GetString("alert");
            var desc = intent.Extras.GetString("message");
            var url = intent.Extras.GetString("url");
            var publicationId = intent.Extras.GetString("publicationID");
            
            CreateNotification(title, desc, url, publicationId);
        }

        protected override void OnUnRegistered(Context context, string registrationId)
        {
        }

        protected override void OnError(Context context, string errorId)
        {
        }

        void CreateNotification(string title, string desc, string url, string publicationId)
        {
            var notificationManager = GetSystemService(NotificationService) as NotificationManager;
            url = url.Replace("//article/", "//articleFromNotification/");

            //Open activity
            var uiIntent = new Intent(Intent.ActionView);
            uiIntent.SetData(Android.Net.Uri.Parse(url));
            uiIntent.PutExtra("publicationId", publicationId);
            uiIntent.PutExtra("ContentId", url.Substring(url.LastIndexOf('/') + 1));

            // Big Style
            var builder = new NotificationCompat.Builder(this);
            var bigStyle = new NotificationCompat.BigTextStyle();
            bigStyle.SetBigContentTitle(Resources.GetString(Resource.String.AppName));
            bigStyle.BigText(desc);
            
            var largeIcon = BitmapFactory.DecodeResource(Resources, Resource.Mipmap.ic_launcher);

            var notification = builder.SetContentIntent(PendingIntent.GetActivity(this, 0, uiIntent, 0))
                .SetSmallIcon(Resource.Drawable.app_icon)
                .SetLargeIcon(largeIcon)
                .SetContentTitle(Resources.GetString(Resource.String.AppName))
                .SetTicker(desc)
                .SetContentText(desc)
                .SetDefaults((int)(Android.App.NotificationDefaults.Sound | Android.App.NotificationDefaults.Vibrate))
                .SetStyle(bigStyle)
                .SetAutoCancel(true)
                .Build();

            if (notificationManager != null)
            {
                // With the fixed id 1, each new notification replaces the one still showing
                // instead of stacking.
                notificationManager.Notify(1, notification);
            }
        }
    }

    [BroadcastReceiver(Permission=global::Gcm.Client.Constants.PERMISSION_GCM_INTENTS)]
    [IntentFilter(new[]{global::Gcm.Client.Constants.INTENT_FROM_GCM_MESSAGE}, Categories=new[]{"@PACKAGE_NAME@"})]
    [IntentFilter(new[]{global::Gcm.Client.Constants.INTENT_FROM_GCM_REGISTRATION_CALLBACK}, Categories=new[]{"@PACKAGE_NAME@"})]
    [IntentFilter(new[]{global::Gcm.Client.Constants.INTENT_FROM_GCM_LIBRARY_RETRY}, Categories=new[]{"@PACKAGE_NAME@"})]
    public class GcmBroadcastReceiver : GcmBroadcastReceiverBase<GcmService>
    {
        // Used by both Gcm.GcmRegister and the GcmService constructor, so registration and the
        // service share one sender list.
        public static string[] SenderIds = new string[] {"GCM_SENDER_ID_PLACEHOLDER"};
    }
}
