using System;
using System.IO;
using UnityEngine;

// The scripts share static state, as on the phone: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example anew (saved values in memory, MENU loaded) and types its commands.
public class Play : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter printed = new StringWriter();

	// The ads script times ads by the clock: the next is due in a minute, so a slow test sees none.
	public Play()
	{
		Console.SetOut(printed);
		Example.Start(null, 1);
		PlayerPrefs.SetInt("amin", (DateTime.Now.Minute + 1) % 60);
	}

	// Runs the commands and returns what they printed.
	public string Run(params string[] commands)
	{
		int from = printed.GetStringBuilder().Length;
		foreach (var command in commands) Example.Command(command);
		return printed.ToString().Substring(from);
	}

	public static GUITexture Picture(string name) { return GameObject.Find(name).GetComponent<GUITexture>(); }
	public static string Text(string name) { return GameObject.Find(name).GetComponent<GUIText>().text; }
	// A screen's button is on screen when its layout has slid in.
	public static bool OnScreen(string name) { float x = GameObject.Find(name).transform.position.x; return x >= 0 && x <= 1; }

	public void Dispose() { Console.SetOut(console); }
}
