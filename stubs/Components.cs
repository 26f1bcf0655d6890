// Stand-in for the Unity engine: the components and assets that the game's scripts use. Nothing is
// drawn or heard; each keeps the state that the scripts set and read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class Animator : Component
	{
		Dictionary<string, int> integers = new Dictionary<string, int>();

		public void SetInteger(string name, int value)
		{
			integers[name] = value;
		}

		public int GetInteger(string name)
		{
			return integers.TryGetValue(name, out int value) ? value : 0;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	/// <summary>Orthographic: a screen pixel maps to the world through the camera's position and size.</summary>
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public Ray ScreenPointToRay(Vector3 point)
		{
			float height = orthographicSize, width = height * Screen.width / Screen.height;
			Vector3 offset = new Vector3((point.x / Screen.width * 2 - 1) * width, (point.y / Screen.height * 2 - 1) * height, 0);
			return new Ray(transform.position + offset, new Vector3(0, 0, 1));
		}
	}

	public class Collider : Component
	{
		internal virtual bool Contains(Vector3 point)
		{
			return false;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal override bool Contains(Vector3 point)
		{
			Vector3 c = transform.position + center;
			return System.Math.Abs(point.x - c.x) <= size.x / 2 && System.Math.Abs(point.y - c.y) <= size.y / 2;
		}
	}

	public static class Physics
	{
		/// <summary>The nearest active collider whose box holds the ray's point.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			hit.collider = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>())
				.Where(c => c.Contains(ray.origin)).OrderBy(c => c.transform.position.z).FirstOrDefault();
			return hit.collider;
		}
	}

	/// <summary>Its transform's x and y are screen fractions; pixelInset is added in pixels.</summary>
	public class GUITexture : Component
	{
		public Rect pixelInset;

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}
}
