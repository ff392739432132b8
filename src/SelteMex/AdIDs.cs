/*
 * Static holder for advertising, analytics and app identity strings. The class assigns none of
 * them, so each stays null until other code sets it.
 */
namespace SelteMex
{
	public class AdIDs
	{
		public static string AdmobBannerID;
		public static string AdmobInterID;
		public static string LeadboltAppTrackerID;
		public static string HeyZapPublisherKey;
		public static string FlurryID;
		public static string PackageName;
		public static string GoogleAnalyticsID;
		public static string AppName;
		public static string AppBundleID ;
		public static string UnityAdID ;
		public static string SuperSonicKey ;	
	}
}
