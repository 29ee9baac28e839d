// Stand-in for the AdMob interstitial ad plug-in. It shows no ad and reaches no ad service: it
// only remembers that an ad was loaded and prints a line when that ad would be shown.
using System;

public class AdmobAd {
	static AdmobAd instance;
	bool interstitialLoaded;

	public static AdmobAd Instance () {
		if (instance == null) {
			instance = new AdmobAd ();
		}
		return instance;
	}

	//the loaded ad stays hidden until ShowInterstitialAd
	public void LoadInterstitialAd (bool hidden) {
		interstitialLoaded = true;
	}

	//shows the loaded ad once, then it is used up
	public void ShowInterstitialAd () {
		if (interstitialLoaded) {
			Console.WriteLine ("AdmobAd: interstitial ad shown");
			interstitialLoaded = false;
		}
	}
}
