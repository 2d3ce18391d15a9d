// Stand-in for the Unity engine's devices, media and components that only keep what they were
// asked: physics body, collider, audio, animation, light, renderer, meshes, textures, GUI
// elements, camera, vibration and the log. Written from what src/ calls; not the engine's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// No gravity, mass or forces act on this body; AddTorque only adds to the torque field and
	/// nothing turns the object.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 torque;
		public bool freezeRotation;
		public void AddTorque(float x, float y, float z) { torque = torque + new Vector3(x, y, z); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class Collision
	{
		internal Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.collider; } }
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1, volume = 1;
		public int plays;
		/// <summary>
		/// Play only counts calls and makes no sound, unlike Unity's AudioSource.
		/// </summary>
		public void Play() { plays++; }
	}

	public class Animation : Behaviour
	{
		public string clip;
		public void Play(string animation) { clip = animation; }
	}

	public class Light : Behaviour
	{
		public float range = 10;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Color color = Color.white;
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Material() { }
		public Material(Material source) { color = source.color; colors = new Dictionary<string, Color>(source.colors); }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public Color GetColor(string propertyName) { return colors.TryGetValue(propertyName, out Color c) ? c : default(Color); }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Mesh : Object { }
	public class Texture : Object { }
	public class GUISkin : Object { }

	public class GUIElement : Behaviour
	{
		/// <summary>
		/// HitTest is always false here, so a GUIText is never hit; Unity tests the text's screen
		/// rectangle.
		/// </summary>
		public virtual bool HitTest(Vector3 screenPosition) { return false; }
	}

	public class GUIText : GUIElement
	{
		public string text = "";
	}

	// Covers the screen rectangle centred on transform.position, sized by localScale, both in
	// viewport units (0..1).
	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public override bool HitTest(Vector3 screenPosition)
		{
			Vector3 centre = transform.position, size = transform.localScale;
			return Math.Abs(screenPosition.x / Screen.width - centre.x) <= size.x / 2
				&& Math.Abs(screenPosition.y / Screen.height - centre.y) <= size.y / 2;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject tagged = GameObject.FindWithTag("MainCamera");
				return tagged == null ? null : tagged.GetComponent<Camera>();
			}
		}
		public static Camera mainCamera { get { return main; } }

		// Perspective projection with a vertical field of view of 60 degrees.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = transform.rotation.inverse * (position - transform.position);
			float focal = Screen.height / 2f / (float)Math.Tan(Math.PI / 6);
			return new Vector3(Screen.width / 2f + focal * local.x / local.z, Screen.height / 2f + focal * local.y / local.z, local.z);
		}
	}

	public static class Handheld
	{
		public static int vibrations;
		public static void Vibrate() { vibrations++; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message)
		{
			Host.Errors.Add(message.ToString());
			Console.Error.WriteLine(message);
		}
	}
}
