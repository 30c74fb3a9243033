// Stand-in for Unity 4's UnityEngine (2D only): Object, GameObject, Component, MonoBehaviour and
// Transform, with the scene registry in which a destroyed object compares equal to null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		internal static bool Live(Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			return Live(a) ? (object)a == (object)b : !Live(b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copies = new Dictionary<Object, Object>();
			// Only a GameObject is accepted: passing a component throws an InvalidCastException
			// here, while Unity clones that component's whole object and returns the copied
			// component.
			GameObject copy = ((GameObject)original).Copy(null, copies);
			copy.name += "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in copies)
			{
				if (pair.Key is Component)
				{
					CopyFields(pair.Key, pair.Value, copies);
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			GameObject[] objects = copies.Values.OfType<GameObject>().ToArray();
			foreach (GameObject gameObject in objects)
			{
				gameObject.inScene = true;
				Engine.scene.Add(gameObject);
			}
			foreach (GameObject gameObject in objects)
			{
				foreach (Component component in gameObject.components.ToArray())
				{
					Engine.Call(component, "Awake");
				}
			}
			return copy;
		}

		// Values and references to engine objects are copied (references inside the prefab point to
		// the copy); lists and plain objects stay as the new component's constructor made them.
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> copies)
		{
			for (Type type = from.GetType(); type != typeof(Object); type = type.BaseType)
			{
				// Private fields are copied as well, whereas Unity copies only serialized ones
				// (public, or marked SerializeField).
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(from);
					Object copy;
					if (value is Object && copies.TryGetValue((Object)value, out copy))
					{
						value = copy;
					}
					else if (value != null && !(value is Object) && !(value is string) && !field.FieldType.IsValueType)
					{
						continue;
					}
					field.SetValue(to, value);
				}
			}
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			double due;
			if (Live(obj) && (!Engine.destroyAt.TryGetValue(obj, out due) || Engine.gameTime + t < due))
			{
				Engine.destroyAt[obj] = Engine.gameTime + t;
			}
		}

		internal virtual void DestroyNow()
		{
			destroyed = true;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool started;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public Rigidbody2D rigidbody2D { get { return (Rigidbody2D)GetComponent(typeof(Rigidbody2D)); } }
		public Camera camera { get { return (Camera)GetComponent(typeof(Camera)); } }

		public Component GetComponent(string type)
		{
			return owner.GetComponent(type);
		}

		public Component GetComponent(Type type)
		{
			return owner.GetComponent(type);
		}

		internal override void DestroyNow()
		{
			destroyed = true;
			owner.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public bool useGUILayout = true;

		public void StartCoroutine(IEnumerator routine)
		{
			// The values a routine yields are never read, so each later step runs one frame after
			// the last whatever is yielded, whereas Unity waits out WaitForSeconds and similar
			// yields.
			if (routine.MoveNext())
			{
				Engine.coroutines.Add(new Engine.Coroutine { owner = this, routine = routine, frame = Engine.frameCount });
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		public readonly Transform transform;
		/// <summary>
		/// Any string is accepted, unlike Unity, which throws when a tag that is not defined is
		/// set.
		/// </summary>
		public string tag = "Untagged";

		public GameObject(string name) : this(name, true)
		{
		}

		// A prefab is built outside the scene: it is an asset until it is instantiated.
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene)
			{
				this.inScene = true;
				Engine.scene.Add(this);
			}
		}

		public Component AddComponent(string className)
		{
			return AddComponent(typeof(GameObject).Assembly.GetTypes().First(t => t.Name == className));
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			var component = (Component)Activator.CreateInstance(componentType, true);
			component.owner = this;
			components.Add(component);
			if (inScene)
			{
				Engine.Call(component, "Awake");
			}
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.FirstOrDefault(g => g.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.scene.Where(g => g.tag == tag).ToArray();
		}

		internal GameObject Copy(Transform parentTransform, Dictionary<Object, Object> copies)
		{
			var copy = new GameObject(name, false);
			copy.tag = tag;
			copies[this] = copy;
			copies[transform] = copy.transform;
			if (parentTransform != null)
			{
				copy.transform.parent = parentTransform;
			}
			foreach (Component component in components.Where(c => !(c is Transform)))
			{
				var added = (Component)Activator.CreateInstance(component.GetType(), true);
				added.owner = copy;
				copy.components.Add(added);
				copies[component] = added;
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Copy(copy.transform, copies);
			}
			return copy;
		}

		/// <summary>
		/// No OnDestroy is called on the components here, unlike Unity.
		/// </summary>
		internal override void DestroyNow()
		{
			destroyed = true;
			Engine.scene.Remove(this);
			foreach (Component component in components)
			{
				component.destroyed = true;
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.DestroyNow();
			}
		}
	}

	// Position, z rotation and scale, each relative to the parent; children follow their parent.
	public class Transform : Component
	{
		internal Vector3 localPosition;
		internal float localAngle;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			// The local values are kept and an old parent keeps this child in its list, whereas
			// Unity keeps the world position and moves the child from one parent to the other.
			internal set { parentTransform = value; value.children.Add(this); }
		}

		public Vector3 position
		{
			get { return (object)parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = (object)parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		float angle { get { return (object)parentTransform == null ? localAngle : parentTransform.angle + localAngle; } }

		public Vector3 eulerAngles
		{
			get { return new Vector3(0f, 0f, Mathf.Repeat(angle, 360f)); }
			set { localAngle = value.z - ((object)parentTransform == null ? 0f : parentTransform.angle); }
		}

		public Quaternion rotation
		{
			get { return new Quaternion(angle); }
			set { eulerAngles = new Vector3(0f, 0f, value.angle); }
		}

		public Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

		public Transform Find(string name)
		{
			return children.FirstOrDefault(c => c.name == name);
		}

		internal Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = localPosition + Rotate(new Vector3(point.x * localScale.x, point.y * localScale.y, point.z), localAngle);
			return (object)parentTransform == null ? p : parentTransform.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = Rotate(((object)parentTransform == null ? point : parentTransform.InverseTransformPoint(point)) - localPosition, -localAngle);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z);
		}

		static Vector3 Rotate(Vector3 v, float degrees)
		{
			float cos = Mathf.Cos(degrees * Mathf.Deg2Rad);
			float sin = Mathf.Sin(degrees * Mathf.Deg2Rad);
			return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
		}
	}
}
