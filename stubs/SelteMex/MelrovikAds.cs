// Stand-in for the SelteMex ad SDK (its Android plug-in and its ad server are not on this machine):
// every call is logged and each interstitial placement asked for is recorded; no ad is shown.
using System.Collections.Generic;
using UnityEngine;

namespace SelteMex
{
	public class MelrovikAds
	{
		public const int ScreenOrientation_Landscape = 0;
		public const int ScreenOrientation_Portrait = 1;
		public static bool melrovikAdsSdk_initialized;
		/// <summary>
		/// The packages of the other apps to promote, separated by '*'; null until the server's
		/// reply has come.
		/// </summary>
		public static string CrossPromoPackages;
		public static List<string> interstitialsAsked = new List<string> ();

		/// <summary>
		/// Asks the handler for the ad server's reply, which reaches its delegate.
		/// </summary>
		public static void configAds (bool testMode, string appPackage, string appName, string appVersion, NetworkHandler handler, int orientation)
		{
			Log ("configAds", testMode, appPackage, appName, appVersion, orientation);
			handler.Request ();
		}

		public static void init (string data)
		{
			Log ("init", data);
			melrovikAdsSdk_initialized = true;
			if (data != null)
				CrossPromoPackages = data;
		}

		public static void getInterestitial (string placement)
		{
			Log ("getInterestitial", placement);
			interstitialsAsked.Add (placement);
		}

		public static void logScreen (string screen)
		{
			Log ("logScreen", screen);
		}

		public static void onApplicationQuit ()
		{
			Log ("onApplicationQuit");
		}

		public static void onApplicationPause (bool isPaused)
		{
			Log ("onApplicationPause", isPaused);
		}

		public static void onApplicationResume ()
		{
			Log ("onApplicationResume");
		}

		static void Log (string call, params object[] args)
		{
			Debug.Log ("MelrovikAds." + call + " (" + string.Join (", ", args) + ")");
		}
	}
}
