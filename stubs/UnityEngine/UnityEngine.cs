// A plain stand-in for the Unity engine, not Unity itself: only the members that the scripts
// and the example use. The example plays the engine's part (scenes, frames, input, screen).
using System;
using System.Collections.Generic;
using System.IO;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static implicit operator N.Vector3(Vector3 v) { return new N.Vector3(v.x, v.y, v.z); }
		public static implicit operator Vector3(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			N.Vector3 toTarget = target - current;
			float distance = toTarget.Length();
			if (distance <= maxDistanceDelta || distance == 0) return target;
			return (N.Vector3)current + toTarget / distance * maxDistanceDelta;
		}
		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion
	{
		public N.Quaternion value;
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			return new Quaternion { value = N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(N.Vector3.Zero, -(N.Vector3)forward, upwards)) };
		}
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return new Quaternion { value = N.Quaternion.Slerp(a.value, b.value, Math.Clamp(t, 0, 1)) };
		}
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion { value = N.Quaternion.Identity };
		public Vector3 eulerAngles
		{
			// This property is write-only here. In Unity, eulerAngles can also be read.
			set { rotation.value = N.Quaternion.CreateFromYawPitchRoll(value.y * MathF.PI / 180, value.x * MathF.PI / 180, value.z * MathF.PI / 180); }
		}
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position, Vector3.up); }
	}

	public class GameObject
	{
		public static List<GameObject> scene = new List<GameObject>();
		public string name;
		public bool activeSelf = true;
		public Transform transform = new Transform();
		public List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		public GameObject(string name) { this.name = name; }
		public static GameObject Find(string name) { return scene.Find(g => g.activeSelf && g.name == name); }
		public void SetActive(bool value) { activeSelf = value; }
		/// <summary>
		/// Unity calls Awake at once on a component added to an active object. This stub calls
		/// nothing; Game.Load sends Awake to the whole scene later.
		/// </summary>
		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T script = new T { gameObject = this };
			foreach (var field in typeof(T).GetFields())
				if (field.FieldType == typeof(GUIStyle)) field.SetValue(script, new GUIStyle());
			scripts.Add(script);
			return script;
		}
	}

	public class MonoBehaviour
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public static void print(object message) { Console.WriteLine(message); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() { return string.Format("({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color white { get { return new Color { r = 1, g = 1, b = 1, a = 1 }; } }
	}

	public class Texture2D { public string name; }
	public class AudioClip { }
	public class GUIStyleState { public Texture2D background; public Color textColor; }
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
	}
	public class GUISkin { public GUIStyle[] customStyles; }

	public static class GUI
	{
		// each control drawn in the current OnGUI pass: kind, rect, and the texture's name or the text
		public static List<string> controls = new List<string>();
		// the frame's click, in GUI coordinates; the first button under it takes it
		public static (float x, float y)? click;
		static void Draw(string kind, Rect rect, string content) { controls.Add(kind + " " + rect + " " + content); }
		static string Content(string text, GUIStyle style) { return text == "" ? style.normal.background?.name : text; }
		public static void DrawTexture(Rect position, Texture2D image) { Draw("Texture", position, image?.name); }
		/// <summary>
		/// The style is ignored, and only the rect and the text are recorded.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, text); }
		public static void Box(Rect position, string text, GUIStyle style) { Draw("Box", position, Content(text, style)); }
		public static bool Button(Rect position, Texture2D image, GUIStyle style) { return Button(position, image?.name ?? "", style); }
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw("Button", position, Content(text, style));
			if (!(click is var (x, y) && x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height)) return false;
			click = null;
			return true;
		}
	}

	public static class Screen { public static int width, height; }
	public static class Time { public static float deltaTime, time, timeScale = 1; }

	public static class Mathf
	{
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
	}

	public enum KeyCode { Escape }
	public static class Input
	{
		public static KeyCode? keyUp;
		public static bool GetKeyUp(KeyCode key) { return keyUp == key; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) { return prefs.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static string GetString(string key) { return prefs.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
		/// <summary>
		/// Unity writes prefs to disk here. In this stub it does nothing, and prefs live only in
		/// memory.
		/// </summary>
		public static void Save() { }
	}

	public static class AudioListener { public static bool pause; }
	/// <summary>
	/// Unity plays the clip here. In this stub it does nothing.
	/// </summary>
	public static class AudioSource { public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { } }

	public static class Resources
	{
		/// <summary>
		/// Unity can load any asset type. This stub only checks for a png file and returns a
		/// Texture2D named after the path, or null.
		/// </summary>
		public static object Load(string path)
		{
			bool found = File.Exists(Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path + ".png"));
			return found ? new Texture2D { name = path } : null;
		}
	}

	public static class Application
	{
		public static string[] levels; // the build list
		public static int loadedLevel;
		public static int? levelToLoad; // loaded after the frame
		public static string loadedLevelName { get { return levels[loadedLevel]; } }
		public static void LoadLevel(int index) { levelToLoad = index; }
		public static void LoadLevel(string name) { LoadLevel(Array.IndexOf(levels, name)); }
	}

	public enum AndroidActivityIndicatorStyle { Large }
	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { }
		public static void StopActivityIndicator() { }
	}

	/// <summary>
	/// The seconds are ignored, and the stub has no coroutines to wait in.
	/// </summary>
	public class WaitForSeconds { public WaitForSeconds(float seconds) { } }
}
