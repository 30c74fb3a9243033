// The host: sets up the scene as the editor's scene would, then drives frames (1/30 s each) from
// typed commands: tap X Y, wait S, look, quit.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	const float Step = 1f / 30f;

	public static void Main(string[] args)
	{
		if (args.Length == 2)
		{
			Screen.SetResolution(int.Parse(args[0]), int.Parse(args[1]), true);
		}
		Scene();
		Run(Console.In);
	}

	// The Main Camera with its ApplicationScript, started by a first frame.
	public static ApplicationScript Scene()
	{
		var camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		var application = camera.AddComponent<ApplicationScript>();
		application.klikGeluid = (AudioClip)Resources.Load("sounds/effects/click");
		Engine.Frame(Step, null);
		return application;
	}

	public static void Run(TextReader input)
	{
		string line;
		while (!Engine.quit && (line = input.ReadLine()) != null)
		{
			string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 3 && words[0] == "tap")
			{
				Engine.Frame(Step, new Vector2(Number(words[1]), Number(words[2])));
			}
			else if (words.Length == 2 && words[0] == "wait")
			{
				for (int frames = (int)Math.Round(Number(words[1]) / Step); frames > 0 && !Engine.quit; frames--)
				{
					Engine.Frame(Step, null);
				}
			}
			else if (words.Length == 1 && words[0] == "look")
			{
				Look();
			}
			else if (words.Length == 1 && words[0] == "quit")
			{
				return;
			}
			else if (words.Length > 0)
			{
				Console.WriteLine("commands: tap X Y, wait S, look, quit");
			}
		}
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// The last frame's GUI calls, then each live object at the top of the scene with its screen
	// position and the last trigger of each animator in it.
	static void Look()
	{
		foreach (string call in Engine.gui)
		{
			Console.WriteLine(call);
		}
		Camera camera = Camera.main;
		float scale = Screen.height / 2f / camera.orthographicSize;
		foreach (GameObject gameObject in Engine.scene.Where(g => g.transform.parent == null))
		{
			Vector3 p = gameObject.transform.position - camera.transform.position;
			string triggers = string.Concat(Animators(gameObject.transform).Select(a => " " + a.name + ":" + a.lastTrigger));
			Console.WriteLine("object {0} [{1}] at {2:0},{3:0}{4}", gameObject.name, gameObject.tag, Screen.width / 2f + p.x * scale, Screen.height / 2f - p.y * scale, triggers);
		}
	}

	static System.Collections.Generic.IEnumerable<Animator> Animators(Transform transform)
	{
		return transform.gameObject.components.OfType<Animator>().Where(a => a.lastTrigger != null).Concat(transform.children.SelectMany(Animators));
	}
}
