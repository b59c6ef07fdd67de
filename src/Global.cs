/*
 * Holds game-wide static state: some fields live only in memory, while the properties read and
 * write Unity PlayerPrefs on every access. Level progress is stored under keys
 * "LEVEL<chapter>-<level>" and chapter unlocks under "CHAPTER<n>", with 1 meaning done.
 * LevelCompleteFILL and CHAPTERS_OPENED_FILL copy those keys into the bool arrays. CompleteLevel
 * and CHAPTER_OPEN write only to PlayerPrefs, so the arrays stay stale until the matching FILL
 * method runs again. RELOAD copies the current level's limits from Levels into TARGET, HEALTH and
 * TIME_FOR_LEVEL.
 */
using System;
using UnityEngine;

public static class Global
{
	public static bool isPaused=false;
	/// <summary>
	/// One-based chapter number; it chooses the key prefix in CompleteLevel and the array that
	/// GET_CURRENT_LEVELS returns.
	/// </summary>
	public static int CHAPTER_CURRENT=1;
	public static int LEVEL_CURRENT=1;

	public static void FIRST_START()
	{
		// A missing key reads as 0, so this runs only until FIRSTSTART is written as 1. It turns
		// MUSIC and SFX on and stores the month from "MM" (for example "03" becomes 3).
		if (PlayerPrefs.GetInt ("FIRSTSTART") == 0)
		{
			MUSIC=true;
			Month = Int32.Parse(DateTime.Now.ToString("MM"));
			
			SFX=true;
			PlayerPrefs.SetInt("FIRSTSTART",1);
		}
	}
	public static int GOLD_PURCHASING=0;

	/// <summary>
	/// A key that has never been written reads as 0.
	/// </summary>
	public static int GOLD {
		get { return PlayerPrefs.GetInt("GOLD"); }
		set { PlayerPrefs.SetInt("GOLD",value); }
	}
	public static int Graphics {
		get { return PlayerPrefs.GetInt("Graphics"); }
		set { PlayerPrefs.SetInt("Graphics",value); }
	}

	public static int Month {
		get { return PlayerPrefs.GetInt("Month"); }
		set { PlayerPrefs.SetInt("Month",value); }
	}
	public static float FPS {
		get { return PlayerPrefs.GetFloat("FPS"); }
		set { PlayerPrefs.SetFloat("FPS",value); }
	}
	public static string LevelName {
		get { return PlayerPrefs.GetString("LevelName"); }
		set { PlayerPrefs.SetString("LevelName",value); }
	}

	/// <summary>
	/// Index i holds level i+1. Index 0 starts true, and LevelCompleteFILL never rewrites it, so
	/// level 1 always counts as complete.
	/// </summary>
	public static bool[] LevelComplete1=new bool[20] {true,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false
	};

	public static bool[] LevelComplete2=new bool[20] {true,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false
	};

	public static bool[] LevelComplete3=new bool[20] {true,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false
	};
	public static bool[] LevelComplete4=new bool[20] {true,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false
	};

