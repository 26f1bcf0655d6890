// Stand-in for the Unity engine: objects, components, transforms and behaviours, only the part
// that the game's scripts call. Engine.cs is the host's side that runs frames and taps.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return !(o is null) && !o.destroyed;
		}

		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b)
		{
			return a ? ReferenceEquals(a, b) : !b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		/// <summary>Deferred to the end of the frame.</summary>
		public static void Destroy(Object o)
		{
			Engine.doomed.Add(o);
		}

		/// <summary>
		/// Does nothing in this stub, while Unity keeps the object alive across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object o)
		{
		}

		public static Object FindObjectOfType(Type type)
		{
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}

		/// <summary>
		/// Clones a GameObject with its children and components; references into the cloned
		/// hierarchy point at the copies, and each material is copied.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			var map = new Dictionary<Object, Object>();
			var made = new List<Component>();
			// The cast means only a GameObject can be cloned here, while Unity also accepts a
			// component and clones its object; the copy also keeps the name, without Unity's
			// (Clone) suffix.
			GameObject copy = Copy((GameObject)original, null, map, made);
			foreach (Component c in made)
			{
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(c);
						if (v is Material m)
							f.SetValue(c, m.MemberwiseClone());
						else if (v is Object o && map.ContainsKey(o))
							f.SetValue(c, map[o]);
					}
				}
			}
			if (copy.activeInHierarchy)
				copy.Notify(true);
			return copy;
		}

		static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map, List<Component> made)
		{
			var c = new GameObject(g.name) { tag = g.tag, active = g.active };
			c.transform.parent = parent;
			c.transform.localPosition = g.transform.localPosition;
			c.transform.localScale = g.transform.localScale;
			c.transform.eulerAngles = g.transform.eulerAngles;
			map[g] = c;
			map[g.transform] = c.transform;
			foreach (Component k in g.components)
			{
				var n = (Component)k.MemberwiseClone();
				n.gameObject = c;
				if (n is MonoBehaviour b)
					b.awoken = b.started = false;
				c.components.Add(n);
				map[k] = n;
				made.Add(n);
			}
			foreach (Transform child in g.transform.children)
				Copy(child.gameObject, c.transform, map, made);
			return c;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			all.Add(this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				Notify(value);
		}

		/// <summary>Awake once at the first activation, then OnEnable or OnDisable, down the tree.</summary>
		internal void Notify(bool on)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
			{
				if (on && !b.awoken)
				{
					b.awoken = true;
					b.Call("Awake");
				}
				b.Call(on ? "OnEnable" : "OnDisable");
			}
			foreach (Transform child in transform.children.ToList())
				if (child.gameObject.active)
					child.gameObject.Notify(on);
		}

		internal IEnumerable<GameObject> Tree()
		{
			return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy)
			{
				b.awoken = true;
				b.Call("Awake");
				b.Call("OnEnable");
			}
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>Calls the method on each behaviour of this object, private ones too.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool found = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				found |= b.Call(methodName, value);
			if (!found)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		/// <summary>
		/// Read-only here, while Unity lets a component set its object's tag.
		/// </summary>
		public string tag
		{
			get { return gameObject.tag; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		/// <summary>This object's components of that type, then its descendants'.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			// Inactive descendants are included here, while Unity's default call skips them.
			return gameObject.Tree().SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public Vector3 position
		{
			// World position is only the sum of local positions here, while Unity also applies
			// each parent's rotation and scale.
			get { return parent ? parent.position + localPosition : localPosition; }
			set { localPosition = parent ? value - parent.position : value; }
		}

		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		/// <summary>Turns about z only: the angle of the quaternion's z part.</summary>
		public Quaternion rotation
		{
			// Write-only here, unlike Unity: a quaternion (0, 0, 0.7071, 0.7071) gives atan2 of
			// pi/4, and times 360/pi that is a z angle of 90 degrees.
			set { eulerAngles = new Vector3(0, 0, (float)(Math.Atan2(value.z, value.w) * 360 / Math.PI)); }
		}

		public void Rotate(float x, float y, float z)
		{
			eulerAngles = new Vector3(eulerAngles.x + x, eulerAngles.y + y, ((eulerAngles.z + z) % 360 + 360) % 360);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;

		/// <summary>Calls a method of the script by name, with the argument when it takes one.</summary>
		internal bool Call(string method, object arg = null)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 1 ? new[] { arg } : null, null);
			return true;
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Time.time + time));
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}
