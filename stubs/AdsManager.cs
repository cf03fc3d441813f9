// A stand-in for the ad service: it prints which ad would show, and does nothing else.
public static class AdsManager
{
	public static void ShowBanner() { System.Console.WriteLine("ad: banner"); }
	public static void ShowAdmobInterstitial() { System.Console.WriteLine("ad: AdMob interstitial"); }
	public static void ShowHeyzapInterstitial() { System.Console.WriteLine("ad: Heyzap interstitial"); }
}
