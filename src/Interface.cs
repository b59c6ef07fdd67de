/*
 * Drives the level HUD: a countdown timer, the pearl counter, heart icons, and pause and finish
 * buttons. Start resets the shared Global flags, calls Global.RELOAD for the level limits, and
 * hides the hearts beyond HEALTH. Each Update toggles pause, counts SECONDS down by one per whole
 * second of Time.time while not paused, and loads RESULT when the pearl target is met, health
 * reaches 0 or time runs out. Other code uses the static methods to keep the hearts, pearl text
 * and timer in step with Global.
 */
using UnityEngine;

public class Interface : MonoBehaviour
{
	private AdmobUIManagerNEW admob;
	GameObject Timer;
	GameObject Perls;
	int lasttime=0;
	/// <summary>
	/// Static, so RECOVERTIME can reset it without an instance.
	/// </summary>
	static int SECONDS=40;

	/// <summary>
	/// A screen 720 pixels high gives 48.
	/// </summary>
	int fontSize=Screen.height/15;


	Button Pause,Finish;
	
	void Start () 
	{
		admob=FindObjectOfType<AdmobUIManagerNEW>();

		Global.isWin=false;
		Global.PERLS=0;
		Global.isPaused=false;
		Timer=GameObject.Find("Timer");
		Perls=GameObject.Find("Perls");
		Timer.GetComponent<GUIText>().fontSize=fontSize;
		Perls.GetComponent<GUIText>().fontSize=fontSize;
		Global.RELOAD();
		// Hides hearts HEALTH+1 through 5, so with HEALTH 3 hearts 4 and 5 go dark. This needs
		// scene objects named heart1 to heart5.
		for (int i=Global.HEALTH + 1;i<6;i++)
		{
			GameObject.Find("heart" + i.ToString()).GetComponent<GUITexture>().enabled=false;
		}
		SECONDS=Global.TIME_FOR_LEVEL;
		Pause=new Button(GameObject.Find("pause"),GameObject.Find("pause_pressed"),new Vector2(0.1f,0.1f),new Vector2(0.12f,0.2f));
		Finish=new Button(GameObject.Find("finish"),GameObject.Find("finish_pressed"),new Vector2(0.5f,0.7f),new Vector2(0.3f,0.2f));
		Finish.isNotLocked=false;
		GameObject.Find("finish").GetComponent<GUITexture>().enabled=Global.isPaused;

		if (!Global.MUSIC) GameObject.Find("music").GetComponent<AudioSource>().enabled=false;

		Perls.GetComponent<GUIText>().text=Global.PERLS.ToString() + "/" + Global.TARGET.ToString();
	}
	
	// Update is called once per frame
	void Update () 
	{

		if (Pause.isClicked() || Input.GetKeyDown (KeyCode.Escape))
		{
			Global.isPaused=!Global.isPaused;
			GameObject.Find("paused").GetComponent<GUITexture>().enabled=Global.isPaused;
			// The finish button can be clicked only while the game is paused.
			Finish.isNotLocked=Global.isPaused;
			GameObject.Find("finish").GetComponent<GUITexture>().enabled=Global.isPaused;
		}

		if (Finish.isClicked())
		{
			// If the ad check passes, it shows an ad and stores RESULT in the manager's level
			// field instead of loading the scene here.
			if(admob.isAdsShow())   {
				admob.ShowAds();
				admob.level = "RESULT";
			}
			else
			{	
				Application.LoadLevel("RESULT");
			}
		}

		if (!Global.isPaused)
		{
		// While paused, lasttime stays where it was, so on resume only one second is taken off no
		// matter how long the pause lasted.
		if (lasttime < (int)Time.time)
			{
				SECONDS--;
				lasttime = (int)Time.time;
			}

		string s=SECONDS.ToString();
		// Pads to two digits, so 7 shows as "00:07".
		if (s.Length==1) s="0" + s;
		Timer.GetComponent<GUIText>().text="00:" + s;
		if (Global.PERLS==Global.TARGET) 
			{	
				Application.LoadLevel("RESULT");
			} 
		if (Global.HEALTH==0)
			{
				Application.LoadLevel("RESULT");
			} 

		if (SECONDS==0) 
			{
				Application.LoadLevel("RESULT");
			}
		}
	}

	public static void DAMAGE()
	{
		// Hides heart HEALTH+1, the one just past the remaining count, so HEALTH should already be
		// lowered. When HEALTH is 0, nothing is hidden.
		if (Global.HEALTH>0) GameObject.Find("heart" + (Global.HEALTH+1).ToString()).GetComponent<GUITexture>().enabled=false;
	}
	public static void ADDPerl()
	{
		GameObject.Find("Perls").GetComponent<GUIText>().text=Global.PERLS.ToString() + "/" + Global.TARGET.ToString();
	}
	public static void HEALING()
	{

		Global.HEALTH=5;
		GameObject.Find("heart1").GetComponent<GUITexture>().enabled=true;
		GameObject.Find("heart2").GetComponent<GUITexture>().enabled=true;
		GameObject.Find("heart3").GetComponent<GUITexture>().enabled=true;
		GameObject.Find("heart4").GetComponent<GUITexture>().enabled=true;
		GameObject.Find("heart5").GetComponent<GUITexture>().enabled=true;

	}
	public static void RECOVERTIME()
	{
		SECONDS=Global.TIME_FOR_LEVEL;
	}
}
