// Stand-in for the com.microeyes.admob ad plug-in: no ad service, an ad "shown" is a line on
// standard output.
using System.Collections.Generic;

namespace com.microeyes.admob {
	public static class AdmobManager {
		static readonly Dictionary<string, object> ads = new Dictionary<string, object>();

		public static InterstitialAd PrepareInterstitialAd(string name){
			InterstitialAd ad = new InterstitialAd { name = name };
			ads[name] = ad;
			return ad;
		}
		public static T Get<T>(string name) where T : class {
			return ads.TryGetValue(name, out object ad) ? ad as T : null;
		}
	}

	public class InterstitialAd {
		internal string name;
		public string AdUnitId;
		public bool IsLoaded { get; private set; }

		public void Create(){
		}
		public void Load(){ IsLoaded = true; }
		public void Show(){
			System.Console.WriteLine("ad shown: " + name + " " + AdUnitId);
			IsLoaded = false;
		}
	}
}
