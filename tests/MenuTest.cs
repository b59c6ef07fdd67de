/*
 * Drives the MENU scene with clicks at screen fractions and key presses. Screens slide in over 25
 * frames, and OnScreen checks which layout is showing. Locks follow saved PlayerPrefs progress,
 * and settings write PlayerPrefs and start or stop the music. Gold is granted only through the
 * purchase-succeeded event.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTest : Play
{
	[Fact]
	public void ButtonsSlideTheirScreensInAndBackAndEscapeReturn()
	{
		// The centre click brings in the chapter list and moves the play screen away. The click at
		// the top right brings the play screen back.
		Run("click 0.5 0.5", "wait 25");
		Assert.True(OnScreen("chapter1"));
		Assert.False(OnScreen("play"));
		Run("click 0.9 0.15", "wait 25");
		Assert.True(OnScreen("play"));
		// Escape from the chapter list also returns to the play screen.
		Run("click 0.5 0.5", "wait 25", "key Escape", "wait 25");
		Assert.True(OnScreen("play"));
		Run("click 0.22 0.35", "wait 25");
		Assert.True(OnScreen("back_from_helpscreen"));
		Run("key Escape", "wait 25", "click 0.77 0.17", "wait 25");
		Assert.True(OnScreen("back_from_authors"));
		// The link click only prints an open command; the menu stays loaded.
		Assert.Contains("open market://details?id=com.example.moregames", Run("click 0.56 0.62"));
		Run("click 0.9 0.15", "wait 25");
		Assert.True(OnScreen("play"));
		Assert.False(OnScreen("back_from_authors"));
	}

	[Fact]
	public void LockedChapterPlaysWrongAndLocksFollowProgress()
	{
		Run("click 0.5 0.5", "wait 25");
		// On a fresh start chapter 2 is locked. Clicking it plays the wrong sound, and the level
		// list does not slide in.
		Assert.True(Picture("chapter_lock2").enabled);
		Assert.Contains("sound wrong", Run("click 0.4 0.5", "wait 25"));
		Assert.True(OnScreen("chapter1"));
		Assert.False(OnScreen("level_back1"));

		PlayerPrefs.SetInt("LEVEL1-2", 1);
		PlayerPrefs.SetInt("CHAPTER2", 1);
		// MENU is reloaded so that the locks read the newly saved LEVEL1-2 and CHAPTER2 values.
		Run("scene MENU", "click 0.5 0.5", "wait 25");
		Assert.False(Picture("chapter_lock2").enabled);
		Assert.True(Picture("chapter_lock3").enabled);
		Run("click 0.3 0.5", "wait 25");
		Assert.False(Picture("lock_back2").enabled);
		Assert.True(Picture("lock_back3").enabled);
		// A click on a level whose lock is still showing plays the wrong sound and leaves MENU
		// loaded.
		Assert.Contains("sound wrong", Run("click 0.5 0.2"));
		Assert.Equal("MENU", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsAreSavedAndAppliedAndResetLocksAgain()
	{
		PlayerPrefs.SetInt("LEVEL1-5", 1);
		PlayerPrefs.SetInt("CHAPTER2", 1);
		// This opens settings. One button switches MUSIC between 0 and 1 and stops or starts
		// playback, another sets SFX to 0, and Graphics stays at 1.
		Run("click 0.08 0.45", "wait 25");
		var music = GameObject.Find("menumusic").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Run("click 0.7 0.35");
		Assert.False(music.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("MUSIC"));
		Run("click 0.7 0.55");
		Assert.Equal(0, PlayerPrefs.GetInt("SFX"));
		Assert.Equal(1, PlayerPrefs.GetInt("Graphics"));
		Run("click 0.7 0.35");
		Assert.True(music.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("MUSIC"));

		// Reset clears the saved progress keys and leaves only chapter 1 open in CHAPTERS_OPENED.
		// The lock picture is back after the menu is shown again.
		Run("click 0.57 0.75");
		Assert.Equal(0, PlayerPrefs.GetInt("LEVEL1-5"));
		Assert.Equal(0, PlayerPrefs.GetInt("CHAPTER2"));
		Assert.Equal(new[] { true, false, false, false, false }, Global.CHAPTERS_OPENED);
		Run("key Escape", "wait 25", "click 0.5 0.5", "wait 25");
		Assert.True(Picture("chapter_lock2").enabled);
	}

	/// <summary>
	/// Raises the private static success event through reflection, as if billing had completed. The
	/// test loads MENU first so the delegate has a subscriber, because invoking a null delegate
	/// throws.
	/// </summary>
	static void CompletePurchase(string product)
	{
		var handlers = (Action<GooglePurchase>)typeof(GoogleIABManager)
			.GetField("purchaseSucceededEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		handlers(new GooglePurchase { productId = product });
	}

	[Fact]
	public void GoldIsGrantedOnlyByACompletedPurchase()
	{
		Run("click 0.5 0.5", "wait 25", "click 0.5 0.72", "wait 25");
		// Pressing buy without a completed purchase prints a failure line and grants neither gold
		// nor chapters.
		Assert.Contains("billing: the purchase of gold7 did not go through", Run("click 0.81 0.47"));
		Assert.Equal(0, PlayerPrefs.GetInt("GOLD"));
		Assert.Equal(0, PlayerPrefs.GetInt("CHAPTER2"));

		Run("scene MENU");
		CompletePurchase("gold7");
		// The gold7 product saves GOLD 7 and Ads 1, and opens chapters 1 to 4 with levels up to
		// 3-20 but not 4-2. The lock pictures update at once.
		Assert.Equal(7, PlayerPrefs.GetInt("GOLD"));
		Assert.Equal(1, PlayerPrefs.GetInt("Ads"));
		Assert.Equal(new[] { true, true, true, true, false }, Global.CHAPTERS_OPENED);
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL3-20"));
		Assert.Equal(0, PlayerPrefs.GetInt("LEVEL4-2"));
		Assert.False(Picture("chapter_lock4").enabled);
		Assert.True(Picture("chapter_lock5").enabled);

		// An unknown product id leaves GOLD unchanged.
		CompletePurchase("gold99");
		Assert.Equal(7, PlayerPrefs.GetInt("GOLD"));
	}

	[Fact]
	public void FirstStartAndANewMonthWithoutGoldResetProgress()
	{
		int month = DateTime.Now.Month;
		// The first start saves FIRSTSTART, MUSIC and SFX as 1 and saves the current month, and
		// the menu music plays.
		Assert.Equal(new[] { 1, 1, 1, month }, new[] { PlayerPrefs.GetInt("FIRSTSTART"), PlayerPrefs.GetInt("MUSIC"), PlayerPrefs.GetInt("SFX"), PlayerPrefs.GetInt("Month") });
		Assert.True(GameObject.Find("menumusic").GetComponent<AudioSource>().isPlaying);

		// The expression month % 12 + 1 gives the next month and wraps 12 to 1. Loading MENU in a
		// different month without gold clears progress and saves the current month. With gold, the
		// progress is kept.
		PlayerPrefs.SetInt("Month", month % 12 + 1);
		PlayerPrefs.SetInt("LEVEL1-5", 1);
		PlayerPrefs.SetInt("CHAPTER2", 1);
		Run("scene MENU");
		Assert.Equal(0, PlayerPrefs.GetInt("LEVEL1-5"));
		Assert.Equal(0, PlayerPrefs.GetInt("CHAPTER2"));
		Assert.Equal(month, PlayerPrefs.GetInt("Month"));

		PlayerPrefs.SetInt("Month", month % 12 + 1);
		PlayerPrefs.SetInt("LEVEL1-5", 1);
		PlayerPrefs.SetInt("GOLD", 1);
		Run("scene MENU");
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL1-5"));
	}
}
