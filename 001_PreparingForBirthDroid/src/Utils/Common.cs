/*
 * Shared static helpers for the Android views and activities. They cover walking from a view to
 * its activity, collecting descendant views by type, converting dp to pixels, saving bitmaps into
 * a public Pictures subfolder, toasts, and recording notification-open tracking events. They also
 * style buttons, run shake and circular reveal or hide animations, pick a bitmap downsampling
 * factor and validate dates. Most methods stand alone; LogLaunchFromNotification builds an event
 * and passes it to ReportTrackingEvent, and StoreBitmap relies on GetDirectoryForPictures to
 * create its folder.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using PreparingForBirth.Shared.Models.MyOrganiser;
using PreparingForBirth.Shared.Models.Tracking;
using PreparingForBirth.Shared.Tracking;
using System;
using System.Collections.Generic;
using System.IO;
using Java.IO;
using Android.Gms.Analytics;
using PreparingForBirth.Droid.Font;
using PreparingForBirth.Droid.Movement;
using PreparingForBirth.Droid.Tracking;
using PreparingForBirth.Shared.Models;
using PreparingForBirth.Shared.Models.PracticalAdvice;
using Android.Animation;
using Android.Content.PM;
using File = Java.IO.File;
using Application = Android.App.Application;

namespace PreparingForBirth.Droid.Utils
{
    public static class Common
    {
        /// <summary>
        /// Unwraps the chain of ContextWrapper base contexts until it reaches an Activity, since a
        /// view's context may be a themed wrapper around it. If the chain ends at any other
        /// context, it returns null.
        /// </summary>
        public static Activity GetActivity(View view)
        {
            Context context = view.Context;
            while (context is ContextWrapper)
            {
                var activity = context as Activity;
                if (activity != null) return activity;
                context = ((ContextWrapper)context).BaseContext;
            }
            return null;
        }

        /// <summary>
        /// Depth-first search. A ViewGroup child is only descended into and is never itself added,
        /// even when it matches T, so asking for a layout type finds only leaf views.
        /// </summary>
        public static IEnumerable<T> FindDecendantsByType<T>(ViewGroup viewGroup) where T : View
        {
            var foundChildren = new List<T>();

            var viewCount = viewGroup.ChildCount;
            for (var i = 0; i < viewCount; i++)
            {
                var child = viewGroup.GetChildAt(i);
                if (child is ViewGroup)
                {
                    foundChildren.AddRange(FindDecendantsByType<T>((ViewGroup)child));
                    continue;
                }

                if (child is T) foundChildren.Add((T)child);
            }

            return foundChildren;
        }

        public static int ConvertDipsToPixels(int dips)
        {
            // The result is truncated, not rounded: 10 dp at a density of 2.625 gives 26.25, which
            // becomes 26 pixels.
            return (int)(TypedValue.ApplyDimension(ComplexUnitType.Dip, dips, PreparingForBirthApp.Context.Resources.DisplayMetrics));
        }

        // get the folder in which the photo should be stored
        public static File GetDirectoryForPictures(string name)
        {
            File dir = new File(
                Android.OS.Environment.GetExternalStoragePublicDirectory(
                    Android.OS.Environment.DirectoryPictures), name);
            // Missing parent folders are created too, so later writes into the folder can assume
            // it exists.
            if(!dir.Exists()) dir.Mkdirs();
            return dir;
        }

        /// <summary>
        /// Writes the bitmap as a PNG named prefix_yyyy-MM-dd-HH-mm-ss.png in the named Pictures
        /// subfolder and returns the file. If asked, it then has the media scanner index the file
        /// so gallery apps list it.
        /// </summary>
        public static File StoreBitmap(Bitmap bitmap, string fileNamePrefix, Activity thisActivity, string title, string description, string folderName, bool addToGallery = false)
        {
            // our final image path
           var imagePath = $"{GetDirectoryForPictures(folderName)}/{fileNamePrefix}_{DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss")}.png";
           // CreateNew throws if the file already exists, so two saves with the same prefix within
           // the same second fail on the second call.
           using (FileStream fs = new FileStream(imagePath, FileMode.CreateNew))
            {
                // save our captured image
                bitmap.Compress(Bitmap.CompressFormat.Png, 100, fs);
            }
            var returnValue = new File(imagePath);
            if (addToGallery)
            {
                // Associate the File with a content URI and broadcast it
                var mediaScanIntent = new Intent(Intent.ActionMediaScannerScanFile);
                var contentUri = Android.Net.Uri.FromFile(returnValue);
                mediaScanIntent.SetData(contentUri);
                thisActivity.SendBroadcast(mediaScanIntent);
            }
            return returnValue;
        }

        public static void Toaster(string text, Context appContext, bool longToast = true, int xOffset = 0, int yOffset = 0, GravityFlags gravity = GravityFlags.Center)
        {
            var toast = Toast.MakeText(appContext, text, longToast ? ToastLength.Long : ToastLength.Short);
            toast.SetGravity(gravity, xOffset, yOffset);
            toast.Show();
        }

        /// <summary>
        /// Records a push-open event only when the launch intent carries a non-empty publicationId
        /// extra; ordinary launches return straight away. Debug builds mark the event as Test, not
        /// Released, and it carries the stored session id and remote notification id.
        /// </summary>
        public static void LogLaunchFromNotification(PreparingForBirthApp appContext, Intent intent)
        {
            var publicationId = intent.GetStringExtra("publicationId");
            if (string.IsNullOrEmpty(publicationId)) return;
            var appInfo = appContext.AppRepository.Get();
            var trackingEvent = new TrackingEvent(appContext.IsDebug ? EventStatus.Test : EventStatus.Released, TrackingConstants.EventTypeTrackPushOpen)
            {
                SessionId = appInfo.SessionId,
                DateTime = DateTime.Now,
                User = { DownloadGuId = appInfo.RemoteNotificationId }
            };
            trackingEvent.Tracking.Add(new NameValue(TrackingConstants.TrackAttributeNotificationOpen, "TRUE"));
            trackingEvent.Tracking.Add(new NameValue(TrackingConstants.TrackAttributePublicationId, publicationId));
            ReportTrackingEvent(appContext, trackingEvent);
        }

        public static void ReportTrackingEvent(PreparingForBirthApp appContext, TrackingEvent trackingEvent)
        {
            appContext.ReportingRepository.Create(trackingEvent);
        }

        /// <summary>
        /// Uses the same 10-pixel rounded background approach as the carousel cards, here filled
        /// with Blue and given white text in the app typeface.
        /// </summary>
        public static void ButtonStyleBlue(this Button button)
        {
            var cornerRadius = 10f;
            var gradientDrawable = new GradientDrawable();
            gradientDrawable.SetCornerRadius(cornerRadius);
            gradientDrawable.SetColor(new Android.Graphics.Color(Application.Context.Resources.GetColor(Resource.Color.Blue)));
            button.Background = gradientDrawable;
            button.SetTextColor(Android.Graphics.Color.White);
            button.SetTypeface(FontFactory.GetTypeface(Application.Context), TypefaceStyle.Normal);
        }

        public static void ButtonStyleClear(this Button button)
        {
            button.Background = null;
            button.SetTextColor(Android.Graphics.Color.White);
            button.SetTypeface(FontFactory.GetTypeface(Application.Context), TypefaceStyle.Normal);
        }

        public static void AnimationErrorShake(View view)
        {
            var shakeAnimation = AnimationUtils.LoadAnimation(Application.Context, Resource.Animation.error_shake);
            view.StartAnimation(shakeAnimation);
        }

        /// <summary>
        /// Circular reveal animations need API 21; on older devices the view is simply made
        /// visible. The radius is half the view's diagonal plus origin.Right: a 400 by 600 view
        /// gives sqrt(200² + 300²) ≈ 360.6, and with origin.Right of 100 the radius is about 460.6.
        /// The circle is centred on the origin's on-screen top-left corner.
        /// </summary>
        public static void AnimationCircularReveal(Activity activity, View view, View origin)
        {
            // calculate the reveal size
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                int finalRadius = view.Width / 2;
                int finalRadiusY = view.Height / 2;

                float radius = (float)System.Math.Sqrt(finalRadius * finalRadius + finalRadiusY * finalRadiusY) + origin.Right;

                int[] locationNew = new int[2];
                origin.GetLocationOnScreen(locationNew);
                int xNew = locationNew[0];
                int yNew = locationNew[1];

                var anim = ViewAnimationUtils.CreateCircularReveal(view, xNew, yNew, 0, radius);
                view.Visibility = ViewStates.Visible;
                anim.Start();
            }
            else view.Visibility = ViewStates.Visible; 
        }

        /// <summary>
        /// Runs the reveal in reverse, shrinking from the same radius to 0. The view is hidden and
        /// onEnd is called only when the animation ends, or at once below API 21; onEnd must not be
        /// null.
        /// </summary>
        public static void AnimationCircularHide(Activity activity, View view, View origin, Action onEnd)
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                int finalRadius = view.Width / 2;
                int finalRadiusY = view.Height / 2;

                float radius = (float)System.Math.Sqrt(finalRadius * finalRadius + finalRadiusY * finalRadiusY) + origin.Right;

                int[] locationNew = new int[2];
                origin.GetLocationOnScreen(locationNew);
                int xNew = locationNew[0];
                int yNew = locationNew[1];

                var anim = ViewAnimationUtils.CreateCircularReveal(view, xNew, yNew, radius, 0);
                anim.AnimationEnd += (sender, args) =>
                {
                    view.Visibility = ViewStates.Invisible;
                    onEnd();
                };

                anim.Start();
            }
            else
            {
                view.Visibility = ViewStates.Invisible;
                onEnd();
            }
        }

        /// <summary>
        /// The options must hold the image's decoded bounds. The result is the largest power of two
        /// that still leaves both halved dimensions above the request: for 4000 by 3000 with 500 by
        /// 500 requested, the loop goes 1 to 2 to 4 and stops because 1500 / 4 = 375 is not above
        /// 500, so the image decodes at 1000 by 750.
        /// </summary>
        public static int CalculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            // Raw height and width of image
            int height = options.OutHeight;
            int width = options.OutWidth;
            int inSampleSize = 1;

            if (height > reqHeight || width > reqWidth)
            {
                var halfHeight = height / 2;
                var halfWidth = width / 2;

                // Calculate the largest inSampleSize value that is a power of 2 and keeps both
                // height and width larger than the requested height and width.
                while ((halfHeight / inSampleSize) > reqHeight && (halfWidth / inSampleSize) > reqWidth)
                {
                    inSampleSize *= 2;
                }
            }

            return inSampleSize;
        }

        /// <summary>
        /// Checks only month-length limits: February 29 outside leap years, any February day above
        /// 29, and day 31 in April, June, September and November. Every other combination passes,
        /// so the caller must check that month and day are in range.
        /// </summary>
        public static bool IsDateValid(int year, int month, int day)
        {
            if (month == 2)
            {
                if (day == 29 && !IsLeapYear(year)) return false;
                if (day > 29) return false;
            }

            if (day > 30)
            {
                switch (month)
                {
                    case 4:
                    case 6:
                    case 9:
                    case 11:
                        return false;
                }
            }

            return true;
        }

        public static bool IsLeapYear(int year)
        {
            // && binds tighter than ||, so a year is leap when it is divisible by 4 but not by
            // 100, or when it is divisible by 400: 300 is not leap, 400 is.
            return year % 100 != 0 && (year % 4 == 0) || (year % 400 == 0);
        }
    }
}
