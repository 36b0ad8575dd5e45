using UnityEngine;
using com.microeyes.admob;
public class AdsLoad : MonoBehaviour {


	void Start () {
		// Kept across scene loads, so the interstitial loaded here survives level changes.
		DontDestroyOnLoad(this);

		// Admob Ready
		InterstitialAd new_admob_var = AdmobManager.PrepareInterstitialAd("Interstitial_1");
			new_admob_var.AdUnitId = "ca-app-pub-0000000000000000/0000000000";
			new_admob_var.Create();
			new_admob_var.Load();

	}
	

	void Update () {
	
	}
}
