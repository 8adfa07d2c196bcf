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
			string verb = words[0], arg = words.Length == 2 ? words[1] : null;
			GameObject target = null;
			if ((verb == "hover" || verb == "click") && arg != null && (target = Find(arg)) == null)
			{
				Console.WriteLine("no object " + arg);
				continue;
			}
			switch (words.Length > 2 ? "" : verb)
			{
			case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
				for (int i = 0; i < Math.Round(seconds / Engine.step); i++)
					Engine.Frame();
				break;
			case "hover" when target != null:
			case "click":
				Engine.mouse = target ?? Engine.mouse;
				Engine.press = verb == "click";
				Engine.Frame();
				break;
			case "key" when arg != null:
				Engine.key = arg;
				Engine.Frame();
				break;
			case "show" when arg == null:
				foreach (var go in Engine.objects.Where(o => o.activeInHierarchy).ToArray())
					Console.WriteLine("{0} {1} {2}{3}{4}", go.GetInstanceID(), go.name, go.transform.position,
						go.GetComponent<TextMesh>()?.text is string text ? " \"" + text + "\"" : go.guiText?.text is string gui ? " \"" + gui + "\"" : "",
						go.GetComponent<Renderer>()?.material.mainTexture is Texture t ? " [" + t.name + "]" : "");
				break;
			default:
				Console.WriteLine("can't read: " + line);
				break;
			}
		}
	}

	static GameObject Find(string name)
	{
		return int.TryParse(name, out var id) ? Engine.objects.FirstOrDefault(o => o.GetInstanceID() == id) : GameObject.Find(name);
	}
}
