// Stand-in for the editor-made prefabs under Resources/prefabs, built in code. Local units are
// board units; a car's punt points lie ahead of its own colliders, and the gap between punt_voor
// and punt_voor_afstand is deeper than a waypoint box or a stop line.
using System.Collections.Generic;
using UnityEngine;

static class Prefabs
{
	static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

	internal static GameObject Load(string name)
	{
		GameObject prefab;
		if (!made.TryGetValue(name, out prefab))
		{
			prefab = made[name] = Make(name);
		}
		return prefab;
	}

	static GameObject Make(string name)
	{
		var prefab = new GameObject(name, false);
		switch (name)
		{
			case "achtergrond":
				prefab.AddComponent<SpriteRenderer>();
				prefab.AddComponent<achtergrond>();
				break;
			case "stoplicht":
				prefab.AddComponent<Stoplicht>().klikGeluid = (AudioClip)Resources.Load("sounds/effects/click");
				Child(prefab, "sprite", 0f).AddComponent<Animator>();
				break;
			case "wegpunt":
				prefab.AddComponent<Wegpunt>();
				Box(prefab, 20f, 20f);
				break;
			case "spawner":
				prefab.tag = "spawner";
				prefab.AddComponent<Spawner>();
				break;
			case "deelnemer":
				Deelnemer deelnemer = prefab.AddComponent<Deelnemer>();
				deelnemer.crashGeluid = Clip("crash");
				deelnemer.blijGeluid = Clip("blij");
				deelnemer.boosGeluid = Clip("boos");
				deelnemer.woedendGeluid = Clip("woedend");
				prefab.AddComponent<Animator>();
				prefab.AddComponent<Rigidbody2D>();
				Box(prefab, 200f, 100f);
				Child(prefab, "punt_voor", 110f);
				Child(prefab, "punt_voor_afstand", 170f);
				GameObject achterkant = Child(prefab, "achterkant", -100f);
				achterkant.tag = "achterkant";
				Box(achterkant, 60f, 100f);
				GameObject smiley = Child(prefab, "smiley", 0f);
				var controller = new RuntimeAnimatorController { name = "smiley_animator", entryEvent = "SpeelBlijGeluid" };
				controller.events["IsBlij"] = "SpeelBlijGeluid";
				controller.events["IsBoos"] = "SpeelBoosGeluid";
				controller.events["IsWoedend"] = "SpeelWoedendGeluid";
				smiley.AddComponent<Animator>().runtimeAnimatorController = controller;
				smileyScript script = smiley.AddComponent<smileyScript>();
				script.blijGeluid = deelnemer.blijGeluid;
				script.boosGeluid = deelnemer.boosGeluid;
				script.woedendGeluid = deelnemer.woedendGeluid;
				smiley.AddComponent<AudioSource>();
				break;
			case "smiley":
				prefab.tag = "smiley";
				prefab.AddComponent<SpriteRenderer>();
				break;
			case "rook":
				prefab.AddComponent<particleScript>();
				prefab.AddComponent<Renderer>();
				break;
			default:
				return null;
		}
		return prefab;
	}

	static GameObject Child(GameObject parent, string name, float x)
	{
		var child = new GameObject(name, false);
		child.transform.parent = parent.transform;
		child.transform.localPosition = new Vector3(x, 0f, 0f);
		return child;
	}

	static void Box(GameObject owner, float width, float height)
	{
		owner.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}
}
