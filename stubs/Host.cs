// Stand-in for the Unity player loop. The host (the example or the tests) registers a builder for
// each level, feeds input and contacts, and runs one frame at a time: pending Awake/Start,
// FixedUpdate, physics, Update, coroutines, InvokeRepeating, LateUpdate, OnGUI, destroys, then a
// requested level load. Not the engine's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Repeat { public MonoBehaviour owner; public string method; public float wait, rate; }
		class Routine { public MonoBehaviour owner; public IEnumerator steps; public float wait; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Repeat> repeats = new List<Repeat>();
		static List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		static readonly Dictionary<int, (string name, Action build)> levels = new Dictionary<int, (string, Action)>();
		internal static int? pendingLevel;
		internal static HashSet<string> keys = new HashSet<string>();
		internal static List<Vector2> touches = new List<Vector2>();
		static Vector2? mouse, guiClick;
		static List<GameObject> mouseTargets;

		// What the GUI drew in the last frame, and every error logged.
		public static List<string> Drawn = new List<string>();
		public static List<string> Errors = new List<string>();

		// Empties the scene, input, time and log, and keeps PlayerPrefs in the given file.
		public static void Reset(string prefsFile)
		{
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear(); destroyQueue.Clear(); repeats.Clear(); routines.Clear(); levels.Clear();
			keys.Clear(); touches.Clear(); Drawn.Clear(); Errors.Clear();
			pendingLevel = null; mouse = guiClick = null; mouseTargets = null;
			Time.timeScale = 1; Handheld.vibrations = 0; Screen.width = 800; Screen.height = 480; GUI.color = Color.white; GUI.skin = null;
			// Random gets a fixed seed on every Reset, so runs repeat exactly; Unity seeds its
			// generator differently each run.
			Random.rng = new System.Random(1);
			PlayerPrefs.Open(prefsFile);
		}

		public static void Level(int index, string name, Action build) { levels[index] = (name, build); }
		internal static int LevelIndex(string name) { return levels.First(l => l.Value.name == name).Key; }

		// An object kept out of the scene: no callbacks, not found, used as an Instantiate original.
		public static GameObject Prefab(string name) { return new GameObject(name) { prefab = true }; }

		public static void Key(string key) { if (!keys.Remove(key)) keys.Add(key); }
		public static void Touch(float x, float y) { touches.Add(new Vector2(x, y)); }
		public static void Lift() { touches.Clear(); }
		public static void MouseDown(float x, float y)
		{
			mouse = new Vector2(x, y);
			guiClick = new Vector2(x, Screen.height - y);
			mouseTargets = null;
		}
		public static void MouseUp()
		{
			foreach (GameObject g in mouseTargets ?? new List<GameObject>()) Send(g, "OnMouseUp", null, SendMessageOptions.DontRequireReceiver, false);
			mouse = guiClick = null;
			mouseTargets = null;
		}
		public static void Click(float x, float y)
		{
			MouseDown(x, y);
			Frame();
			MouseUp();
		}

		// A contact between two objects: a trigger if either collider is one, else a collision.
		public static void Contact(GameObject a, GameObject b)
		{
			Collider ca = a.collider, cb = b.collider;
			if (ca == null || cb == null || !ca.enabled || !cb.enabled || !a.active || !b.active) return;
			if (ca.isTrigger || cb.isTrigger)
			{
				Send(a, "OnTriggerEnter", cb, SendMessageOptions.DontRequireReceiver, false);
				Send(b, "OnTriggerEnter", ca, SendMessageOptions.DontRequireReceiver, false);
			}
			else
			{
				Send(a, "OnCollisionEnter", new Collision(b), SendMessageOptions.DontRequireReceiver, false);
				Send(b, "OnCollisionEnter", new Collision(a), SendMessageOptions.DontRequireReceiver, false);
			}
		}

		public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }

		public static void Frame()
		{
			if (mouse != null && mouseTargets == null)
			{
				// Mouse presses reach only GUI elements here; Unity also sends OnMouseDown to
				// objects whose collider is under the cursor.
				mouseTargets = Scene().Where(g => g.active && g.GetComponent<GUIElement>() is GUIElement e && e.enabled && e.HitTest(mouse.Value)).ToList();
				foreach (GameObject g in mouseTargets) Send(g, "OnMouseDown", null, SendMessageOptions.DontRequireReceiver, false);
			}
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken)) Awake(b);
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started && b.enabled))
			{
				b.started = true;
				Invoke(b, "Start", null);
			}
			Each("FixedUpdate");
			// Physics here only moves each active body by velocity times Time.deltaTime once per
			// frame, with no gravity, drag or contact detection; unlike Unity's physics, contacts
			// happen only when the host calls Contact.
			foreach (GameObject g in Scene().Where(g => g.active && g.rigidbody != null)) g.transform.position += g.rigidbody.velocity * Time.deltaTime;
			Each("Update");
			foreach (Routine r in routines.ToList())
			{
				if (r.owner.gone || !r.owner.gameObject.active) continue;
				// A coroutine on an inactive object is only paused here and resumes on
				// reactivation, whereas Unity stops a coroutine when its object is deactivated.
				r.wait -= Time.deltaTime;
				if (r.wait <= 0 && !Advance(r)) routines.Remove(r);
			}
			foreach (Repeat r in repeats.ToList().Where(r => !r.owner.gone && r.owner.gameObject.active))
			{
				r.wait -= Time.deltaTime;
				if (r.wait > 0) continue;
				r.wait += r.rate;
				Invoke(r.owner, r.method, null);
			}
			Each("LateUpdate");
			Drawn.Clear();
			Each("OnGUI");
			guiClick = null;
			List<Object> doomed = destroyQueue.ToList();
			destroyQueue.Clear();
			foreach (Object o in doomed)
			{
				if (o is GameObject g) Remove(g);
				else o.destroyed = true;
			}
			Prune();
			if (pendingLevel != null)
			{
				int index = pendingLevel.Value;
				pendingLevel = null;
				Load(index);
			}
		}

		// Destroys every scene object not kept by DontDestroyOnLoad and builds the level.
		public static void Load(int index)
		{
			foreach (GameObject g in Scene().Where(g => g.transform.parent == null && !g.keep).ToList()) Remove(g);
			Prune();
			Application.loadedLevel = index;
			Application.loadedLevelName = levels[index].name;
			levels[index].build();
		}

		public static IEnumerable<GameObject> Scene() { return objects.Where(g => g.inScene); }

		static List<MonoBehaviour> Behaviours()
		{
			return Scene().Where(g => g.active).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => !b.gone).ToList();
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.started && b.enabled && !b.gone && b.gameObject.active) Invoke(b, method, null);
			}
		}

		static void Awake(MonoBehaviour b)
		{
			b.awoken = true;
			Invoke(b, "Awake", null);
		}

		/// <summary>
		/// Objects are dropped without OnDisable or OnDestroy being sent, which Unity calls on each
		/// destroyed behaviour.
		/// </summary>
		static void Remove(GameObject g)
		{
			g.destroyed = true;
			foreach (Transform child in g.transform.children.ToList()) Remove(child.gameObject);
			g.transform.parent = null;
		}

		static void Prune()
		{
			objects.RemoveAll(g => g.destroyed);
			routines.RemoveAll(r => r.owner.gone);
			repeats.RemoveAll(r => r.owner.gone);
		}

		static IEnumerable<GameObject> Tree(GameObject g)
		{
			return new[] { g }.Concat(g.transform.children.SelectMany(c => Tree(c.gameObject)));
		}

		// Calls the named method, of any visibility, with one parameter or none, on every
		// behaviour of the object (and its children for a broadcast).
		internal static void Send(GameObject target, string method, object value, SendMessageOptions options, bool broadcast)
		{
			int received = 0;
			foreach (GameObject g in (broadcast ? Tree(target) : new[] { target }).Where(g => g.active && !g.gone).ToList())
			{
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => !b.gone).ToList())
				{
					if (Invoke(b, method, value)) received++;
				}
			}
			if (received == 0 && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + method + " has no receiver on " + target.name + "!");
		}

		static bool Invoke(MonoBehaviour b, string name, object value)
		{
			(Type, string) key = (b.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo[] found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				{
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition())));
				}
				methods[key] = found = list.ToArray();
			}
			MethodInfo method = found.OrderBy(m => m.GetParameters().Length == (value == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
			if (method == null) return false;
			try
			{
				object result = method.Invoke(b, method.GetParameters().Length == 1 ? new[] { value } : null);
				if (result is IEnumerator steps) StartRoutine(b, steps);
			}
			catch (Exception e)
			{
				Exception cause = e.InnerException ?? e;
				Debug.LogError(b.GetType().Name + "." + name + ": " + cause.GetType().Name + ": " + cause.Message + " " + (cause.StackTrace ?? "").Split('\n')[0].Trim());
			}
			return true;
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			if (Advance(r)) routines.Add(r);
		}

		static bool Advance(Routine r)
		{
			try
			{
				if (!r.steps.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Debug.LogError(r.owner.GetType().Name + " coroutine: " + e.Message);
				return false;
			}
			// Only WaitForSeconds delays a step; any other yielded value, including a nested
			// coroutine, resumes next frame, whereas Unity waits for a yielded coroutine to
			// finish.
			r.wait = r.steps.Current is WaitForSeconds w ? w.seconds : 0;
			return true;
		}

		internal static void Draw(string kind, Rect position, string text) { Drawn.Add(kind + " " + position + " " + text); }

		// True once per click, for the first GUI control whose rectangle holds it.
		internal static bool TakeClick(Rect position, out Vector2 point)
		{
			point = guiClick ?? default(Vector2);
			if (guiClick == null || !position.Contains(point)) return false;
			guiClick = null;
			return true;
		}

		// Copies the object's hierarchy and field values, pointing references into the original's
		// hierarchy at the copy's parts; the copy's behaviours are woken at once.
		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, map);
			foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component).ToList())
			{
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
				{
					// Every instance field not marked NonSerialized is copied, private ones
					// included; Unity's Instantiate copies only serialized fields and leaves other
					// private fields at their defaults.
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => !f.IsDefined(typeof(NonSerializedAttribute), false)))
						f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
				}
			}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (MonoBehaviour b in Tree(copy).Where(g => g.active).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList()) Awake(b);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Skip(1).Where(c => !c.destroyed)) map[c] = copy.AddComponent(c.GetType());
			foreach (Transform child in source.transform.children.Where(c => !c.gone)) CopyTree(child.gameObject, map).transform.parent = copy.transform;
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
			if (value is Material m) return new Material(m);
			if (value is Object[] array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}
	}
}
