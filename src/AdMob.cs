/*
 * Shows full-screen interstitial ads. Awake publishes the instance, Start creates the client for
 * interstitialUnitId and loads an ad, and each show happens only when an ad is loaded and is
 * followed by a reload.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class AdMob : MonoBehaviour {

	public static AdMob Instance;

	public string interstitialUnitId;

	IGoogleMobileAdsInterstitialClient interstitial;

	void Awake () {
		Instance = this;
	}

	void Start () {
		interstitial = new InterstitialClient ();
		interstitial.CreateInterstitialAd (interstitialUnitId);
		interstitial.LoadAd (new AdRequest ());
	}

	public void ShowInterstitialBanner () {
		if (interstitial.IsLoaded ()) {
			interstitial.ShowInterstitial ();
			//load the next one
			interstitial.LoadAd (new AdRequest ());
		}
	}
}
