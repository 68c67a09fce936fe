using UnityEngine;

/// <summary>
/// The app's settings for its ad and store services. The values are placeholders.
/// </summary>
public static class AdNetworkID_Android
{
	public const string EMAIL_SUBJECT = "Feedback";
	public const string PACKAGE_NAME = "com.example.game";
	public const string EMAIL_VERSION = "1.0";
	public const string EMAIL_ID = "feedback@example.com";
	public const string MORE_APPS_URL = "market://details?id=com.example.moregames";

	/// <summary>
	/// Starts the ad services.
	/// </summary>
	public static void LoadAdNetworks()
	{
		AdMob.LoadAdMob();
		ChartboostSDK.CBExternal.init();
	}

	/// <summary>
	/// Shows the main menu's banner; the level stops it with AdMob.StopAdMob.
	/// </summary>
	public static void loadMainMenu()
	{
		AdMob.StartAdMob();
	}
}
