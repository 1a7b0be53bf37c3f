// The start: does Unity's part for the game's scripts. It registers the scenes, starts on the lobby,
// runs frames at a fixed step and turns typed commands, one a line, into clicks, taps and keys.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Start(0);
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Start(int scene)
	{
		Scenes.Register();
		Application.LoadLevel(scene);
		Host.Frame();
	}

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "load":
				if (int.TryParse(arg, out int index)) Application.LoadLevel(index);
				else Application.LoadLevel(arg);
				Host.Frame();
				break;
			case "wait": Wait(float.Parse(arg)); break;
			case "click": Click(arg); break;
			case "tap": Tap(arg); break;
			case "key":
				if (arg == "escape") Host.Key(KeyCode.Escape);
				break;
			case "show": Show(); break;
			case "": break;
			default: Console.WriteLine("unknown command: " + line); break;
		}
	}

	public static void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0 && !Host.quit; i--)
			Host.Frame();
	}

	// Clicks where the scene's camera shows the object (one with an enabled collider first), or at X Y.
	static void Click(string arg)
	{
		string[] xy = arg.Split(' ');
		if (xy.Length == 2 && float.TryParse(xy[0], out float x) && float.TryParse(xy[1], out float y))
		{
			Host.Click(x, y);
			return;
		}
		GameObject go = UnityEngine.Object.FindObjectsOfType<BoxCollider>().Where(c => c.enabled && c.name == arg).Select(c => c.gameObject).FirstOrDefault()
			?? GameObject.Find(arg);
		if (go == null)
		{
			Console.WriteLine("no object " + arg);
			return;
		}
		Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
		Host.Click(p.x, p.y);
	}

	// NGUI's touch: OnClick to the object, unless its button is disabled.
	static void Tap(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
		{
			Console.WriteLine("no object " + name);
			return;
		}
		UIButton button = go.GetComponent<UIButton>();
		if (button == null || button.isEnabled)
			go.SendMessage("OnClick");
		Host.Frame();
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevel + " " + Host.SceneName(Application.loadedLevel));
		Console.WriteLine("coins " + PlayerPrefs.GetFloat("Coins", 1000) + ", level " + PlayerPrefs.GetInt("Level", 1)
			+ ", experience " + PlayerPrefs.GetFloat("Experience") + ", spins " + PlayerPrefs.GetInt("spinned"));
		foreach (TextMesh t in UnityEngine.Object.FindObjectsOfType<TextMesh>())
			Console.WriteLine(t.name + ": " + t.text);
		foreach (UILabel l in UnityEngine.Object.FindObjectsOfType<UILabel>().Where(l => l.enabled))
			Console.WriteLine(l.name + ": " + l.text);
		VegasSlots slots = UnityEngine.Object.FindObjectsOfType<VegasSlots>().FirstOrDefault();
		for (int row = 0; slots != null && row < 3; row++)
			Console.WriteLine("reels: " + string.Join(" ", slots.reelInfo.Select(r => slots.iconInfo[r.slotOrder[r.slotOrder.Length - 1 - row].ID].Name)));
		Console.WriteLine("playing: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Animation>().Where(a => a.isPlaying).Select(a => a.name)));
		foreach (string d in Host.drawn)
			Console.WriteLine("drew " + d);
	}
}
