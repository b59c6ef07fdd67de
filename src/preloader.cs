/*
 * Loads the current chapter's episode scene in the background, drawing a progress bar until done
 * and showing an ad whenever the ad manager asks.
 */
using UnityEngine;
using System.Collections;

public class preloader : MonoBehaviour {
	
	private AdmobUIManagerNEW admob;
	
	public AsyncOperation async;
	public bool isLoading;
	
	IEnumerator LoadLevel()
	{
		async = Application.LoadLevelAsync("episode_"+Global.CHAPTER_CURRENT.ToString()+"_2");
		while (!async.isDone)
		{
			yield return null;
		}
		isLoading=false;
		yield return  async;
	}
	
	void Start () {

		admob= FindObjectOfType<AdmobUIManagerNEW>();

		isLoading=true;
		StartCoroutine("LoadLevel");
	}
	
	void Update () {
	}
	
	bool isCalc;
	void OnGUI()
	{
		if(isLoading)
		{
			// Scaled from a 1179 by 664 layout with integer division; a 1920-wide screen gives
			// barX 416.
			float barX=Screen.width*256/1179;
			float barY=Screen.height*528/664;
			float barWidth=Screen.width*635/1179;
			float barHeight=Screen.height*64/664;
			GUI.HorizontalScrollbar(new Rect(barX,barY,barWidth,barHeight),0,async.progress*100,0,100);	
		}
		
	
		// Stores Time.time once, when progress first passes half.
		if(async.progress*100 > 50 && !isCalc)
				{Global.FPS=Time.time;isCalc = true;}
	
		if(admob.isAdsShow()) admob.ShowAds();
	}
}
