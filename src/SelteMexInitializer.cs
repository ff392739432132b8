/*
 * Configures the MelrovikAds SDK and an optional repeating Android notification from inspector
 * settings, and forwards application quit and pause events to the SDK. Start maps the orientation
 * choice to the SDK's constant. It calls configAds only while the SDK reports it is not yet
 * initialized, passing a NetworkHandler built around this object. The two overrides then hand
 * MelrovikAds.init either the received data or null.
 */
using UnityEngine;
using System;
using SelteMex;

public class SelteMexInitializer : PELDERIXNetworkHandlerDelegate
{	
	public string appPackage;
	public string appName;
	public string AppVersion;
	public MyEnumeratedType ScreenOrientation;
	private int orientationValue;
	public bool testModeEnabled;
	public bool DisplayBanner;
	public bool DisplayInterestitial;
	public bool BackToMenuInter;
	public bool logMainMenu;
	
	public bool EnableLocalNotification;
	public string NotificationText;
	public int HoursDelay;
	
	void  Start ()
	{
		// Any value other than LandScape, including Portriat, selects portrait.
		if (ScreenOrientation == MyEnumeratedType.LandScape) {
			orientationValue = MelrovikAds.ScreenOrientation_Landscape;
		} else {
			orientationValue = MelrovikAds.ScreenOrientation_Portrait;
		}
		if (MelrovikAds.melrovikAdsSdk_initialized == false) {
			// The screen is kept from sleeping only in the same call that configures the SDK.
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			MelrovikAds.configAds (testModeEnabled, appPackage, appName, AppVersion, new NetworkHandler (this), orientationValue);
		}
		if (EnableLocalNotification && NotificationText.Length > 0) { 
			// HoursDelay is converted from hours to seconds for both the first delay and the
			// repeat interval, so 24 becomes 86400. Empty notification text skips scheduling.
			SendRepeatingNotification (1, HoursDelay*60*60, HoursDelay*60*60, "app_icon", appName, NotificationText, new Color32 (0xff, 0x44, 0x44, 0xff));
		}
		
	}

	private static string fullClassName = "net.agasper.unitynotification.UnityNotificationManager"; 
	private static string mainActivityClassName = "com.sdk.unity.Unity3dPlayerProxyActivity"; 
	/// <summary>
	/// Schedules a repeating notification through the named Java class, converting delay and
	/// timeout from seconds to milliseconds, so 86400 becomes 86400000. The colour is packed as
	/// 0xRRGGBB with alpha dropped: 0xff, 0x44, 0x44 gives 16729156. The message is passed as both
	/// ticker and body, the icon name as both small and large icon, and the Java class handle is
	/// disposed afterwards.
	/// </summary>
	public static void SendRepeatingNotification(int id, long delay, long timeout, string iconName, string title, string message, Color32 bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "") 
	{ 
		AndroidJavaClass notificationManager = new AndroidJavaClass(fullClassName); 
		
		if(notificationManager != null) 
		{ 
			//void SetRepeatingNotification(int id, long delay, string title, string tickerText, string message, long timeout, int soundOn, int vibrateOn, int lightsOn, String smallIcon, String largeIcon, int bgColor, String className)
			notificationManager.CallStatic("SetRepeatingNotification", new object[]{id, delay * 1000, title, message, message, timeout * 1000, sound?1:0, vibrate?1:0, lights?1:0, iconName, iconName, (bgColor.r * 256 * 256 + bgColor.g * 256 + bgColor.b), mainActivityClassName}); 
			notificationManager.Dispose();
		} 
	} 	
	
	private static bool isAppLaunch = true;
	public override void  NetworkCallFailure (string errorMsg)
	{      
		// A failed network call still initializes the SDK, just with null data.
		MelrovikAds.init (null);
	}

	public override void NetworkCallSuccess (string data)
	{
		MelrovikAds.init (data);
	}

	public enum MyEnumeratedType {
		LandScape = 0,
		Portriat = 1	

	}
	
	void  OnApplicationQuit ()
	{
		MelrovikAds.onApplicationQuit ();
	}
	
	private void OnApplicationPause (bool isPaused)
	{
		MelrovikAds.onApplicationPause (isPaused);
	}
	
	private void onApplicationResume (bool isPaused)
	{
		if (isPaused) {
			MelrovikAds.onApplicationResume ();
		}
	}
}
