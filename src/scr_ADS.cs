/*
 * Says whether ads are on; obj_master copies ADS in its Awake. When obj_master raises loadBanner,
 * this creates the banner at the top through the banner client, loads it and clears the flag.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class scr_ADS : MonoBehaviour {

	public bool ADS;
	//ad unit id of the banner
	public string bannerId;

	private IBannerClient banner;

	// Update is called once per frame
	void Update () {
		//obj_master is made in the Start of scr_gameController, until then there is nothing to load
		GameObject objMaster = GameObject.Find ("obj_master");
		if (objMaster != null && objMaster.GetComponent<scr_master> ().loadBanner) {
			banner = new BannerClient ();
			banner.CreateBannerView (bannerId, AdSize.Banner, AdPosition.Top);
			banner.LoadAd (new AdRequest ());
			objMaster.GetComponent<scr_master> ().loadBanner = false;
		}
	}
}
