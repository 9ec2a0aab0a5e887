// Stand-in for the AdMob plug-in, an ad service that is not rebuilt: it shows no ad and prints a
// line for each interstitial it is asked to show.
namespace AdmobInternalNamespace {

	public class GoogleMobileAdBanner { }

	public static class GoogleMobileAd {
		public static void ShowInterstitialAd() { UnityEngine.Host.Say("ad: interstitial"); }
	}
}
