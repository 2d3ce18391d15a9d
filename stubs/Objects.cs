// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform. Written from what src/ and its host call; not the engine's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		string objectName;
		[NonSerialized] internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }
		internal virtual bool gone { get { return destroyed; } }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.gone, bNull = ReferenceEquals(b, null) || b.gone;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { Host.destroyQueue.Add(obj); }
		public static void DontDestroyOnLoad(Object obj) { (obj as GameObject ?? ((Component)obj).gameObject).keep = true; }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, position, rotation); }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool keep, prefab;
		internal readonly List<Component> components = new List<Component>();

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			Host.objects.Add(this);
		}

		// Each object is switched on and off on its own, as in the engine's old API.
		public bool active { get; set; } = true;
		internal bool inScene
		{
			get
			{
				Transform root = transform;
				while (root.parent != null) root = root.parent;
				return !root.gameObject.prefab && !gone;
			}
		}
		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
		}

		public Component AddComponent(Type type)
		{
			// Only creates and attaches the component; Unity would also run Awake on a new
			// MonoBehaviour right away when its object is active.
			Component component = (Component)Activator.CreateInstance(type);
			component.owner = this;
			components.Add(component);
			return component;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Host.Send(this, methodName, value, options, false);
		}
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Host.Send(this, methodName, value, options, true);
		}

		public static GameObject Find(string name) { return Host.Scene().FirstOrDefault(g => g.active && g.name == name); }
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Host.Scene().FirstOrDefault(g => g.active && g.tag == tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Scene().Where(g => g.active && g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;

		public override string name { get { return owner.name; } set { owner.name = value; } }
		internal override bool gone { get { return destroyed || owner.gone; } }
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public bool active { get { return owner.active; } set { owner.active = value; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Collider collider { get { return owner.collider; } }
		public AudioSource audio { get { return owner.audio; } }
		public Animation animation { get { return owner.animation; } }
		public Light light { get { return owner.light; } }
		public GUITexture guiTexture { get { return owner.guiTexture; } }

		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			owner.SendMessage(methodName, value, options);
		}
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			owner.BroadcastMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field here, so turning it on or off calls no OnEnable or OnDisable, as
		/// setting Unity's property does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		/// <summary>
		/// Returns nothing here, while Unity's StartCoroutine returns a Coroutine handle.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Host.StartRoutine(this, routine); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.repeats.Add(new Host.Repeat { owner = this, method = methodName, wait = time, rate = repeatRate });
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Positions are kept in world space; moving a transform moves its children with it.
	public sealed class Transform : Component
	{
		internal Vector3 worldPosition;
		internal Quaternion worldRotation = Quaternion.identity;
		internal Vector3 scale = new Vector3(1, 1, 1);
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return worldPosition; }
			set
			{
				Vector3 step = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children) child.position = child.worldPosition + step;
			}
		}
		/// <summary>
		/// Setting rotation leaves children untouched here; in Unity a parent's turn also turns and
		/// moves its children.
		/// </summary>
		public Quaternion rotation { get { return worldRotation; } set { worldRotation = value; } }
		/// <summary>
		/// Scale is kept per transform only; Unity's child transforms would grow and shift with
		/// their parent's localScale.
		/// </summary>
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}
		public Vector3 forward { get { return worldRotation * Vector3.forward; } }
		public Vector3 up { get { return worldRotation * Vector3.up; } }

		public void Translate(Vector3 translation) { position = worldPosition + worldRotation * translation; }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - this.worldPosition, Vector3.up); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public Vector3 TransformDirection(Vector3 direction) { return worldRotation * direction; }
		/// <summary>
		/// Matches one direct child by exact name; a path with slashes is not walked as Unity's
		/// child lookup does.
		/// </summary>
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name && !c.gone); }
	}
}
