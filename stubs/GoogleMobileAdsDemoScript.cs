// Stand-in for the AdMob ad script that the scenes carry on their "Admob" object. There is no ad
// network here: it shows nothing, and no rewarded video is loaded unless a test says so.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {

	public BannerView bannerView;
	public RewardBasedVideoAd rewardBasedVideo = new RewardBasedVideoAd ();

	public class BannerView
	{
		public bool shown;
		public void Show () { shown = true; }
		public void Hide () { shown = false; }
	}

	public class RewardBasedVideoAd
	{
		public bool loaded;
		public bool IsLoaded () { return loaded; }
	}

	public void RequestBanner () {
		bannerView = new BannerView ();
	}

	public void ShowInterstitial () {
		print ("Ad: interstitial");
	}

	public void show_custom_Video () {
		print ("Ad: video");
	}
}
