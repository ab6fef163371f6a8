// Stands in for the Gcm.Client component (Google Cloud Messaging client) and, in namespace AndroidStandIn, for the push
// server: GcmClient.Register records the senders and hands a new registration id back to the app's GCM receiver on the
// UI queue; AndroidStandIn.PushServer.Deliver sends a push message to that receiver as the push server would.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using AndroidStandIn;

namespace Gcm.Client
{
    public static class Constants
    {
        public const string INTENT_FROM_GCM_LIBRARY_RETRY = "com.google.android.gcm.intent.RETRY";
        public const string INTENT_FROM_GCM_MESSAGE = "com.google.android.c2dm.intent.RECEIVE";
        public const string INTENT_FROM_GCM_REGISTRATION_CALLBACK = "com.google.android.c2dm.intent.REGISTRATION";
        public const string PERMISSION_GCM_INTENTS = "com.google.android.c2dm.permission.SEND";
        internal const string EXTRA_REGISTRATION_ID = "registration_id";
    }

    public class GcmClient
    {
        public static void CheckDevice(Context context)
        {
            Console.WriteLine("GcmClient: CheckDevice");
        }

        public static void CheckManifest(Context context)
        {
            Console.WriteLine("GcmClient: CheckManifest");
        }

        public static void Register(Context context, params string[] senderIds)
        {
            PushServer.Senders = senderIds;
            PushServer.RegistrationId = "standin-" + Guid.NewGuid().ToString("N");
            Console.WriteLine("GcmClient: Register {0} -> {1}", string.Join(",", senderIds), PushServer.RegistrationId);

            var intent = new Intent(Constants.INTENT_FROM_GCM_REGISTRATION_CALLBACK);
            intent.PutExtra(Constants.EXTRA_REGISTRATION_ID, PushServer.RegistrationId);
            Phone.Post(() => PushServer.Send(context, intent));
        }
    }

    public abstract class GcmBroadcastReceiverBase<TService> : BroadcastReceiver where TService : GcmServiceBase
    {
        protected GcmBroadcastReceiverBase() { }

        // The real receiver starts the service with the intent; here the service handles it at once.
        public override void OnReceive(Context context, Intent intent)
        {
            Activator.CreateInstance<TService>().Handle(context.ApplicationContext, intent);
        }
    }

    public abstract class GcmServiceBase : IntentService
    {
        protected GcmServiceBase(params string[] senderIds) { }

        internal void Handle(Context context, Intent intent)
        {
            if (intent.Action == Constants.INTENT_FROM_GCM_REGISTRATION_CALLBACK)
                OnRegistered(context, intent.GetStringExtra(Constants.EXTRA_REGISTRATION_ID));
            else
                OnMessage(context, intent);
        }

        protected abstract void OnError(Context context, string errorId);
        protected abstract void OnMessage(Context context, Intent intent);
        protected abstract void OnRegistered(Context context, string registrationId);
        protected abstract void OnUnRegistered(Context context, string registrationId);
    }
}

namespace AndroidStandIn
{
    /// <summary>The push server's side of Gcm.Client: who registered, and delivery of messages to the app.</summary>
    public static class PushServer
    {
        public static string[] Senders;
        public static string RegistrationId;

        /// <summary>Delivers a push message (its data as extras) to the app's GCM receiver, as the push server would.</summary>
        public static void Deliver(Context context, IDictionary<string, string> extras)
        {
            var intent = new Intent(Gcm.Client.Constants.INTENT_FROM_GCM_MESSAGE);
            foreach (var extra in extras)
            {
                intent.PutExtra(extra.Key, extra.Value);
            }
            Console.WriteLine("PushServer: deliver {0}", intent);
            Send(context, intent);
        }

        internal static void Send(Context context, Intent intent)
        {
            var receiver = context.GetType().Assembly.GetTypes().First(t => !t.IsAbstract && IsGcmReceiver(t));
            ((BroadcastReceiver)Activator.CreateInstance(receiver)).OnReceive(context, intent);
        }

        static bool IsGcmReceiver(Type type)
        {
            for (var t = type.BaseType; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Gcm.Client.GcmBroadcastReceiverBase<>))
                    return true;
            }
            return false;
        }
    }
}
