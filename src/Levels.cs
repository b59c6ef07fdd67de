/*
 * Sets the health, time and pearl target for a chapter and level. The game reads these through
 * Global.RELOAD.
 */
using UnityEngine;

public static class Levels  {
	public static int TIME;
	public static int TARGET;
	public static int HEALTH=0;

	public static void RELOAD(int CHAPTER,int LEVEL)
	{
		if (CHAPTER==1)
		{
		if (LEVEL==1) 
			{HEALTH=5;TIME=99;TARGET=10;}
		if (LEVEL==2) 
			{HEALTH=5;TIME=99;TARGET=15;}
		if (LEVEL==3) 
			{HEALTH=5;TIME=99;TARGET=16;}
		// Every chapter 1 level above 3 shares these values. Inputs that match no case, such as
		// chapter 6 or level 0, leave all three fields unchanged.
		if (LEVEL>3) 
			{HEALTH=5;TIME=99;TARGET=17;}
		}
		if ((CHAPTER==2) && (LEVEL>0))
			{HEALTH=5;TIME=99;TARGET=18;}
		if ((CHAPTER==3) && (LEVEL>0))
			{HEALTH=4;TIME=99;TARGET=19;}
		if ((CHAPTER==4) && (LEVEL>0))
			{HEALTH=4;TIME=99;TARGET=20;}
		if ((CHAPTER==5) && (LEVEL>0))
			{HEALTH=3;TIME=60;TARGET=17;}
		}
	}
