// Stands in for Firebase (Xamarin.Firebase Auth, Messaging, Iid): a signed-out auth service, and topic subscriptions kept in the device data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Device;

namespace Firebase.Auth
{
    // Nobody signs in on the stand-in phone: there is never a current user.
    public sealed class FirebaseAuth : Java.Lang.Object
    {
        public static FirebaseAuth Instance { get; } = new FirebaseAuth();

        public FirebaseUser CurrentUser => null;

        public void SignOut() => Phone.Print("auth: sign out");
    }

    public sealed class FirebaseUser : Java.Lang.Object
    {
        FirebaseUser() { }

        public Task UpdatePasswordAsync(string password) => Task.FromException(new InvalidOperationException("no signed-in user"));
    }
}

namespace Firebase.Messaging
{
    // Topics are kept one a line in <data>/firebase/topics.txt, so they last across restarts.
    public sealed class FirebaseMessaging : Java.Lang.Object
    {
        public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();

        static string Store => Path.Combine(Context.DataDir, "firebase", "topics.txt");

        static List<string> Topics => File.Exists(Store) ? File.ReadAllLines(Store).ToList() : new List<string>();

        public void SubscribeToTopic(string topic) => Change(topic, true);

        public void UnsubscribeFromTopic(string topic) => Change(topic, false);

        static void Change(string topic, bool subscribe)
        {
            var topics = Topics;
            topics.Remove(topic);
            if (subscribe) topics.Add(topic);
            Directory.CreateDirectory(Path.GetDirectoryName(Store));
            File.WriteAllLines(Store, topics);
            Phone.Print($"messaging: {(subscribe ? "subscribe to" : "unsubscribe from")} {topic}");
        }
    }
}

namespace Firebase.Iid
{
    static class Imported { }
}
