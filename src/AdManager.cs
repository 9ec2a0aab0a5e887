/*
 * Shows an AdMob interstitial ad whenever mostrar_interstitial is called.
 */
using UnityEngine;
using AdmobInternalNamespace;

public class AdManager : MonoBehaviour {

	public void mostrar_interstitial(){
		GoogleMobileAd.ShowInterstitialAd();
	}
}
