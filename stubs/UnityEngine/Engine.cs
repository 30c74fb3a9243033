// Stand-in only (Unity has no public frame loop): the scene, and the frame that the host drives.
// A frame advances the clock, runs pending Starts, the fixed steps that fit (FixedUpdate, then
// physics), Update, coroutines and due destroys, then OnGUI: once with the frame's tap, as the
// input event, and once more to draw, as Unity's repaint event.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	internal static class Engine
	{
		internal const float fixedStep = 0.02f;

		internal class Coroutine
		{
			internal MonoBehaviour owner;
			internal IEnumerator routine;
			internal int frame;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly Dictionary<Object, double> destroyAt = new Dictionary<Object, double>();
		internal static readonly List<string> gui = new List<string>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static double gameTime;
		static double fixedTime;
		internal static int frameCount;
		internal static bool quit;
		internal static Vector2? tap;
		internal static bool tapTaken;

		// A new run of the program: an empty scene, the clocks at zero, the settings read again.
		internal static void Reset()
		{
			scene.Clear();
			coroutines.Clear();
			destroyAt.Clear();
			gui.Clear();
			gameTime = fixedTime = 0;
			frameCount = 0;
			quit = false;
			Time.realtimeSinceStartup = 0f;
			Time.timeScale = 1f;
			Random.generator = new System.Random(0);
			PlayerPrefs.Reload();
		}

		internal static void Frame(float step, Vector2? tapAt)
		{
			frameCount++;
			Time.realtimeSinceStartup += step;
			gameTime += step * Time.timeScale;
			fixedTime += step * Time.timeScale;
			while (fixedTime >= fixedStep - 1e-6)
			{
				fixedTime -= fixedStep;
				Time.deltaTime = fixedStep;
				CallAll("FixedUpdate");
				Physics2D.Simulate(fixedStep);
			}
			Time.deltaTime = step * Time.timeScale;
			CallAll("Update");
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (coroutine.owner.destroyed || (coroutine.frame < frameCount && !coroutine.routine.MoveNext()))
				{
					coroutines.Remove(coroutine);
				}
			}
			DestroyDue();
			if (tapAt.HasValue)
			{
				tap = tapAt;
				tapTaken = false;
				CallAll("OnGUI");
				tap = null;
			}
			gui.Clear();
			CallAll("OnGUI");
			DestroyDue();
		}

		internal static void Record(string kind, Rect r, string what)
		{
			if (!tap.HasValue)
			{
				gui.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1:0},{2:0} {3:0}x{4:0} {5}", kind, r.x, r.y, r.width, r.height, what));
			}
		}

		internal static IEnumerable<T> Live<T>() where T : Component
		{
			return scene.SelectMany(g => g.components).OfType<T>().ToArray();
		}

		// Each call first starts the components that have not started yet.
		static void CallAll(string method)
		{
			foreach (Component component in Live<Component>())
			{
				if (!component.destroyed && !component.started)
				{
					component.started = true;
					Call(component, "Start");
				}
			}
			foreach (Component component in Live<Component>())
			{
				if (!component.destroyed)
				{
					Call(component, method);
				}
			}
		}

		internal static void Call(Component component, string method)
		{
			string key = component.GetType().FullName + "." + method;
			MethodInfo info;
			if (!methods.TryGetValue(key, out info))
			{
				info = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				methods[key] = info;
			}
			try
			{
				if (info != null)
				{
					info.Invoke(component, null);
				}
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		static void DestroyDue()
		{
			foreach (KeyValuePair<Object, double> due in destroyAt.ToArray())
			{
				if (due.Value <= gameTime + 1e-6)
				{
					destroyAt.Remove(due.Key);
					if (!due.Key.destroyed)
					{
						due.Key.DestroyNow();
					}
				}
			}
		}
	}
}
