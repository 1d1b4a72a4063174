// Stand-in for the Unity Ads service: an ad is always ready, and showing one only counts it.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        // Ads shown so far.
        public static int shown;
        public static bool IsReady() { return true; }
        public static void Show() { shown++; }
    }
}
