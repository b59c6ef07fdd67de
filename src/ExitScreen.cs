    /*
     * Runs an exit prompt: Start builds three Button objects from scene objects found by name, and
     * each physics tick polls them. Yes and Escape quit, and No loads the MENU scene; when the ad
     * manager's isAdsShow returns true, the ad is shown instead and admob.level records the
     * pending destination. Rate opens a store page.
     */
    using UnityEngine;

public class ExitScreen : MonoBehaviour {

private AdmobUIManagerNEW admob;

private Button Yes,No,Rate;

	// Use this for initialization
	void Start () {
		admob = FindObjectOfType<AdmobUIManagerNEW>();
	 Yes = new Button(GameObject.Find("yes"),GameObject.Find("yes_pressed"),new Vector2(0.3f,0.3f),new Vector2(0.1f,0.07f));
	 No = new Button(GameObject.Find("no"),GameObject.Find("no_pressed"),new Vector2(0.7f,0.3f),new Vector2(0.1f,0.07f));
	 // Rate passes exitrate as both its normal and its pressed object.
	 Rate = new Button(GameObject.Find("exitrate"),GameObject.Find("exitrate"),new Vector2(0.5f,0.6f),new Vector2(0.5f,0.17f));
	}
	
	void FixedUpdate () {
	
	if(Yes.isClicked()){
			if(admob.isAdsShow())
			{admob.ShowAds(); admob.level="quit";}
			else Application.Quit();
		}
	
	if(No.isClicked()){
			if(admob.isAdsShow())
			{admob.ShowAds(); admob.level="MENU";}
			else Application.LoadLevel("MENU");
		}
	
	if(Rate.isClicked()){
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.survivalgame");
		}
	
	if(Input.GetKey(KeyCode.Escape)) {
			if(admob.isAdsShow())
			{admob.ShowAds(); admob.level="quit";}
			else Application.Quit();
		}
	}
}
