// The start: it does the host's part that Unity does for the game. It registers the scenes' objects
// by build index, loads a scene, then takes commands from standard input, one a line: tap NAME,
// drag NAME X Y, key escape [SECONDS], wait SECONDS, show NAME, load N.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// The first argument, if any, is the first scene's build index; without one, scene 1 loads.
	/// Input is read until it ends.
	/// </summary>
	public static void Main(string[] args)
	{
		RegisterScenes();
		Application.LoadLevel(args.Length > 0 ? int.Parse(args[0]) : 1);
		string line;
		while ((line = Console.ReadLine()) != null) Command(line);
	}

	/// <summary>
	/// The scenes by build index: the object that carries the script, then the objects it finds by
	/// name with the components it gets from them, and the buttons as "object handler [argument]".
	/// </summary>
	public static void RegisterScenes()
	{
		// Clearing first lets each test register again without the list growing, so each index
		// keeps its scene.
		Application.levels.Clear();
		// Index 0 builds nothing, so loading it only ends the current scene's objects.
		Application.levels.Add(() => { });
		Application.levels.Add(() => Scene<CuttIt>("Part1 Part2", "VegCutt ClickSound", "",
			"HandIndicator Lid NextButton Mangoes MaCutt Apples ApCutt Banana BaCutt Grapes GrCutt Peaches PeCutt Strawberry StCutt",
			"Lid CuttFruit1", "NextButton Next"));
		Application.levels.Add(() => Scene<Shakeit>("Part1 Part2", "WindChimeSound BlenderSound ClickSound", "FruitAdd MilkSplash",
			"HandIndicator Lid NextButton MilkBox MilkSplash MilkFilling FruitAdd Maplate BaPlate StPlate Ma Ba St Blender",
			"MilkBox AddMilk", "Maplate SelectFruit 1", "BaPlate SelectFruit 2", "StPlate SelectFruit 3", "Blender StrartShakinMakin", "NextButton Next"));
		Application.levels.Add(() => Scene<ToastMaker>("OilParticle Part1 Part2", "ToastSound WindChimeSound ClickSound", "Fire",
			"HandIndicator NextButton BreadPacket BreadPacket1 BreadPacket2 BreadPacket11 BreadPacket22 Toaster Bread1 Bread2 ToastBottom ToastTop"
			+ " Stove Fire Oil PaneOil CheesePlate CheeseLayer LeafPlate Leafs Spoon PattyInPlate Petty CucumberPlate CucumberLayer"
			+ " KetchupBotle ketchupSplash OnionPlate OnionPiece TomattooPlate tomattoPiece",
			"BreadPacket BreadOut", "BreadPacket2 Sandwich1", "Toaster ToastIt", "Bread1 BottomToast", "Stove TurnOnFire", "Oil AddSomeOil",
			"CheesePlate ChangeLayer 1", "LeafPlate ChangeLayer 2", "CucumberPlate ChangeLayer 4", "KetchupBotle ChangeLayer 5",
			"OnionPlate ChangeLayer 6", "TomattooPlate ChangeLayer 7", "Bread2 ChangeLayer 8", "Spoon GoSpoon", "BreadPacket1 SW2", "NextButton Next"));
		Application.levels.Add(() => Scene<DecorationScript>("Part1 Part2", "WindSound ClickSound", "",
			"NextButton Shake TrayGlass Sand TraySand Salad TraySalad Dates TrayDates",
			"Shake PutInTray 1", "Sand PutInTray 2", "Salad PutInTray 3", "Dates PutInTray 4", "NextButton Next"));
		Application.levels.Add(() => Scene<FinalScreen>("", "ClickSound", "", "Chand Glass RePlay RateUs Home",
			"RePlay RePlay", "RateUs RateUs", "Home Home"));
	}

	/// <summary>
	/// Components go on first and buttons last, so a button's object must be in one of the lists,
	/// or Find returns null and the call throws. A name in several lists, as MilkSplash in scene 2,
	/// is one object with one component of each kind.
	/// </summary>
	static void Scene<T>(string particles, string sounds, string animators, string sprites, params string[] buttons) where T : MonoBehaviour, new()
	{
		GameObject script = new GameObject(typeof(T).Name);
		script.AddComponent<T>();
		Add<Renderer>(particles + " " + sprites);
		Add<ParticleSystem>(particles);
		Add<AudioSource>(sounds);
		Add<tk2dSprite>(sprites);
		Add<tk2dSpriteAnimator>(animators);
		foreach (string entry in buttons)
		{
			string[] words = entry.Split(' ');
			tk2dButton button = GameObject.Find(words[0]).AddComponent<tk2dButton>();
			button.targetObject = script;
			button.ActionUp = words[1];
			// Without a third word the argument stays 0.
			if (words.Length > 2) button.argument = int.Parse(words[2]);
		}
	}

	static void Add<T>(string names) where T : Component, new()
	{
		// RemoveEmptyEntries makes an empty list add nothing and keeps stray spaces from making
		// nameless objects.
		foreach (string name in names.Split(' ', StringSplitOptions.RemoveEmptyEntries))
			(GameObject.Find(name) ?? new GameObject(name)).AddComponent<T>();
	}

	/// <summary>Carries out one command line; a name that the scene lacks or an unknown line prints one line.</summary>
	public static void Command(string line)
	{
		// A blank line has no words, matches no case and prints as not a command.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		GameObject obj = words.Length > 1 ? GameObject.Find(words[1]) : null;
		float x = 0, y = 0;
		switch (words.Length > 0 ? words[0] : "")
		{
		// A tap runs its handler at once, with no frame; a coroutine it starts runs to its first
		// yield and then waits for wait or key.
		case "tap" when obj != null && words.Length == 2:
			obj.SendMessage("OnMouseDown");
			obj.SendMessage("OnMouseUp");
			return;
		// The screen point is the world point, so "drag Spoon 2 -1.5" leaves a Spoon that takes
		// the drag at (2, -1.5) with its own z.
		case "drag" when obj != null && words.Length == 4 && Number(words[2], out x) && Number(words[3], out y):
			Input.mousePosition = new Vector3(x, y, 0);
			obj.SendMessage("OnMouseDrag");
			return;
		case "show" when obj != null && words.Length == 2:
			Show(obj);
			return;
		// && binds before ||, so the key must be escape in both forms. It stays pressed for the
		// first frame only; later frames use up the seconds, so "key escape 0.1" runs 7 frames, as
		// 0.1 - 6/64 is still above 0.
		case "key" when (words.Length == 2 || words.Length == 3 && Number(words[2], out x)) && words[1] == "escape":
			Input.pressed.Add(KeyCode.Escape);
			do Time.Frame(); while ((x -= Time.deltaTime) > 0);
			return;
		case "wait" when words.Length == 2 && Number(words[1], out x):
			// Wait 1 runs exactly 64 frames, wait 0.1 runs 7, and zero or less runs none.
			for (float waited = 0; waited < x; waited += Time.deltaTime) Time.Frame();
			return;
		case "load" when words.Length == 2 && int.TryParse(words[1], out int index):
			Application.LoadLevel(index);
			return;
		case "tap": case "drag": case "show":
			// A tap, drag or show that failed its guard lands here: a missing name gets its own
			// line, while a wrong word count or a bad number falls through.
			if (words.Length > 1 && obj == null)
			{
				Console.WriteLine("no " + words[1] + " in scene " + Application.loadedLevel);
				return;
			}
			break;
		}
		Console.WriteLine("not a command: " + line);
	}

	/// <summary>
	/// Invariant culture keeps the decimal point a dot on any locale.
	/// </summary>
	static bool Number(string word, out float value)
	{
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static void Show(GameObject obj)
	{
		Renderer renderer = obj.GetComponent<Renderer>();
		tk2dSprite sprite = obj.GetComponent<tk2dSprite>();
		tk2dSpriteAnimator animator = obj.GetComponent<tk2dSpriteAnimator>();
		Console.WriteLine(obj.name + ": position " + obj.transform.position + ", scale " + obj.transform.localScale
			+ ", rotation " + obj.transform.eulerAngles + ", order " + (renderer == null ? "-" : renderer.sortingOrder.ToString())
			+ ", sprite " + (sprite?.spriteName ?? "-") + ", colour " + (sprite == null ? "-" : sprite.color.ToString())
			+ ", clip " + (animator?.clip ?? "-"));
	}
}
