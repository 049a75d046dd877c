// Stand-in for the Unity engine's player loop. The engine cannot run here and is not rebuilt:
// EngineHost is the stand-in's one addition of its own, the host's part. It keeps the scene, runs
// one frame at a time (Awake/Start, FixedUpdate, Update, OnGUI, due Invokes, then Destroys), copies
// objects for Instantiate, fills fields as the engine's serializer does, and holds what the host
// sets (keys, clicks) or reads back (labels, gizmos, sounds, URLs, levels, script errors).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		class Pending { public MonoBehaviour target; public Object victim; public string method; public float due; public long order; }

		static List<GameObject> scene = new List<GameObject>();
		static List<Pending> invokes = new List<Pending>();
		static List<Pending> destroys = new List<Pending>();
		static long order;
		internal static HashSet<string> keys_down = new HashSet<string>();
		internal static Vector2? click;

		public static string ActiveScene = "Main";
		public static string LastOpenedURL, LastLoadedLevel;
		public static AudioClip LastClipAtPoint;
		public static float LastClipVolume;
		public static List<string> Labels = new List<string>();
		public static List<(Vector3 from, Vector3 to, Color color)> GizmoLines = new List<(Vector3, Vector3, Color)>();
		public static List<(Vector3 center, float radius, Color color)> GizmoSpheres = new List<(Vector3, float, Color)>();
		/// <summary>Exceptions thrown by scripts; the engine logs them and goes on.</summary>
		public static List<Exception> Errors = new List<Exception>();

		/// <summary>Empties the scene and every piece of engine state, as a fresh start of the player.</summary>
		public static void Reset()
		{
			scene.Clear(); invokes.Clear(); destroys.Clear(); keys_down.Clear(); click = null;
			Labels.Clear(); GizmoLines.Clear(); GizmoSpheres.Clear(); Errors.Clear();
			LastOpenedURL = LastLoadedLevel = null; LastClipAtPoint = null; LastClipVolume = 0;
			ActiveScene = "Main";
			PlayerPrefs.DeleteAll();
			Purchasing.UnityPurchasing.answer_next_paid = false;
			Time.Reset();
			Screen.width = 480; Screen.height = 320;
			GUI.matrix = Matrix4x4.identity; GUI.color = Color.white; Gizmos.color = Color.white;
		}

		/// <summary>Keeps an object out of the scene, as a prefab asset: only its copies live.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			foreach (GameObject g in Hierarchy(go)) g.is_asset = true;
			return go;
		}

		/// <summary>The key counts as held, pressed and released in the next frame.</summary>
		public static void PressKey(string key) { keys_down.Add(key.ToLowerInvariant()); }
		/// <summary>A click (a touch) at this GUI point in the next frame.</summary>
		public static void Click(Vector2 point) { click = point; }

		internal static void Register(GameObject go) { scene.Add(go); }
		internal static IEnumerable<GameObject> LiveObjects() { return scene.Where(g => !g.destroyed && !g.is_asset).ToList(); }

		/// <summary>Runs frames of dt seconds until the given simulated time has passed.</summary>
		public static void Run(float seconds, float dt = 0.02f)
		{
			for (float t = 0; t < seconds - 1E-4f; t += dt) Frame(dt);
		}

		/// <summary>One frame of dt seconds, in the engine's order.</summary>
		public static void Frame(float dt = 0.02f)
		{
			Time.Advance(dt);
			Labels.Clear();
			List<GameObject> live = LiveObjects().ToList();
			foreach (MonoBehaviour b in Behaviours(live))
				if (!b.awoken) { b.awoken = true; Call(b, "Awake", null, false); }
			foreach (MonoBehaviour b in Behaviours(live))
				if (b.enabled && !b.started) { b.started = true; Call(b, "Start", null, false); }
			if (Time.deltaTime > 0)
				foreach (MonoBehaviour b in Behaviours(live)) if (b.enabled && b.started) Call(b, "FixedUpdate", null, false);
			foreach (MonoBehaviour b in Behaviours(live)) if (b.enabled && b.started) Call(b, "Update", null, false);
			foreach (MonoBehaviour b in Behaviours(live)) if (b.enabled && b.started) Call(b, "OnGUI", null, false);
			keys_down.Clear();
			click = null;
			RunDue(invokes, p => { if (p.target) Call(p.target, p.method, null, false); });
			RunDue(destroys, p => DestroyNow(p.victim));
		}

		static IEnumerable<MonoBehaviour> Behaviours(List<GameObject> live)
		{
			foreach (GameObject g in live)
				if (!g.destroyed && g.activeInHierarchy)
					foreach (Component c in g.components.ToList())
						if (c is MonoBehaviour b && !b.destroyed && !g.destroyed && g.activeInHierarchy) yield return b;
		}

		static void RunDue(List<Pending> list, Action<Pending> run)
		{
			List<Pending> due = list.Where(p => p.due <= Time.time + 1E-5f).OrderBy(p => p.due).ThenBy(p => p.order).ToList();
			foreach (Pending p in due) { list.Remove(p); run(p); }
		}

		internal static void Invoke(MonoBehaviour target, string method, float delay)
		{
			invokes.Add(new Pending { target = target, method = method, due = Time.time + delay, order = order++ });
		}

		internal static void Destroy(Object victim, float delay)
		{
			if (!ReferenceEquals(victim, null))
				destroys.Add(new Pending { victim = victim, due = delay > 0 ? Time.time + delay : float.MinValue, order = order++ });
		}

		static void DestroyNow(Object victim)
		{
			if (victim.destroyed) return;
			if (victim is Transform t) victim = t.gameObject;
			if (victim is GameObject go)
			{
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				foreach (GameObject g in Hierarchy(go).ToList())
				{
					g.destroyed = true;
					scene.Remove(g);
					foreach (Component c in g.components) c.destroyed = true;
				}
			}
			else if (victim is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		static IEnumerable<GameObject> Hierarchy(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToList())
				foreach (GameObject g in Hierarchy(child.gameObject)) yield return g;
		}

		/// <summary>Calls a method by name, private ones too; with a value, a one-parameter form first.</summary>
		internal static bool Call(Component target, string name, object value, bool message)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
			MethodInfo[] found = target.GetType().GetMethods(flags).Where(m => m.Name == name).ToArray();
			MethodInfo method = found.FirstOrDefault(m => message && m.GetParameters().Length == 1
				&& (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
				?? found.FirstOrDefault(m => m.GetParameters().Length == 0);
			if (method == null) return false;
			try { method.Invoke(target, method.GetParameters().Length == 1 ? new[] { value } : null); }
			catch (TargetInvocationException e)
			{
				Errors.Add(e.InnerException);
				Debug.LogError(e.InnerException.GetType().Name + " in " + target.GetType().Name + "." + name + ": " + e.InnerException.Message);
			}
			return true;
		}

		// ---- the serializer: filling new components, copying for Instantiate

		static bool IsEngineType(Type t) { return t.Assembly == typeof(Object).Assembly; }
		static bool Serialized(FieldInfo f)
		{
			return !f.IsStatic && !f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false));
		}
		static bool SerializableClass(Type t)
		{
			return t.IsClass && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsArray;
		}

		/// <summary>An array becomes empty, a List new, a [Serializable] class a new instance, a string "".</summary>
		internal static void FillSerialized(object target, int depth)
		{
			if (depth > 7 || IsEngineType(target.GetType())) return;
			foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!Serialized(f) || f.GetValue(target) != null) continue;
				Type t = f.FieldType;
				if (t == typeof(string)) f.SetValue(target, "");
				else if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(t));
				else if (SerializableClass(t) && t.GetConstructor(Type.EmptyTypes) != null)
				{
					object value = Activator.CreateInstance(t);
					FillSerialized(value, depth + 1);
					f.SetValue(target, value);
				}
			}
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyHierarchy(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map.ToList())
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Transform from)
				{
					Transform to = (Transform)pair.Value;
					to.localPosition = from.localPosition; to.localRotation = from.localRotation; to.localScale = from.localScale;
				}
			copy.transform.position = position ?? source.transform.position;
			copy.transform.rotation = rotation ?? source.transform.rotation;
			return map[original];
		}

		static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, active_self = source.active_self };
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
				if (!(c is Transform))
				{
					Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
					copy.Add(nc);
					map[c] = nc;
				}
			if (parent != null) { copy.transform.parent_transform = parent; parent.children.Add(copy.transform); }
			foreach (Transform child in source.transform.children) CopyHierarchy(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			bool engine = IsEngineType(from.GetType());
			for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (engine ? !f.IsInitOnly : Serialized(f))
						f.SetValue(to, CopyValue(f.GetValue(from), map));
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null) return null;
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			Type t = value.GetType();
			if (value is Array a)
			{
				Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)value) copy.Add(CopyValue(item, map));
				return copy;
			}
			if (SerializableClass(t) || (t.IsClass && IsEngineType(t) && t != typeof(string)))
			{
				object copy = Activator.CreateInstance(t, true);
				CopyFields(value, copy, map);
				return copy;
			}
			return value;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		/// <summary>
		/// fixedDeltaTime cannot be set by scripts here; in Unity it can.
		/// </summary>
		public static float fixedDeltaTime { get; private set; } = 0.02f;
		public static float time { get; private set; }
		public static float fixedTime { get; private set; }
		public static float timeSinceLevelLoad { get; private set; }
		internal static void Advance(float dt)
		{
			deltaTime = dt * timeScale;
			if (deltaTime > 0) fixedDeltaTime = deltaTime;
			time += deltaTime; fixedTime += deltaTime; timeSinceLevelLoad += deltaTime;
		}
		internal static void Reset() { timeScale = 1; deltaTime = 0; fixedDeltaTime = 0.02f; time = fixedTime = timeSinceLevelLoad = 0; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Only ints, held in memory: Unity also stores floats and strings and keeps them on disk
		/// between runs.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static bool HasKey(string key) { return ints.ContainsKey(key); }
		public static void DeleteAll() { ints.Clear(); }
	}

	/// <summary>
	/// Only W is defined here; Unity's KeyCode has a member for every key.
	/// </summary>
	public enum KeyCode { W }

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return GetKey(key.ToString()); }
		public static bool GetKey(string name) { return EngineHost.keys_down.Contains(name.ToLowerInvariant()); }
		/// <summary>
		/// Unlike Unity, where GetKeyDown and GetKeyUp are true only in the frame the key goes down
		/// or comes up, both just repeat GetKey here.
		/// </summary>
		public static bool GetKeyDown(string name) { return GetKey(name); }
		public static bool GetKeyUp(string name) { return GetKey(name); }
	}

	public static class Screen
	{
		/// <summary>
		/// Settable fields fixed at 480 by 320 here; in Unity these are read-only and give the real
		/// screen size.
		/// </summary>
		public static int width = 480, height = 320;
	}

	public static class Application
	{
		/// <summary>
		/// Only records the URL; Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { EngineHost.LastOpenedURL = url; }
		[Obsolete("use SceneManager.LoadScene")]
		public static void LoadLevel(string name) { EngineHost.LastLoadedLevel = name; EngineHost.ActiveScene = name; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get { return EngineHost.ActiveScene; } }
	}

	public static class SceneManager
	{
		/// <summary>
		/// The name is whatever LoadLevel or Reset last set; Unity reports the scene actually
		/// loaded.
		/// </summary>
		public static Scene GetActiveScene() { return new Scene(); }
	}
}
