/*
 * Sends a named event to both Unity Analytics and Firebase Analytics, with spaces turned into
 * underscores, and sends nothing in test mode.
 */
using UnityEngine;

public class AnalyticsControl : BaseGameSystem
{

    #region EVENT METHODS

    public void LogEvent(string eventString)
    {
        if (!GC().testMode)
        {
            UnityEngine.Analytics.Analytics.CustomEvent(eventString.Replace(" ", "_"));
            Firebase.Analytics.FirebaseAnalytics.LogEvent(eventString.Replace(" ", "_"));
        }
    }
    #endregion
}
