using UnityEngine;
using GoogleMobileAds.Api;
using SecPlayerPrefs;

public class GoogleAdmobTest : MonoBehaviour
{
    private BannerView bannerView;
	// Use this for initialization
	void Start ()
	{
			// Ads are off once "nA" holds a nonzero value; unset counts as 0, so the banner shows
			// by default.
			if (SecurePlayerPrefs.GetInt ("nA", 0) == 0) {
						RequestBanner ();
				}
	}
	
    private void RequestBanner()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/NNNNNNNNNN";
		 
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
        bannerView.Show();
    }

	// A scene change destroys this component; its banner goes with it.
	void OnDestroy ()
	{
		if (bannerView != null) {
			bannerView.Destroy ();
		}
	}
}
