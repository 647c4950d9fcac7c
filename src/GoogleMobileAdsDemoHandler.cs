using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoHandler : MonoBehaviour {
	public string adUnitId;
	public InterstitialAd interstitial;

	public void RequestInterstitial(){
		interstitial = new InterstitialAd(adUnitId);
		interstitial.LoadAd(new AdRequest());
	}

	/// <summary>
	/// Call RequestInterstitial first; until then interstitial is null.
	/// </summary>
	public void ShowInterstitial(){
		interstitial.Show();
	}
}
