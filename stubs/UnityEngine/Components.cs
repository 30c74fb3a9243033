// Stand-in for Unity 4's UnityEngine components and assets: Camera, AudioSource (sounds are
// printed), Animator (triggers are kept, and animation events called), renderers, and the assets
// that Resources loads.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool isOrthoGraphic;
		public float orthographicSize = 5f;

		public static Camera main
		{
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => (Camera)g.GetComponent(typeof(Camera))).FirstOrDefault(); }
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip != null && volume * volumeScale > 0f)
			{
				Console.WriteLine("sound " + clip.name);
			}
		}
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		internal string lastTrigger;

		public void SetTrigger(string name)
		{
			lastTrigger = name;
			string method;
			if (runtimeAnimatorController != null && runtimeAnimatorController.events.TryGetValue(name, out method))
			{
				SendMessage(method);
			}
		}

		void Start()
		{
			if (runtimeAnimatorController != null && runtimeAnimatorController.entryEvent != null)
			{
				SendMessage(runtimeAnimatorController.entryEvent);
			}
		}

		void SendMessage(string method)
		{
			foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
			{
				Engine.Call(behaviour, method);
			}
		}
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Sprite : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class AudioClip : Object
	{
	}

	// An animation event is a method that the animator calls on its object's behaviours when a
	// trigger (or, for entryEvent, the first frame) starts the state that holds it.
	public class RuntimeAnimatorController : Object
	{
		internal Dictionary<string, string> events = new Dictionary<string, string>();
		internal string entryEvent;
	}
}
