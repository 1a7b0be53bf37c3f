/*
 * Sets up scenes for the test classes: Start wipes PlayerPrefs, runs the test's own prefs, seeds
 * UnityEngine.Random and has Program start the scene, keeping its VegasSlots if there is one, and
 * Do passes each semicolon-separated command to Program.Run in turn.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the example's own scenes and drives them as the start does.
public abstract class Game
{
	protected const int Wins = 5, Loses = 2;
	protected VegasSlots slots;

	protected void Start(int scene, int seed = Wins, Action prefs = null)
	{
		// PlayerPrefs are cleared before prefs runs, so the only settings that reach the scene are
		// the ones the test sets itself.
		PlayerPrefs.DeleteAll();
		prefs?.Invoke();
		UnityEngine.Random.InitState(seed);
		Program.Start(scene);
		slots = UnityEngine.Object.FindObjectsOfType<VegasSlots>().FirstOrDefault();
	}

	protected static void Do(string commands)
	{
		foreach (string command in commands.Split(';')) Program.Run(command);
	}

	protected static float Coins { get { return PlayerPrefs.GetFloat("Coins", 1000); } }
	protected static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
	protected static string Label(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }
	protected static UIButton Button(string name) { return GameObject.Find(name).GetComponent<UIButton>(); }
	protected float Won { get { return slots.linesInfo.lineInfo.Sum(l => l.winningValue); } }
}
