using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts the example's game into the menu with fresh engine state and script statics,
/// drives it with the example's commands, and fails if a script threw.
/// </summary>
public abstract class Game : IDisposable
{
	protected readonly StringWriter output = new StringWriter();
	readonly StringWriter errors = new StringWriter();

	protected Game()
	{
		Console.SetOut(output);
		Console.SetError(errors);
		Engine.Reset();
		AdsManager.Instance = new AdsManager();
		RCC_Settings.instance = new RCC_Settings();
		MainMenu.levelNo = 0;
		MainMenu.soundNo = 1;
		MainMenu.controlNo = 1;
		MainMenu.myMode = MainMenu.mode.Sea;
		MainMenu.isNext1 = MainMenu.isNext2 = MainMenu.isNext3 = MainMenu.isNext4 = false;
		Program.Build();
		SceneManager.LoadScene(0);
		Run("wait 0.1");
	}

	public void Dispose() => Assert.DoesNotContain("Exception", errors.ToString());

	protected static void Run(params string[] lines)
	{
		foreach (var line in lines) Program.Run(line);
	}

	protected static GameObject Obj(string name) => Engine.objects.First(o => o.name == name);
	protected static bool Shown(string name) => Obj(name).activeInHierarchy;
	protected static bool Unlocked(string name) => Obj(name).GetComponent<Button>().interactable;
	protected static int Scene => SceneManager.GetActiveScene().buildIndex;
	protected static string[] Banners => AdsManager.Instance.banners.OrderBy(b => b).ToArray();
	protected static string Names(Func<GameObject, bool> which) => string.Join(" ", Engine.objects.Where(which).Select(o => o.name));
	protected static string Layers(string terrain) =>
		string.Join(" ", Obj(terrain).GetComponent<Terrain>().terrainData.splatPrototypes.Select(s => s.texture.name + s.tileSize));
	protected int Count(string text) => output.ToString().Split(text).Length - 1;

	protected static void Reopen(int scene)
	{
		SceneManager.LoadScene(scene);
		Run("wait 0.05");
	}

	/// <summary>From the main menu into the level: one frame of it has run.</summary>
	protected static void Race(string world, int level) => Run("call Menu MenuSelection play",
		"call Menu MenuSelection " + world, "call Menu MenuSelection level" + level, "wait 3.05");

	/// <summary>After the countdown, through the checkpoint and the finish, until the pause.</summary>
	protected static void Finish() => Run("wait 5", "enter Player Checkpoint", "enter Player FinishLine", "wait 3.1");
}
