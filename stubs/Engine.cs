// Stand-in for the Unity engine: the host's side. It runs frames, moves and presses the pointer,
// taps objects and clears the scene, as the engine's player loop would.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<Object> doomed = new List<Object>();
		internal static List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();

		/// <summary>One frame: Start where due, Update, due Invokes, deferred destroys; then the press or release ends.</summary>
		public static void Frame(float seconds = 1 / 60f)
		{
			Time.deltaTime = seconds;
			Time.time += seconds;
			var live = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.started))
			{
				b.started = true;
				b.Call("Start");
			}
			foreach (MonoBehaviour b in live)
				if (b && b.gameObject.activeInHierarchy)
					b.Call("Update");
			foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
			{
				invokes.Remove(due);
				if (due.behaviour)
					due.behaviour.Call(due.method);
			}
			foreach (Object o in doomed.ToList())
				Kill(o);
			doomed.Clear();
			Input.down = Input.up = false;
		}

		public static void Frames(float seconds)
		{
			for (float end = Time.time + seconds; Time.time < end - 0.0001f;)
				Frame();
		}

		public static void Pointer(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
		}

		public static void Press()
		{
			Input.down = true;
		}

		public static void Release()
		{
			Input.up = true;
		}

		public static void Tap(GameObject target)
		{
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
				b.Call("OnMouseDown");
		}

		/// <summary>Removes every object, pending Invoke and destroy, and sets the clock back to 0.</summary>
		public static void Clear()
		{
			GameObject.all.ToList().ForEach(Kill);
			doomed.Clear();
			invokes.Clear();
			Time.time = 0;
			Input.down = Input.up = false;
		}

		static void Kill(Object o)
		{
			if (!o)
				return;
			if (o is GameObject g)
			{
				if (g.activeInHierarchy)
					g.Notify(false);
				g.transform.parent?.children.Remove(g.transform);
				foreach (GameObject x in g.Tree().ToList())
				{
					x.destroyed = x.transform.destroyed = true;
					x.components.ForEach(k => k.destroyed = true);
					GameObject.all.Remove(x);
				}
			}
			o.destroyed = true;
			if (o is Component c)
				c.gameObject.components.Remove(c);
		}
	}
}
