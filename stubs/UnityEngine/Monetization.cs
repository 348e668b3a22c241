// Stand-in for the Unity Ads video placements: serves no ads, only prints what is shown.
namespace UnityEngine.Monetization
{
    public static class Monetization
    {
        static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
        }

        public static bool IsReady(string placementId)
        {
            return initialized;
        }

        public static ShowAdPlacementContent GetPlacementContent(string placementId)
        {
            return new ShowAdPlacementContent { placementId = placementId };
        }
    }

    public class ShowAdPlacementContent
    {
        internal string placementId;

        public void Show()
        {
            Player.Print("ad: unity " + placementId + " shown");
        }
    }
}
