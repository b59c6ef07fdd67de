/*
 * Follows play from the menu through preload into the level scene. Bar parses the number after
 * "bar" from the single drawn line that starts with it, and that number must grow while preload
 * runs. The level 2 button starts a level whose target is 15.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTest : Play
{
	static int Bar() { return int.Parse(Engine.Drawn.Single(d => d.StartsWith("bar")).Split(' ')[1]); }

	[Fact]
	public void PlayChapterOneLevelOneReachesTheLevelThroughPreload()
	{
		Run("click 0.5 0.5", "wait 25", "click 0.3 0.5", "wait 25", "click 0.3 0.2", "wait 1");
		Assert.Equal("preload", Application.loadedLevelName);
		int bar = Bar();
		Run("wait 3");
		Assert.True(Bar() > bar);
		Run("wait 8");
		Assert.Equal("episode_1_2", Application.loadedLevelName);
		Assert.Equal("0/10", Text("Perls"));
	}

	[Fact]
	public void LevelTwoButtonStartsLevelTwo()
	{
		PlayerPrefs.SetInt("LEVEL1-2", 1);
		Run("scene MENU", "click 0.5 0.5", "wait 25", "click 0.3 0.5", "wait 25", "click 0.4 0.2", "wait 12");
		Assert.Equal("episode_1_2", Application.loadedLevelName);
		Assert.Equal("0/15", Text("Perls"));
	}
}
