// Stand-in for the GameAnalytics plug-in (GameAnalyticsSDK.GameAnalytics; its enums are the plug-in's file
// src/GameAnalyticsSDK/Enums.cs), with only the calls the game makes. Each event it is given is printed.
using UnityEngine;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void Initialize()
        {
        }

        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01)
        {
            Debug.Log("GameAnalytics: Progression " + progressionStatus + " " + progression01);
        }

        public static void NewResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
        {
            Debug.Log("GameAnalytics: Resource " + flowType + " " + currency + " " + amount + " " + itemType + ":" + itemId);
        }

        public static void NewBusinessEvent(string currency, int amount, string itemType, string itemId, string cartType)
        {
            Debug.Log("GameAnalytics: Business " + currency + " " + amount + " " + itemType + ":" + itemId);
        }

        public static void SetCustomDimension01(string customDimension)
        {
            Debug.Log("GameAnalytics: Custom dimension 01 " + customDimension);
        }
    }
}
