// Stand-in for Unity Analytics (UnityEngine.Analytics): a custom event is written to the log
// (Debug.Log); nothing leaves the machine.
namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName)
        {
            Debug.Log("Analytics event: " + customEventName);
        }
    }
}