	public static bool[] LevelComplete5=new bool[20] {true,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false,
					false
	};
	public static void LevelCompleteFILL()
	{
		// The loop starts at 1 and reads key "LEVEL1-(i+1)", so i=4 reads "LEVEL1-5". Only a
		// stored 1 gives true; a missing key gives false.
		for (int i=1;i<LevelComplete1.Length;i++)
		{
			if (PlayerPrefs.GetInt("LEVEL1-" +(i+1).ToString())==1)
				LevelComplete1[i]=true;
			else LevelComplete1[i]=false;
		}
		for (int i=1;i<LevelComplete2.Length;i++)
		{
			if (PlayerPrefs.GetInt("LEVEL2-" +(i+1).ToString())==1)
				LevelComplete2[i]=true;
			else LevelComplete2[i]=false;
		}
		for (int i=1;i<LevelComplete3.Length;i++)
		{
			if (PlayerPrefs.GetInt("LEVEL3-" +(i+1).ToString())==1)
				LevelComplete3[i]=true;
			else LevelComplete3[i]=false;
		}
		for (int i=1;i<LevelComplete4.Length;i++)
		{
			if (PlayerPrefs.GetInt("LEVEL4-" +(i+1).ToString())==1)
				LevelComplete4[i]=true;
			else LevelComplete4[i]=false;
		}
		for (int i=1;i<LevelComplete5.Length;i++)
		{
			if (PlayerPrefs.GetInt("LEVEL5-" +(i+1).ToString())==1)
				LevelComplete5[i]=true;
			else LevelComplete5[i]=false;
		}
	}
	public static void RESET_ALL()
	{
		// Zeroes chapters 0 through 5 and levels 1 through 20, which covers every key the FILL
		// loops read. The refill that follows then brings the arrays back in step.
		for (int i=0;i<6;i++)
		{
			for (int j=1;j<21;j++)
			{
				PlayerPrefs.SetInt("LEVEL" + i.ToString() + "-" + j.ToString(),0);
			}
		}
		LevelCompleteFILL();
		// Chapter 1 has no key, so CHAPTERS_OPENED[0] stays true.
		PlayerPrefs.SetInt("CHAPTER2",0);
		PlayerPrefs.SetInt("CHAPTER3",0);
		PlayerPrefs.SetInt("CHAPTER4",0);
		PlayerPrefs.SetInt("CHAPTER5",0);
		CHAPTERS_OPENED_FILL();
		LEVEL_CURRENT=1;
		CHAPTER_CURRENT=1;
	}
	/// <summary>
	/// CHAPTER_CURRENT must already point at the right chapter. The arrays change only after
	/// LevelCompleteFILL.
	/// </summary>
	public static void CompleteLevel(int LEVEL)
	{
		PlayerPrefs.SetInt("LEVEL" + CHAPTER_CURRENT.ToString() + "-" + LEVEL.ToString(),1);
	}
	/// <summary>
	/// Returns the shared array itself, so changes the caller makes alter Global's state. It
	/// returns null for any chapter outside 1 to 5.
	/// </summary>
	public static bool[] GET_CURRENT_LEVELS()
	{
		if (CHAPTER_CURRENT==1) return LevelComplete1;
		else if (CHAPTER_CURRENT==2) return LevelComplete2;
		else if (CHAPTER_CURRENT==3) return LevelComplete3;
		else if (CHAPTER_CURRENT==4) return LevelComplete4;
		else if (CHAPTER_CURRENT==5) return LevelComplete5;
		else return null;
	}
	/// <summary>
	/// Chapter n sits at index n-1.
	/// </summary>
	public static bool[] CHAPTERS_OPENED=new bool[5] {true,
					false,
					false,
					false,
					false
	};
	public static void CHAPTERS_OPENED_FILL()
	{
		if (PlayerPrefs.GetInt("CHAPTER2")==1)
				CHAPTERS_OPENED[1]=true;
		else CHAPTERS_OPENED[1]=false;
		if (PlayerPrefs.GetInt("CHAPTER3")==1)
				CHAPTERS_OPENED[2]=true;
		else CHAPTERS_OPENED[2]=false;
		if (PlayerPrefs.GetInt("CHAPTER4")==1)
				CHAPTERS_OPENED[3]=true;
		else CHAPTERS_OPENED[3]=false;
		if (PlayerPrefs.GetInt("CHAPTER5")==1)
				CHAPTERS_OPENED[4]=true;
		else CHAPTERS_OPENED[4]=false;
	}
	/// <summary>
	/// CHAPTERS_OPENED_FILL reads only NUMBER values 2 to 5, and the array updates only after that
	/// call.
	/// </summary>
	public static void CHAPTER_OPEN(int NUMBER)
	{
		PlayerPrefs.SetInt("CHAPTER" + NUMBER.ToString(),1);
	}
	public static int TARGET=0;
	public static bool isWin=false;
	public static int PERLS =0;
	public static int HEALTH=0;
	public static int TIME_FOR_LEVEL=0;


	public static bool MUSIC
	{
		get
		{ 
			// The value is stored as 1 or 0, and any other stored value reads as false.
			if (PlayerPrefs.GetInt("MUSIC")==1)
				return true;
			else return false;
		}
		set { 
			if (value) 
					PlayerPrefs.SetInt("MUSIC",1);
			else
					PlayerPrefs.SetInt("MUSIC",0);
		}
	}
	public static bool SFX
	{
		get
		{ 
			if (PlayerPrefs.GetInt("SFX")==1)
				return true;
			else return false;
		}
		set { 
			if (value) 
					PlayerPrefs.SetInt("SFX",1);
			else
					PlayerPrefs.SetInt("SFX",0);
		}
	}
	/// <summary>
	/// If Levels matches no case, its statics keep their earlier values, and those values are
	/// copied here.
	/// </summary>
	public static void RELOAD()
	{
		Levels.RELOAD(CHAPTER_CURRENT,LEVEL_CURRENT);
		TARGET=Levels.TARGET;
		HEALTH=Levels.HEALTH;
		TIME_FOR_LEVEL=Levels.TIME;
	}
}
