using Xunit;

public class LevelsTest
{
	[Theory]
	[InlineData(1, 1, 10, 5, 99)]
	[InlineData(1, 2, 15, 5, 99)]
	[InlineData(1, 3, 16, 5, 99)]
	[InlineData(1, 20, 17, 5, 99)]
	[InlineData(2, 7, 18, 5, 99)]
	[InlineData(3, 1, 19, 4, 99)]
	[InlineData(4, 1, 20, 4, 99)]
	[InlineData(5, 12, 17, 3, 60)]
	public void ReloadGivesTheLevelsTargetHealthAndTime(int chapter, int level, int target, int health, int time)
	{
		Global.CHAPTER_CURRENT = chapter;
		Global.LEVEL_CURRENT = level;
		Global.RELOAD();
		Assert.Equal(new[] { target, health, time }, new[] { Global.TARGET, Global.HEALTH, Global.TIME_FOR_LEVEL });
	}
}
