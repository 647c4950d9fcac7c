// Stands in for the Google Mobile Ads SDK, which can't run here: nothing is downloaded or put on a screen.
// An interstitial loads when it is asked for with an ad unit id, and stays loaded until it is shown.
namespace GoogleMobileAds.Api {
	public class AdRequest {
	}

	public class AdSize {
	}

	public class InterstitialAd {
		readonly string adUnitId;
		bool loaded;
		public bool Shown { get; private set; }

		public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

		public void LoadAd(AdRequest request) => loaded = !string.IsNullOrEmpty(adUnitId);

		public bool IsLoaded() => loaded;

		public void Show() {
			Shown |= loaded;
			loaded = false;
		}
	}
}
