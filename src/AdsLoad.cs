/*
 * Keeps this component alive across scene loads and, on start, prepares, creates and loads one
 * interstitial ad.
 */
using UnityEngine;
using com.microeyes.admob;
public class AdsLoad : MonoBehaviour {


	void Start () {
		DontDestroyOnLoad(this);

		// Admob Ready
		InterstitialAd ad = AdmobManager.PrepareInterstitialAd("Interstitial_1");
			ad.AdUnitId = "ca-app-pub-0000000000000000/0000000000";
			ad.Create();
			ad.Load();

	}
	

	void Update () {
	
	}
}
