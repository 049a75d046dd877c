// Stand-in for the Unity engine's sound, drawing and GUI types. Nothing is heard or drawn: sources
// keep their state, GUI and Gizmos record what they were asked to draw for the host to read, and
// GUI.Button answers a click the host made inside it. Only the members the scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float pitch = 1;
		float source_volume = 1;
		bool playing;
		float play_started;

		public float volume { get { return source_volume; } set { source_volume = Mathf.Clamp(value, 0, 1); } }
		public bool isPlaying
		{
			get { return playing && clip && (loop || Time.time - play_started < clip.length); }
		}
		public void Play() { playing = true; play_started = Time.time; }
		public void Stop() { playing = false; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			EngineHost.LastClipAtPoint = clip;
			EngineHost.LastClipVolume = volume;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Bounds bounds;
		public Material material = new Material();
		public Material[] materials = new Material[0];
	}

	public class MeshRenderer : Renderer { }

	public class Mesh : Object
	{
		Vector3[] mesh_vertices = new Vector3[0];
		public Vector3[] vertices { get { return (Vector3[])mesh_vertices.Clone(); } set { mesh_vertices = (Vector3[])value.Clone(); } }
		/// <summary>Nothing is lit here, so there are no normals to compute.</summary>
		public void RecalculateNormals() { }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		bool own_mesh;
		/// <summary>The filter's own copy of its shared mesh, made on first use.</summary>
		public Mesh mesh
		{
			get
			{
				if (!own_mesh) { sharedMesh = new Mesh { name = sharedMesh ? sharedMesh.name : "", vertices = sharedMesh ? sharedMesh.vertices : new Vector3[0] }; own_mesh = true; }
				return sharedMesh;
			}
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string name, float value) { floats[name] = value; }
	}

	public class Light : Behaviour { }
	public class ParticleSystem : Component { }
	public class Texture2D : Object { }
	public class GUIStyle { }

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static void Label(Rect position, string text, GUIStyle style) { EngineHost.Labels.Add(text); }

		/// <summary>True in the frame in which the host clicked inside the rect, after GUI.matrix.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			if (!EngineHost.click.HasValue) return false;
			Vector2 local = matrix.inverse.MultiplyPoint(EngineHost.click.Value);
			if (!position.Contains(local)) return false;
			EngineHost.click = null;
			return true;
		}
	}

	/// <summary>The host runs one OnGUI pass a frame, and that pass is the repaint.</summary>
	public enum EventType { Repaint }
	public class Event { public EventType type; public static Event current = new Event(); }

	public static class Gizmos
	{
		public static Color color = Color.white;
		public static void DrawLine(Vector3 from, Vector3 to) { EngineHost.GizmoLines.Add((from, to, color)); }
		public static void DrawWireSphere(Vector3 center, float radius) { EngineHost.GizmoSpheres.Add((center, radius, color)); }
	}
}
