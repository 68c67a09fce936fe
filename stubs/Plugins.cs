// Stand-ins for the Android plug-ins and services that the game calls, which can't be had here:
// AdMob (banner and interstitial ads), ChartboostSDK (interstitial ads), FlurryAgent (analytics),
// GooglePlayCenterWrapper (Google Play Games sign-in) and LeadBoltWrapper (offer wall and alerts).
// Each call only writes itself to the log; the sign-in always answers not signed in.
using UnityEngine;

public static class AdMob
{
	public static void LoadAdMob() => Debug.Log("AdMob.LoadAdMob");
	public static void StartAdMob() => Debug.Log("AdMob.StartAdMob");
	public static void StopAdMob() => Debug.Log("AdMob.StopAdMob");
	public static void showInterstitial() => Debug.Log("AdMob.showInterstitial");
}

namespace ChartboostSDK
{
	public enum CBLocation { Default }

	public static class CBExternal
	{
		public static void init() => Debug.Log("Chartboost.init");
		public static void showInterstitial(CBLocation location) => Debug.Log("Chartboost.showInterstitial " + location);
	}
}

public class FlurryAgent
{
	public static FlurryAgent Instance { get; } = new FlurryAgent();
	public void onEndSession() => Debug.Log("FlurryAgent.onEndSession");
	public void logEvent(string eventName) => Debug.Log("FlurryAgent.logEvent " + eventName);
}

public static class GooglePlayCenterWrapper
{
	public static void Instance() => Debug.Log("GooglePlayCenterWrapper.Instance");
	public static bool isSignedIn() => false;
	public static void beginSignIn() => Debug.Log("GooglePlayCenterWrapper.beginSignIn");
}

public static class LeadBoltWrapper
{
	public static void LoadOfferWall() => Debug.Log("LeadBoltWrapper.LoadOfferWall");
	public static void LoadAlert() => Debug.Log("LeadBoltWrapper.LoadAlert");
}
