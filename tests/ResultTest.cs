/*
 * Opens the RESULT scene with Global prepared as a finished level would leave it. RELOAD sets the
 * level's values, isWin is cleared, and pearls are set to the target for a win or to 0 for a loss.
 * The tests then check the sound, the result picture, the saved unlocks, and where each button
 * leads.
 */
using UnityEngine;
using Xunit;

public class ResultTest : Play
{
	string Result(int chapter, int level, bool win)
	{
		Global.CHAPTER_CURRENT = chapter;
		Global.LEVEL_CURRENT = level;
		Global.RELOAD();
		Global.isWin = false;
		Global.PERLS = win ? Global.TARGET : 0;
		return Run("scene RESULT", "wait 25");
	}

	[Fact]
	public void AWinOpensTheNextLevelAndNextStartsIt()
	{
		// A win at 1-3 saves LEVEL1-4. The right button then moves LEVEL_CURRENT to 4 and loads
		// preload.
		Assert.Contains("sound music", Result(1, 3, true));
		Assert.Equal("victory", Picture("result").texture.name);
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL1-4"));
		Run("click 0.75 0.5");
		Assert.Equal(4, Global.LEVEL_CURRENT);
		Assert.Equal("preload", Application.loadedLevelName);

		// Winning 2-20 saves CHAPTER3. The left button replays 2-20 and the right one moves on to
		// 3-1. After 5-20 the right button only plays the wrong sound.
		Result(2, 20, true);
		Assert.Equal(1, PlayerPrefs.GetInt("CHAPTER3"));
		Run("click 0.25 0.5");
		Assert.Equal(2, Global.CHAPTER_CURRENT);
		Assert.Equal(20, Global.LEVEL_CURRENT);
		Result(2, 20, true);
		Run("click 0.75 0.5");
		Assert.Equal(3, Global.CHAPTER_CURRENT);
		Assert.Equal(1, Global.LEVEL_CURRENT);
		Result(5, 20, true);
		Assert.Contains("sound wrong", Run("click 0.75 0.5"));
		Assert.Equal("RESULT", Application.loadedLevelName);
	}

	[Fact]
	public void ALossLocksNextAndRepeatMenuAndEscapeLeave()
	{
		// After a loss the right button is locked. The left button replays the same level, and
		// both the middle button and Escape return to MENU.
		Assert.Contains("sound musiclose", Result(1, 3, false));
		Assert.Equal("youlose", Picture("result").texture.name);
		Assert.Equal(0, PlayerPrefs.GetInt("LEVEL1-4"));
		Assert.Contains("sound wrong", Run("click 0.75 0.5"));
		Assert.Equal("RESULT", Application.loadedLevelName);
		Run("click 0.25 0.5");
		Assert.Equal(3, Global.LEVEL_CURRENT);
		Assert.Equal("preload", Application.loadedLevelName);

		Result(1, 3, false);
		Run("click 0.5 0.6");
		Assert.Equal("MENU", Application.loadedLevelName);
		Result(1, 3, false);
		Run("key Escape");
		Assert.Equal("MENU", Application.loadedLevelName);
	}

	[Fact]
	public void ExitScreenQuitsReturnsOrRates()
	{
		// On the exit screen, one button prints an open command and another returns to MENU. Quit
		// prints "quit" and sets Engine.quitting. The example is restarted before checking that
		// Escape quits too.
		Run("scene EXIT");
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.survivalgame", Run("click 0.5 0.6"));
		Run("click 0.7 0.3");
		Assert.Equal("MENU", Application.loadedLevelName);
		Run("scene EXIT");
		Assert.Contains("quit", Run("click 0.3 0.3"));
		Assert.True(Engine.quitting);

		Example.Start(null, 1);
		Run("scene EXIT", "key Escape");
		Assert.True(Engine.quitting);
	}
}
