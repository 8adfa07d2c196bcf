using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. Builds the title scene, then reads one command a line from
/// standard input until it ends: wait SECONDS, hover OBJECT, click [OBJECT], key NAME, show.
/// OBJECT is an instance id from show or an active object's name.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.Load(Scenes.title);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			GameObject target = null;
			if (words.Length == 2 && words[0] != "wait" && words[0] != "key" && (target = Find(words[1])) == null)
			{
				Console.WriteLine("no object " + words[1]);
				continue;
			}
			if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
			{
				for (int i = 0; i < Math.Round(seconds / Engine.step); i++)
					Engine.Frame();
			}
			else if (words[0] == "hover" && target != null || words[0] == "click" && words.Length <= 2 || words[0] == "key" && words.Length == 2)
			{
				Engine.mouse = target ?? Engine.mouse;
				Engine.press = words[0] == "click";
				Engine.key = words[0] == "key" ? words[1] : null;
				Engine.Frame();
			}
			else if (words[0] == "show" && words.Length == 1)
			{
				foreach (var go in Engine.objects.Where(o => o.activeInHierarchy).ToArray())
					Console.WriteLine("{0} {1} {2}{3}{4}", go.GetInstanceID(), go.name, go.transform.position,
						go.GetComponent<TextMesh>()?.text is string text ? " \"" + text + "\"" : go.guiText?.text is string gui ? " \"" + gui + "\"" : "",
						go.GetComponent<Renderer>()?.material.mainTexture is Texture t ? " [" + t.name + "]" : "");
			}
			else
				Console.WriteLine("can't read: " + line);
		}
	}

	static GameObject Find(string name)
	{
		return int.TryParse(name, out var id) ? Engine.objects.FirstOrDefault(o => o.GetInstanceID() == id) : GameObject.Find(name);
	}
}
