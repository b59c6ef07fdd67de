// The start: a console program that does the engine's part for the scripts in src/. It builds each
// scene that the scripts load on the engine stand-in of stubs/, runs frames and takes typed commands.
using System;
using System.Globalization;
using UnityEngine;

public static class Example
{
	public const string Help = "commands: click X Y | key A|D|S|Escape [FRAMES] | touch X Y [FRAMES] | wait FRAMES | show | where TAG | scene NAME";

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : null, Environment.TickCount);
		string line;
		while (!Engine.quitting && (line = Console.ReadLine()) != null) Command(line);
	}

	// Saved values live in prefsFile (none: in memory); MENU is loaded and started.
	public static void Start(string prefsFile, int seed)
	{
		Engine.Reset(prefsFile, seed);
		Screen.width = 1280;
		Screen.height = 720;
		Engine.BuildScene = Build;
		Engine.Load("MENU");
		Engine.Frame();
	}

	// Positions are fractions of the screen from the top left, as the scripts place their buttons.
	static Vector2 Pixel(string x, string y)
	{
		return new Vector2(float.Parse(x, CultureInfo.InvariantCulture) * Screen.width, (1 - float.Parse(y, CultureInfo.InvariantCulture)) * Screen.height);
	}

	static int Frames(string[] word, int at)
	{
		return word.Length > at ? int.Parse(word[at]) : 1;
	}

	public static void Command(string line)
	{
		var word = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return;
		try
		{
			switch (word[0])
			{
				case "click": Engine.Frame(mouse: Pixel(word[1], word[2])); Engine.Frame(); break;
				case "key":
					var key = Enum.Parse<KeyCode>(word[1], true);
					for (int i = 0; i < Frames(word, 2); i++) Engine.Frame(keys: new[] { key });
					Engine.Frame();
					break;
				case "touch":
					for (int i = 0; i < Frames(word, 3); i++) Engine.Frame(touch: Pixel(word[1], word[2]));
					Engine.Frame();
					break;
				case "wait": for (int i = 0; i < Frames(word, 1); i++) Engine.Frame(); break;
				case "show": Show(); break;
				case "where":
					foreach (var g in GameObject.FindGameObjectsWithTag(word[1]))
						if (!g.GetComponent<Renderer>() || g.GetComponent<Renderer>().enabled) Console.WriteLine(g.name + " at " + g.transform.position);
					break;
				case "scene": Engine.Load(word[1]); Engine.Frame(); break;
				default: Console.WriteLine(Help); break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			Console.WriteLine(Help);
		}
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (var g in Engine.Objects)
		{
			var picture = g.GetComponent<GUITexture>();
			var p = g.transform.position;
			if (picture && picture.enabled && p.x >= 0 && p.x <= 1 && p.y >= 0 && p.y <= 1)
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} at {1:0.00} {2:0.00} shows {3}", g.name, p.x, 1 - p.y, picture.texture.name));
			var text = g.GetComponent<GUIText>();
			if (text) Console.WriteLine("  " + g.name + ": " + text.text);
			var sound = g.GetComponent<AudioSource>();
			if (sound && sound.isPlaying) Console.WriteLine("  playing " + g.name);
			var mesh = g.GetComponent<MeshFilter>();
			if (mesh && g.GetComponent<Renderer>().enabled) Console.WriteLine("  mesh " + g.name + ": " + mesh.mesh.vertices.Length + " vertices");
		}
		foreach (var drawn in Engine.Drawn) Console.WriteLine("  GUI " + drawn);
	}

	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	// A picture at x, y from the top left of the screen.
	static GameObject Picture(string name, Transform parent = null, float x = 0, float y = 0, bool shown = false)
	{
		var g = Make(name, parent, x, 1 - y);
		var picture = g.AddComponent<GUITexture>();
		picture.texture = new Texture(name);
		picture.enabled = shown;
		return g;
	}

	// A screen's layout holding its buttons, which the scripts place.
	static Transform Layout(string name, params string[] buttons)
	{
		var layout = Make(name).transform;
		foreach (var button in buttons) Picture(button, layout);
		return layout;
	}

	static void Sounds(bool music, params string[] names)
	{
		foreach (var name in names)
		{
			var sound = Make(name).AddComponent<AudioSource>();
			sound.loop = music;
			if (music) sound.Play();
		}
	}

	static void Scripts(params Type[] types)
	{
		foreach (var type in types) Make(type.Name).AddComponent(type);
	}

	static GameObject Thing(string name, string tag, float x, float y, float z, params Type[] types)
	{
		var g = Make(name, null, x, y, z);
		g.tag = tag;
		foreach (var type in types) g.AddComponent(type);
		return g;
	}

	static void Build(string scene)
	{
		switch (scene)
		{
			case "MENU":
				Scripts(typeof(Menu), typeof(AdmobUIManagerNEW));
				Layout("LAYOUT_START", "play", "settings", "help", "auth", "quit");
				var chapters = Layout("LAYOUT_CHAPTERS", "chapter1", "chapter2", "chapter3", "chapter4", "chapter5", "open1", "back_from_chapters");
				for (int i = 1; i <= 5; i++) Picture("chapter_lock" + i, chapters, 0.2f + 0.1f * i, 0.5f, true);
				var levels = Layout("LAYOUT_LEVELS", "back_from_levels");
				for (int i = 0; i < 20; i++)
				{
					Picture("level_back" + (i + 1), levels);
					Picture("lock_back" + (i + 1), levels, 0.3f + i % 5 * 0.1f, 0.2f + i / 5 * 0.2f, true);
				}
				Layout("LAYOUT_SETTINGS", "checkbox_music", "checkbox_sfx", "reset", "back_from_settings");
				Layout("LAYOUT_HELP", "back_from_helpscreen");
				Layout("LAYOUT_AUTHORS", "back_from_authors", "play_more");
				Layout("LAYOUT_GOLD", "buy1", "buy2", "buy3", "buy4", "buy5", "back_from_goldscreen");
				foreach (var name in new[] { "play_pressed", "settings_pressed", "help_pressed", "authors_pressed", "quit_pressed",
					"chapter1_pressed", "chapter2_pressed", "chapter3_pressed", "chapter4_pressed", "chapter5_pressed", "open1_pressed",
					"back_from_levels_pressed", "level_back_pressed", "checkbox_checked", "reset_pressed", "buy1_pressed", "play_more_pressed" })
					Picture(name);
				Sounds(true, "menumusic");
				Sounds(false, "click", "wrong");
				break;
			case "preload":
				Scripts(typeof(preloader), typeof(AdmobUIManagerNEW));
				break;
			case "episode_1_2": case "episode_2_2": case "episode_3_2": case "episode_4_2": case "episode_5_2":
				Sounds(true, "music");
				Sounds(false, "click", "wrong", "tum", "perlsnd", "bonussnd");
				var player = Thing("Player", "Player", 0, 2.7f, 0, typeof(Collider));
				Make("body", player.transform);
				player.AddComponent<Movement>();
				player.AddComponent<GameSpace3>();
				float[,] tiles = { { 0, 0 }, { 300, 0 }, { 300, 300 }, { 0, 300 }, { -300, 300 }, { -300, 0 } };
				for (int i = 0; i < 6; i++)
					Thing(i == 0 ? "Plane" : "Plane" + (i + 1), "plane1", tiles[i, 0], 0.6f, tiles[i, 1], typeof(Collider))
						.GetComponent<Collider>().size = new Vector3(300, 0.1f, 300);
				var bonus = Make("BONUS").transform;
				float[,] places = { { 0, 20 }, { 20, 0 }, { 0, -20 }, { -20, 0 }, { -20, 0 } };
				string[] bonuses = { "heart", "clock", "mask", "star", "star2" };
				for (int i = 0; i < 5; i++) Make(bonuses[i], bonus, places[i, 0], 3, places[i, 1]).AddComponent<MeshRenderer>().tag = "Bonus";
				for (int i = 1; i <= 3; i++)
				{
					var chaser = Thing("Enemy" + i, "Untagged", 10000, 2.7f, 10000 + 10 * i, typeof(MeshRenderer), typeof(Collider), typeof(EnemyMovement)).GetComponent<EnemyMovement>();
					chaser.Personage = player.transform;
					chaser.TUM = GameObject.Find("tum").GetComponent<AudioSource>();
				}
				Thing("perl", "perl_par", -10000, 3.7f, -10000, typeof(Spoil), typeof(PerlBeh), typeof(MeshRenderer), typeof(Collider));
				Thing("tree", "dec_par", 10000, 0.7f, -10000, typeof(decor), typeof(MeshRenderer), typeof(Collider));
				Make("sw_s");
				Make("Timer", null, 0.5f, 0.95f).AddComponent<GUIText>();
				Make("Perls", null, 0.9f, 0.95f).AddComponent<GUIText>();
				var fps = Make("FPS", null, 0.9f, 0.05f);
				fps.AddComponent<GUIText>();
				fps.AddComponent<HUDFPS>();
				// Scenery whose child meshes (blank one-triangle placeholders) are combined into one.
				var rocks = Make("rocks", null, 10000, 0, 10000);
				var stone = new Material();
				for (int i = 0; i < 2; i++)
				{
					var rock = Make("rock" + (i + 1), rocks.transform, i, 0, 0);
					rock.AddComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { Vector3.zero, new Vector3(1, 0, 0), new Vector3(0, 1, 0) } };
					rock.GetComponent<MeshFilter>().mesh.SetTriangles(new[] { 0, 1, 2 }, 0);
					rock.AddComponent<MeshRenderer>().material = stone;
				}
				rocks.AddComponent<CombineChildren>();
				for (int i = 1; i <= 5; i++) Picture("heart" + i, null, 0.05f * i, 0.95f, true);
				Picture("pause");
				Picture("pause_pressed");
				Picture("finish");
				Picture("finish_pressed");
				Picture("paused", null, 0.5f, 0.4f);
				Scripts(typeof(Interface), typeof(Enemy), typeof(Bonus), typeof(GameSpace2), typeof(AdmobUIManagerNEW));
				break;
			case "RESULT":
				Scripts(typeof(Result), typeof(AdmobUIManagerNEW));
				var layout = Layout("LAYOUT", "repeat", "next", "menu");
				Picture("result", layout, 0.5f, 0.25f, true);
				foreach (var name in new[] { "repeat_pressed", "next_pressed", "menu_pressed", "victory", "youlose" }) Picture(name);
				Sounds(false, "music", "musiclose", "click", "wrong");
				break;
			case "EXIT":
				Scripts(typeof(ExitScreen), typeof(AdmobUIManagerNEW));
				foreach (var name in new[] { "yes", "yes_pressed", "no", "no_pressed", "exitrate" }) Picture(name);
				Sounds(false, "click", "wrong");
				break;
			default:
				Console.WriteLine("there is no scene " + scene);
				break;
		}
	}
}
