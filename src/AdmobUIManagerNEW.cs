/*
 * Decides when an AdMob interstitial may be shown on Android, and which scene to load once it
 * closes. Start and the ad events keep isIntReady in step with whether an ad is loaded. A new ad
 * is requested at startup and whenever one is presented. Showing is limited by a minute and second
 * stamp saved in PlayerPrefs as amin and asec: isAdsShow compares the stamp with the clock, and
 * ShowAds moves it forward through SetTime. While the stored GOLD value is 1 or more, Start
 * requests nothing and isAdsShow returns false.
 */
using UnityEngine;

public class AdmobUIManagerNEW : MonoBehaviour
{
	bool isIntReady = false;

	int asec;
	int amin;
	/// <summary>
	/// Number of seconds SetTime adds to the next allowed show time. After each call it grows by 20
	/// while it is below 60, so the successive waits are 7, 27, 47 and 67 seconds.
	/// </summary>
	int delay = 7;

	/// <summary>
	/// Read only when an ad is dismissed, to choose the next scene. It is never assigned here, and
	/// with the empty default no case matches, so nothing loads.
	/// </summary>
	public string level = "";

	void OnEnable()
	{
		// Listen to all impression-related events
		AdMobAndroidManager.interstitialDismissingScreenEvent += interstitialDismissingScreenEvent;
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent += interstitialFailedToReceiveAdEvent;
		AdMobAndroidManager.interstitialLeavingApplicationEvent += interstitialLeavingApplicationEvent;
		AdMobAndroidManager.interstitialPresentingScreenEvent += interstitialPresentingScreenEvent;
		AdMobAndroidManager.interstitialReceivedAdEvent += interstitialReceivedAdEvent;
	}
	
	void OnDisable()
	{
		// Remove all event handlers
		AdMobAndroidManager.interstitialDismissingScreenEvent -= interstitialDismissingScreenEvent;
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent -= interstitialFailedToReceiveAdEvent;
		AdMobAndroidManager.interstitialLeavingApplicationEvent -= interstitialLeavingApplicationEvent;
		AdMobAndroidManager.interstitialPresentingScreenEvent -= interstitialPresentingScreenEvent;
		AdMobAndroidManager.interstitialReceivedAdEvent -= interstitialReceivedAdEvent;
	}

