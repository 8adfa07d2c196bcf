using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the start's scenes on the stand-in as a player would: each test from a clean save file,
/// at normal speed, with the same random numbers.
/// </summary>
public abstract class Play
{
	protected Play()
	{
		foreach (var go in Engine.objects.ToArray())
			UnityEngine.Object.DestroyImmediate(go);
		File.Delete("doesn000.sav");
		Console.SetError(TextWriter.Null);
		Time.timeScale = 1;
		UnityEngine.Random.seed = 1;
		Engine.mouse = null;
		Scenes.Register();
	}

	protected static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Engine.step); i++)
			Engine.Frame();
	}

	/// <summary>Runs frames until the condition holds, at most a minute of play.</summary>
	protected static void Until(Func<bool> condition)
	{
		for (int i = 0; !condition(); i++)
		{
			Assert.True(i < 3600, "timed out");
			Engine.Frame();
		}
	}

	protected static void Hover(GameObject go)
	{
		Engine.mouse = go;
		Engine.Frame();
	}

	protected static void Click(GameObject go)
	{
		Engine.press = true;
		Hover(go);
	}

	protected static void Key(string name)
	{
		Engine.key = name;
		Engine.Frame();
	}

	/// <summary>The live object of that name, active or not.</summary>
	protected static GameObject Named(string name)
	{
		return Engine.objects.FirstOrDefault(o => o.name == name);
	}

	protected static string Text(string name)
	{
		return Named(name).GetComponent<TextMesh>().text;
	}

	protected static bool Shown(string name)
	{
		return Named(name).activeInHierarchy;
	}
}
