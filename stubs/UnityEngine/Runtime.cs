// Stand-in for Unity 4's UnityEngine runtime services: Resources (from the Resources folder beside
// the program), PlayerPrefs (a key=value file), Time, Screen, GUI (calls are recorded and a tap
// hits a button), Debug, Application and the attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path.StartsWith("prefabs/"))
			{
				return Prefabs.Load(path.Substring("prefabs/".Length));
			}
			string key = path + ":" + systemTypeInstance.Name;
			Object asset;
			if (!loaded.TryGetValue(key, out asset))
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
				if (File.Exists(file + ".txt"))
				{
					asset = new TextAsset { text = File.ReadAllText(file + ".txt") };
				}
				else if (File.Exists(file + ".png") && systemTypeInstance == typeof(Sprite))
				{
					asset = new Sprite();
				}
				else if (File.Exists(file + ".png"))
				{
					byte[] png = File.ReadAllBytes(file + ".png");
					asset = new Texture { width = BigEndian(png, 16), height = BigEndian(png, 20) };
				}
				else if (File.Exists(file + ".wav"))
				{
					asset = new AudioClip();
				}
				else if (File.Exists(file + ".controller"))
				{
					asset = new RuntimeAnimatorController();
				}
				else
				{
					return null;
				}
				asset.name = Path.GetFileName(path);
				loaded[key] = asset;
			}
			return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}

		static int BigEndian(byte[] bytes, int index)
		{
			return bytes[index] << 24 | bytes[index + 1] << 16 | bytes[index + 2] << 8 | bytes[index + 3];
		}

		/// <summary>
		/// This stub does nothing here, while Unity frees the asset's memory.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload)
		{
		}
	}

	public static class PlayerPrefs
	{
		internal static string path = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
					{
						string[] pair = line.Split('=');
						values[pair[0]] = int.Parse(pair[1], CultureInfo.InvariantCulture);
					}
				}
				return values;
			}
		}

		internal static void Reload()
		{
			values = null;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			// Each call rewrites the file at once in this stub. Unity keeps the value in memory
			// until PlayerPrefs.Save or quitting.
			File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
		}
	}

	public static class Time
	{
		public static float realtimeSinceStartup { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1920;
		public static int height { get; private set; } = 1080;

		/// <summary>
		/// The fullscreen argument is ignored in this stub, whereas Unity applies it.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum ScaleMode
	{
		StretchToFill,
		ScaleAndCrop,
		ScaleToFit
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI
	{
		static readonly GUISkin standard = new GUISkin();
		static GUISkin current;

		public static GUISkin skin
		{
			get { return current ?? standard; }
			set { current = value; }
		}

		public static bool Button(Rect position, Texture image)
		{
			Engine.Record("button", position, image == null ? "" : image.name);
			if (Engine.tap.HasValue && !Engine.tapTaken && position.Contains(Engine.tap.Value))
			{
				Engine.tapTaken = true;
				return true;
			}
			return false;
		}

		public static void Label(Rect position, string text)
		{
			Engine.Record("label", position, "\"" + text + "\"");
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Engine.Record("texture", position, image == null ? "" : image.name);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			// Scale mode, alpha blending and aspect are ignored in this stub, whereas Unity uses
			// them to fit and blend the image.
			DrawTexture(position, image);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent)
		{
		}
	}
}
