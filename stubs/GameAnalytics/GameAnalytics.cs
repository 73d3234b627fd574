// Stand-in for the GameAnalytics SDK: design events are printed instead of sent.
using System.Globalization;
using UnityEngine;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName)
        {
            Debug.Log("Analytics: design event '" + eventName + "'");
        }

        public static void NewDesignEvent(string eventName, float eventValue)
        {
            Debug.Log("Analytics: design event '" + eventName + "' = " + eventValue.ToString(CultureInfo.InvariantCulture));
        }
    }
}
