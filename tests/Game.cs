using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One run of the game through the host, with a settings file of its own and its printed output.
public sealed class Game : IDisposable
{
	readonly string prefs = Path.GetTempFileName();
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	public ApplicationScript app;

	public Game(int width = 1920, int height = 1080)
	{
		PlayerPrefs.path = prefs;
		Screen.SetResolution(width, height, true);
		PlayGameServices.Reset();
		Console.SetOut(output);
		Engine.Reset();
		app = Program.Scene();
	}

	// The program ends and starts again; the settings file and the sign-in service's records stay.
	public void Restart()
	{
		PlayGameServices.Restart();
		Engine.Reset();
		app = Program.Scene();
	}

	// Host commands, separated by ';'; returns what they printed.
	public string Do(string commands)
	{
		int from = output.GetStringBuilder().Length;
		Program.Run(new StringReader(commands.Replace(';', '\n')));
		return output.ToString().Substring(from);
	}

	// Taps the middle of the n-th button drawn with this texture in the last frame.
	public string Tap(string texture, int n = 0)
	{
		float[] r = Drawn("button", texture).ElementAt(n);
		return Do(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", r[0] + r[2] / 2, r[1] + r[3] / 2));
	}

	// Taps level n in the level select and plays its first frame.
	public TrafficGame Level(int n)
	{
		Tap("go");
		Tap("", n - 1);
		Do("wait 0.03");
		return app.trafficGame;
	}

	// Plays frame by frame until the condition holds, for at most the given seconds of frames.
	public string Until(Func<bool> condition, float seconds)
	{
		string printed = "";
		for (int frame = 0; !condition(); frame++)
		{
			Assert.True(frame < seconds * 30, "not within " + seconds + " s");
			printed += Do("wait 0.03");
		}
		return printed;
	}

	// Turns both lights green and plays on until the crossing roads' cars collide.
	public string Crash()
	{
		Tap("", 0);
		Tap("", 1);
		return Until(() => app.trafficGame.gameOver, 30);
	}

	public static Deelnemer Car(string name)
	{
		GameObject car = GameObject.Find(name);
		return car == null ? null : (Deelnemer)car.GetComponent("Deelnemer");
	}

	// A position in board units (the level data's), y downward.
	public Vector2 Board(Component component)
	{
		Vector3 p = component.transform.position;
		return new Vector2(p.x / app.trafficGame.positieFactor, -p.y / app.trafficGame.positieFactor);
	}

	// The rects (x, y, width, height) of the last frame's GUI calls of this kind and texture or text.
	public static float[][] Drawn(string kind, string what)
	{
		return Engine.gui.Select(c => c.Split(new[] { ' ' }, 4)).Where(c => c[0] == kind && c[3] == what)
			.Select(c => c[1].Split(',').Concat(c[2].Split('x')).Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray()).ToArray();
	}

	public static int Count(string text, string line)
	{
		return Regex.Matches(text, "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}
}