	// Use this for initialization
	void Start () {

		asec = int.Parse (System.DateTime.Now.ToString ("ss"));
		amin = int.Parse (System.DateTime.Now.ToString ("mm"));

		float last_MONTH = float.Parse (System.DateTime.Now.ToString ("MM"));
		float last_DAY = float.Parse (System.DateTime.Now.ToString ("dd"));
		float last_HOUR = float.Parse (System.DateTime.Now.ToString ("hh"));
		float last_MIN = float.Parse (System.DateTime.Now.ToString ("mm"));

		if (PlayerPrefs.GetInt ("GOLD") < 1) {
						// Proceeds when the saved day, month or hour differs, or the saved minute
						// is more than 3 away. For example, a save at 10:20 passes at 10:24 but
						// not at 10:23. The stamp is then refreshed, so a restart within those
						// minutes skips the request.
						if (PlayerPrefs.GetFloat ("last_day") != last_DAY ||PlayerPrefs.GetFloat ("last_month") != last_MONTH || PlayerPrefs.GetFloat ("last_hour") != last_HOUR || Mathf.Abs (PlayerPrefs.GetFloat ("last_min") - last_MIN) > 3) {
								PlayerPrefs.SetFloat ("last_day", last_DAY);
								PlayerPrefs.SetFloat ("last_month", last_MONTH);
								PlayerPrefs.SetFloat ("last_hour", last_HOUR);
								PlayerPrefs.SetFloat ("last_min", last_MIN);


								isIntReady = AdMobAndroid.isInterstitalReady ();


								PlayerPrefs.SetInt ("amin", amin);
								PlayerPrefs.SetInt ("asec", asec);


								// Requests an ad only when none is loaded;
								// interstitialReceivedAdEvent sets isIntReady when one arrives.
								if (isIntReady == false) {
										AdMobAndroid.requestInterstital ("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
								}
						}
				}
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	public void ShowAds() {
		AdMobAndroid.displayInterstital();
		SetTime ();
	}

	/// <summary>
	/// Returns true when GOLD is below 1, an ad is loaded and the clock has passed the stored
	/// amin/asec. Minutes wrap: stored 58 with now 3 counts as later, while stored 5 with now 55
	/// does not. Within the same minute the current second must be strictly greater.
	/// </summary>
	public bool isAdsShow()
	{
		if (PlayerPrefs.GetInt ("GOLD") < 1) {
						if (isIntReady) {
								asec = int.Parse (System.DateTime.Now.ToString ("ss"));
								amin = int.Parse (System.DateTime.Now.ToString ("mm"));

								if ((PlayerPrefs.GetInt ("amin") < amin && !(PlayerPrefs.GetInt ("amin") < 10 && amin > 50)) || (amin < 10 && PlayerPrefs.GetInt ("amin") > 50)) {
										return true;
								} else if (PlayerPrefs.GetInt ("amin") == amin && PlayerPrefs.GetInt ("asec") < asec) {
										return true;
								}
						}
				}

		return false;
	}
	
	/// <summary>
	/// Picks the next scene from the current scene name and level. A level value not listed for
	/// that scene leaves the player where they are, and the preloader scene never changes.
	/// </summary>
	void interstitialDismissingScreenEvent()
	{
		Debug.Log("interstitialDismissingScreenEvent");

		switch (Application.loadedLevelName) {
		case "MENU":
			if(level=="preload")
			Application.LoadLevel("preload");
			if(level=="quit")
			Application.Quit();
			break;
		case "RESULT":
			if(level=="preload")
			Application.LoadLevel("preload");
			if(level=="MENU")
			Application.LoadLevel("MENU");
			break;
		case "EXIT":
			if(level=="quit")
			Application.Quit();
			if(level=="MENU")
			Application.LoadLevel("MENU");
			break;
		case "preloader":
			break;
		default:
			if(level=="RESULT")
			Application.LoadLevel("RESULT");
			break;
				
				}

	}

	/// <summary>
	/// Stores now plus delay seconds as amin/asec, carrying whole minutes. For example, 12:50 with
	/// delay 27 gives 77, which is over 60, so amin becomes 13 and asec becomes 17.
	/// </summary>
	void SetTime(){
		asec = int.Parse (System.DateTime.Now.ToString ("ss"));
		amin = int.Parse (System.DateTime.Now.ToString ("mm"));

		PlayerPrefs.SetInt ("amin", amin);

		if (asec + delay > 239) {
						PlayerPrefs.SetInt ("amin", amin + 4);
						PlayerPrefs.SetInt ("asec", asec + delay - 239);
				} else
		if (asec + delay > 179) {
						PlayerPrefs.SetInt ("amin", amin + 3);
						PlayerPrefs.SetInt ("asec", asec + delay - 179);
				} else				
		if (asec + delay > 119) {
						PlayerPrefs.SetInt ("amin", amin + 2);
						PlayerPrefs.SetInt ("asec", asec + delay - 119);
				} else		
		if (asec + delay > 60) {
						PlayerPrefs.SetInt ("amin", amin + 1);
						PlayerPrefs.SetInt ("asec", asec + delay - 60);
				} else {
						PlayerPrefs.SetInt ("asec", asec + delay);			
				}

		// Keeps the stored minute within 0 to 59 so the wrap test in isAdsShow works; 59 plus 1
		// becomes 0.
		if (PlayerPrefs.GetInt ("amin") > 59) {
						PlayerPrefs.SetInt ("amin", PlayerPrefs.GetInt ("amin") - 60);
				}

		if (delay < 60) {
						delay=delay+20;
				}
	}
	
	void interstitialFailedToReceiveAdEvent( string error )
	{
		Debug.Log("interstitialFailedToReceiveAdEvent: " + error);
	}
	
	void interstitialLeavingApplicationEvent()
	{
		Debug.Log("interstitialLeavingApplicationEvent");
	}
	
	void interstitialPresentingScreenEvent()
	{
		Debug.Log("interstitialPresentingScreenEvent");
		// Preloads straight away so the next ad is already loading while this one is on screen.
		isIntReady = false;
		AdMobAndroid.requestInterstital ("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
	}
	
	void interstitialReceivedAdEvent()
	{
		Debug.Log("interstitialReceivedAdEvent");
		isIntReady = true;
	}
}
