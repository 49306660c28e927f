// Stand-in for Firebase Analytics: an event is written to the log (Debug.Log); nothing leaves the machine.
using UnityEngine;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public const string EventLogin = "login";

        public static void LogEvent(string name)
        {
            Debug.Log("Firebase event: " + name);
        }
    }
}
