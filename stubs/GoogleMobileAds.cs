// Stand-in for the Google Mobile Ads plug-in on "GoogleMobileAdsObj": there is no ad service here,
// so an interstitial is only announced.
using UnityEngine;

public class GoogleMobileAds : MonoBehaviour {
	public void ShowInterstitial (){
		print("An interstitial ad would show here");
	}
}
