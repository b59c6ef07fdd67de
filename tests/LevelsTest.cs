/*
 * Checks that RELOAD maps each chapter and level to a target, health and time. For example,
 * chapter 3, level 1 gives target 19, health 4 and time 99.
 */
using Xunit;

public class LevelsTest
{
	[Fact]
	public void ReloadGivesEachChaptersAndLevelsTargetHealthAndTime()
	{
		// chapter, level, target, health, time
		int[][] cases = {
			new[] { 1, 1, 10, 5, 99 }, new[] { 1, 2, 15, 5, 99 }, new[] { 1, 3, 16, 5, 99 }, new[] { 1, 20, 17, 5, 99 },
			new[] { 2, 7, 18, 5, 99 }, new[] { 3, 1, 19, 4, 99 }, new[] { 4, 1, 20, 4, 99 }, new[] { 5, 12, 17, 3, 60 },
		};
		foreach (var c in cases)
		{
			Global.CHAPTER_CURRENT = c[0];
			Global.LEVEL_CURRENT = c[1];
			Global.RELOAD();
			// The range c[2..] takes the last three columns.
			Assert.Equal(c[2..], new[] { Global.TARGET, Global.HEALTH, Global.TIME_FOR_LEVEL });
		}
	}
}
