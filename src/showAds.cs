using UnityEngine;
using com.microeyes.admob;

public class showAds : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Kept across scene loads so this component keeps checking for a loaded ad in every level.
		DontDestroyOnLoad(this);
		var ad = AdmobManager.Get<InterstitialAd>("Interstitial_1");
		ad.Create ();
		ad.Load (); 
	}
	
	// Update is called once per frame
	void Update () {
		var ad = AdmobManager.Get<InterstitialAd>("Interstitial_1");
		// The ad is shown only when the admob preference is exactly 1; a missing key reads as 0
		// and shows nothing.
		if (ad.IsLoaded && PlayerPrefs.GetInt("admob")== 1) {
			ad.Show();
		}
	}
}
