// Starts a scene as example/ does, on saved settings, and drives it with the host's commands.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game {

	static StringWriter console;

	public static void Start(string scene, params (string key, int value)[] prefs)
	{
		Scenes.Register();
		foreach (string key in new[] { "Gold", "Uranium", "BestRun", "Shotgunlvl", "Bomblvl", "Lifelvl" })
			PlayerPrefs.SetInt(key, 0);
		foreach (var (key, value) in prefs)
			PlayerPrefs.SetInt(key, value);
		Pauser.EnemiesDead = 0;
		System.Console.SetOut(console = new StringWriter());
		Engine.Start(scene);
		Host.FirstFrame();
	}

	public static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Host.Run(line);
	}

	/// <summary>
	/// What the console shows, sounds included.
	/// </summary>
	public static string Console { get { return console.ToString(); } }

	public static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static string Text(string name)
	{
		return Get<Text>(name).text;
	}

	public static Transform Last(Transform parent)
	{
		return parent.GetChild(parent.childCount - 1);
	}

	/// <summary>
	/// The hero runs into the newest chunk.
	/// </summary>
	public static void NewChunk()
	{
		Host.Contact(true, Norris.instance.gameObject, Last(MovableWorld.instance.transform).gameObject);
		Engine.Step();
	}

	/// <summary>
	/// Five chunks: the fifth holds an enemy.
	/// </summary>
	public static Enemy SpawnEnemy()
	{
		for (int i = 0; i < 5; i++)
			NewChunk();
		return Get<Enemy>("Enemy(Clone)");
	}
}
