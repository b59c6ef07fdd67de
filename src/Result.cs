/*
 * Shows the outcome of a level: a win follows from collected pearls reaching the level target and
 * sets the image, music and saved progress, while a loss locks Next. The layout then slides in,
 * and only afterwards do the buttons and Escape respond, each showing an ad first when the ad
 * manager wants one and storing the target scene in it instead of loading.
 */
using UnityEngine;

public class Result : MonoBehaviour {

	private AdmobUIManagerNEW admob;
	
	private Button Repeat;
	private Button Next;
	private Button Menu;

	private void Start () {
		
		admob= FindObjectOfType<AdmobUIManagerNEW>();
		
		if(Global.PERLS >= Levels.TARGET)
			Global.isWin = true;

		if(Global.isWin)
			GameObject.Find("result").GetComponent<GUITexture>().texture = GameObject.Find("victory").GetComponent<GUITexture>().texture;
		else
			GameObject.Find("result").GetComponent<GUITexture>().texture = GameObject.Find("youlose").GetComponent<GUITexture>().texture;

		Repeat=new Button(GameObject.Find ("repeat"),GameObject.Find ("repeat_pressed"),new Vector2(0.25f,0.5f),new Vector2 (0.25f,0.15f));
		Next=new Button(GameObject.Find ("next"),GameObject.Find ("next_pressed"),new Vector2(0.75f,0.5f),new Vector2 (0.25f,0.15f));
		 Menu=new Button(GameObject.Find ("menu"),GameObject.Find ("menu_pressed"),new Vector2(0.5f,0.6f),new Vector2 (0.25f,0.15f));


		if(Global.isWin)
		{
			if(Global.MUSIC)
				GameObject.Find("music").GetComponent<AudioSource>().Play();

			Global.CompleteLevel(Global.LEVEL_CURRENT+1);
			// Разблокировать новую главу
			if(Global.LEVEL_CURRENT == 20)
			{

				Global.CHAPTER_OPEN(Global.CHAPTER_CURRENT+1);
				// Level 20 opens the next chapter; Next stays usable only below chapter 5.
				Next.isNotLocked = Global.CHAPTER_CURRENT < 5;
			}
		}
		else
		{
			Next.isNotLocked=false;
			if(Global.MUSIC)
				GameObject.Find("musiclose").GetComponent<AudioSource>().Play();
		}
		


		// Update slides this in by 0.05 a frame, about 20 frames.
		GameObject.Find("LAYOUT").transform.position=new Vector3(1,0,0);
	}
	
	private void Update () {

		if(GameObject.Find("LAYOUT").transform.position.x > 0)
		{
			GameObject.Find("LAYOUT").transform.position+= new Vector3(-0.05f,0,0);
		}
		else
		{
			if( Menu.isClicked() || Input.GetKeyDown(KeyCode.Escape) )
			{
					if(admob.isAdsShow())
						{admob.ShowAds();
						admob.level = "MENU";}
				else
					Application.LoadLevel("MENU");
			}
			
			
			// Кнопка следующего уровня
			if(Next.isClicked())
			{
				// Перейти к следующему уровню
				if(Global.LEVEL_CURRENT==20)
				{
					// Level 20 wraps to level 1 of the next chapter, e.g. chapter 2 level 20
					// becomes chapter 3 level 1 after the increment below.
					Global.LEVEL_CURRENT=0;
					Global.CHAPTER_CURRENT++;
				}
				Global.LEVEL_CURRENT++;
				// Переход должен идти с предзагрузкой =)
					if(admob.isAdsShow())
						{admob.ShowAds();
						admob.level = "preload";}
				else
				    Application.LoadLevel("preload");
			}
			
			// Кнопка повтора
			if(Repeat.isClicked())
			{
				// Начать уровень сначала
					if(admob.isAdsShow())
						{admob.ShowAds();
						// Repeat leaves the level indexes as they are, so preload loads the same
						// level again.
						admob.level = "preload";}
				else
				    Application.LoadLevel("preload");
			}
		}
	}
}
