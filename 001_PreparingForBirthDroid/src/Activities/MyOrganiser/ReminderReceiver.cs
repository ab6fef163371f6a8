/*
 * Turns a reminder broadcast into a notification. The intent's message, title and code extras
 * supply the text and the notification id. Tapping the notification opens the organiser on top of
 * MainActivity in a rebuilt back stack, with a ShowEvents flag set.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Java.Lang;
using Android.Support.V4.App;
using Android.Graphics;

namespace PreparingForBirth.Droid.Activities.MyOrganiser
{
    [BroadcastReceiver]
    public class ReminderReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            string message = intent.GetStringExtra("message");
            string title = intent.GetStringExtra("title");
            // A missing code falls back to -1, which then becomes the notification id.
            int code = intent.GetIntExtra("code", -1);

            Console.WriteLine(intent.GetStringExtra("message") + " " + intent.GetStringExtra("title") + " " + intent.GetStringExtra("code"));

            var stackBuilder = Android.App.TaskStackBuilder.Create(context);
            stackBuilder.AddNextIntent(new Intent(context, typeof(MainActivity)));
            Intent resultIntent = new Intent(context, typeof(RootTabActivity));
            resultIntent.PutExtra("ShowEvents", true);
            stackBuilder.AddNextIntent(resultIntent);
            // Request code 0 with UpdateCurrent means every reminder shares one pending intent,
            // which is refreshed each time rather than duplicated.
            PendingIntent resultPendingIntent = stackBuilder.GetPendingIntent(0, PendingIntentFlags.UpdateCurrent);

            var resultPendingIntent2 = PendingIntent.GetActivity(context, code, new Intent(), PendingIntentFlags.CancelCurrent);

            NotificationManagerCompat notificationManager = NotificationManagerCompat.From(context);

            // Create big text style for the ability to expand the notification on Wear enabled devices
            NotificationCompat.BigTextStyle bigStyle = new NotificationCompat.BigTextStyle();
            bigStyle.BigText(message);

            int resId = Resource.Drawable.baby;

            // On wearables the notification shows the baby drawable as its background.
            NotificationCompat.WearableExtender myExtender = new NotificationCompat.WearableExtender()
                .SetBackground(BitmapFactory.DecodeResource(context.Resources, resId));

            Android.Net.Uri uri = Android.Media.RingtoneManager.GetDefaultUri(Android.Media.RingtoneType.Notification);
            // The timestamp shown on the notification is the moment it is posted, not the event
            // time.
            long when = JavaSystem.CurrentTimeMillis();
            Notification notification = new NotificationCompat.Builder(context)
                .SetContentIntent(resultPendingIntent)
                .SetSmallIcon(Resource.Drawable.baby)
                .SetContentTitle(title)
                .SetContentText(message)
                .SetStyle(bigStyle)
                .SetSound(uri)
                .SetWhen(when)
                .SetAutoCancel(true)
                .Extend(myExtender)
                .Build();
            // Posting with the same code replaces an earlier notification, and SetAutoCancel
            // removes it once it is tapped.
            notificationManager.Notify(code, notification);
        }
    }
}
