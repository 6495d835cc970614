// Stand-in for the Chartboost Unity SDK (3.x/4.x, Chartboost.CBBinding). No interstitial is ever cached or shown, so
// the back key never closes one.
namespace Chartboost
{
	public static class CBBinding
	{
		public static void init(string appId, string appSignature) { }
		public static void pause(bool paused) { }
		public static void destroy() { }
		public static bool onBackPressed() { return false; }
		public static void showInterstitial(string location) { }
		public static void cacheInterstitial(string location) { }
	}
}
