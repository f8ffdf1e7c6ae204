// Stand-in for the Unity Ads service (UnityEngine.Advertisements). There is no ad network here:
// the platform is not supported and no ad is ever ready.

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported => false;
		public static void Initialize (string gameId) { }
		public static bool IsReady (string placementId) => false;
	}
}
