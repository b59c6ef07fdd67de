/*
 * Drives the level scene through its HUD, steering, pickups, monsters, world layout and decoration
 * cleanup. Each test reaches a state by setting the shared static Global and Movement fields
 * directly, then reads the result back from GameObjects found by name or tag. Level sets the
 * chapter and level before it loads the scene, so the scene starts with them. Reach moves a pickup
 * onto the player so that the next frame collects it.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The level scene of chapter 1, level 1 unless a test says otherwise.
public class LevelTest : Play
{
	static GameObject Player { get { return GameObject.Find("Player"); } }

	void Level(int chapter, int level)
	{
		Global.CHAPTER_CURRENT = chapter;
		Global.LEVEL_CURRENT = level;
		Run("scene episode_" + chapter + "_2");
	}

	// Puts a thing where the player is.
	static void Reach(GameObject thing) { thing.transform.position = Player.transform.position; }

	static float Heading() { return Player.transform.eulerAngles.y; }

	/// <summary>
	/// Gives the signed change in yaw, folded into -180 up to but not including 180. For example,
	/// going from 350 to 10 gives (10 - 350 + 540) % 360 - 180 = 20.
	/// </summary>
	static float Turned(float from) { return (Heading() - from + 540) % 360 - 180; }

	[Fact]
	public void HudCountsDownPausesAndEndsTheLevel()
	{
		Level(1, 1);
		Assert.Equal("0/10", Text("Perls"));
		Assert.True(Picture("heart5").enabled);
		// The timer text has three leading characters before the seconds number.
		int start = int.Parse(Text("Timer").Substring(3));
		Run("wait 100");
		// 100 frames are expected to take two off the timer, which fits the 50 frames per second
		// that ToolsTest reads.
		Assert.Equal(start - 2, int.Parse(Text("Timer").Substring(3)));

		// Escape pauses the level. While paused, the timer text and the player's z position stay
		// fixed for 100 frames.
		Run("key Escape");
		Assert.True(Picture("paused").enabled && Picture("finish").enabled);
		string paused = Text("Timer");
		var at = Player.transform.position;
		Run("wait 100");
		Assert.Equal(paused, Text("Timer"));
		Assert.Equal(at.z, Player.transform.position.z);
		Run("click 0.5 0.7");
		Assert.Equal("RESULT", Application.loadedLevelName);

		// Each reload reaches RESULT by a different route: health at zero, pearls at the target,
		// or the timer running out.
		Level(1, 1);
		Global.HEALTH = 0;
		Run("wait 1");
		Assert.Equal("RESULT", Application.loadedLevelName);
		Level(1, 1);
		Global.PERLS = Global.TARGET;
		Run("wait 1");
		Assert.Equal("RESULT", Application.loadedLevelName);
		Level(1, 1);
		// SECONDS is a private static field, so it is set to 1 by reflection. At 50 frames per
		// second, 50 frames use that second up.
		typeof(Interface).GetField("SECONDS", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 1);
		Run("wait 50");
		Assert.Equal("RESULT", Application.loadedLevelName);
	}

	[Fact]
	public void KeysAndTouchesTurnAndBrakeThePlayer()
	{
		Level(1, 1);
		var at = Player.transform.position;
		Run("wait 5");
		Assert.NotEqual(at, Player.transform.position);
		float heading = Heading();
		Run("key D 10");
		// Holding D for 10 frames turns the player by +20 degrees, checked to three decimals. A
		// and a touch on the left turn it by -20, and a touch on the right turns it by +20.
		Assert.Equal(20, Turned(heading), 3);
		heading = Heading();
		Run("key A 10");
		Assert.Equal(-20, Turned(heading), 3);
		heading = Heading();
		Run("touch 0.1 0.5 10");
		Assert.Equal(-20, Turned(heading), 3);
		heading = Heading();
		Run("touch 0.9 0.5 10");
		Assert.Equal(20, Turned(heading), 3);

		Run("wait 50");
		float speed = Movement.SPEED;
		// Holding S, or touching the centre of the screen, for 20 frames must cut the speed by
		// more than 0.05.
		Run("key S 20");
		Assert.True(Movement.SPEED < speed - 0.05f);
		Run("wait 50");
		Run("touch 0.5 0.5 20");
		Assert.True(Movement.SPEED < speed - 0.05f);
	}

	[Fact]
	public void AfterAHitThePlayerBlinksThenShowsAgain()
	{
		Level(1, 1);
		// Clearing isVisible starts the blink. After 5 frames the child model has an x scale of 0,
		// after 17 it is 1 again, and by 117 the flag is back on.
		Movement.isVisible = false;
		Run("wait 5");
		Assert.Equal(0, Player.transform.GetChild(0).localScale.x);
		Run("wait 12");
		Assert.Equal(1, Player.transform.GetChild(0).localScale.x);
		Run("wait 100");
		Assert.True(Movement.isVisible);
	}

	[Fact]
	public void APearlIsCountedOnceAndSpins()
	{
		Level(1, 1);
		var perl = GameObject.FindGameObjectsWithTag("Perl")[0];
		float turn = perl.transform.eulerAngles.y;
		Reach(perl);
		Assert.Contains("sound perlsnd", Run("wait 1"));
		Assert.Equal("1/10", Text("Perls"));
		Assert.False(perl.GetComponent<Renderer>().enabled);
		// A collected pearl stays in the scene but hidden. Reaching it again does not add to the
		// count, yet it keeps turning.
		Reach(perl);
		Run("wait 5");
		Assert.Equal("1/10", Text("Perls"));
		Assert.NotEqual(turn, perl.transform.eulerAngles.y);
	}

	[Fact]
	public void BonusesHealRestoreTimeMaskAndSpeedUp()
	{
		Level(1, 1);
		// With health at 2 and the last heart icon off, the heart bonus brings health back to 5
		// and the icon back on.
		Global.HEALTH = 2;
		Picture("heart5").enabled = false;
		Reach(GameObject.Find("heart"));
		Assert.Contains("sound bonussnd", Run("wait 1"));
		Assert.Equal(5, Global.HEALTH);
		Assert.True(Picture("heart5").enabled);
		Assert.False(GameObject.Find("heart").GetComponent<Renderer>().enabled);

		// Waiting 150 frames first lets the timer fall, so the clock bonus shows a clear rise.
		Run("wait 150");
		int left = int.Parse(Text("Timer").Substring(3));
		Reach(GameObject.Find("clock"));
		Run("wait 2");
		Assert.True(int.Parse(Text("Timer").Substring(3)) > left);

		// The mask hides the player. The second half of the monster test relies on this.
		Reach(GameObject.Find("mask"));
		Run("wait 1");
		Assert.True(Movement.isMasked);
		Assert.False(Movement.isVisible);

		Reach(GameObject.Find("star"));
		Run("wait 30");
		Assert.True(Movement.isQuickMove);
		Assert.True(Movement.SPEED > 0.2f);
	}

	[Fact]
	public void MonstersChaseAVisiblePlayerAndCostAHeart()
	{
		// Chapter 1, level 4 has exactly one enemy, and Single throws if there are more or none.
		Level(1, 4);
		var monster = GameObject.FindGameObjectsWithTag("Enemy").Single();
		monster.transform.position = Player.transform.position + Player.transform.forward * 10;
		var from = monster.transform.position;
		Run("wait 1");
		var step = monster.transform.position - from;
		var toPlayer = Player.transform.position - from;
		// A positive dot product in the x-z plane means the monster's first step went toward the
		// player. Height is ignored.
		Assert.True(step.x * toPlayer.x + step.z * toPlayer.z > 0);
		string played = Run("wait 100");
		// A destroyed Unity object compares as false. After the hit, health drops from 5 to 4 and
		// the fifth heart goes dark.
		Assert.False(monster);
		Assert.Contains("sound tum", played);
		Assert.Equal(4, Global.HEALTH);
		Assert.False(Picture("heart5").enabled);

		Level(1, 4);
		Reach(GameObject.Find("mask"));
		Run("wait 1");
		monster = GameObject.FindGameObjectsWithTag("Enemy").Single();
		// The player is masked, so a monster placed diagonally away stays exactly where it is for
		// 10 frames.
		monster.transform.position = Player.transform.position + new Vector3(10, 0, 10);
		from = monster.transform.position;
		Run("wait 10");
		Assert.Equal(from, monster.transform.position);
	}

	[Fact]
	public void TheWorldIsScatteredAroundThePlayerAndFollowsIt()
	{
		Level(1, 4);
		// For each tag, at least one object must lie within 70 units of the origin in both x and
		// z.
		foreach (var tag in new[] { "Perl", "decor", "Enemy" })
			Assert.Contains(GameObject.FindGameObjectsWithTag(tag), g => Mathf.Abs(g.transform.position.x) < 70 && Mathf.Abs(g.transform.position.z) < 70);
		// Health of 99 keeps monster hits from ending the level during the 300-frame wait.
		Global.HEALTH = 99;
		Run("wait 300");
		var at = Player.transform.position;
		// After the long run the player is still within 36 of the origin, yet the plane has moved
		// off its start at (0, 0.6, 0). A downward ray still hits the plane under the player, and
		// a pearl lies within 70 of the player.
		Assert.True(Mathf.Abs(at.x) <= 36 && Mathf.Abs(at.z) <= 36);
		Assert.NotEqual(Vector3.zero, GameObject.Find("Plane").transform.position - new Vector3(0, 0.6f, 0));
		RaycastHit hit;
		Assert.True(Physics.Raycast(new Ray(new Vector3(at.x, 0.8f, at.z), Vector3.down), out hit));
		Assert.Equal("Plane", hit.collider.name);
		Assert.Contains(GameObject.FindGameObjectsWithTag("Perl"), g => Mathf.Abs(g.transform.position.x - at.x) < 70 && Mathf.Abs(g.transform.position.z - at.z) < 70);
	}

	[Fact]
	public void OverlappingDecorationLosesTheSmallerOne()
	{
		Level(1, 1);
		var tree = GameObject.Find("tree");
		// Two copies of the tree are placed half a unit apart, and the second is doubled in scale.
		// Within 2 frames the smaller one is destroyed and the bigger one is kept.
		var small = (GameObject)Object.Instantiate(tree, new Vector3(20, 0.7f, 20), Quaternion.identity);
		var big = (GameObject)Object.Instantiate(tree, new Vector3(20.5f, 0.7f, 20), Quaternion.identity);
		small.tag = big.tag = "decor";
		small.name = "small";
		big.transform.localScale = new Vector3(2, 2, 2);
		Run("wait 2");
		Assert.False(small);
		Assert.True(big);

		int count = GameObject.FindGameObjectsWithTag("decor").Length;
		// Adding a GameSpace2 component to a new object raises the decor count within one frame.
		new GameObject("space").AddComponent<GameSpace2>();
		Run("wait 1");
		Assert.True(GameObject.FindGameObjectsWithTag("decor").Length > count);
	}
}
