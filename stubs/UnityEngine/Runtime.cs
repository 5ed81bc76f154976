// Stand-in for the engine's runtime services: time, input, scene loading, saved preferences,
// resources, the log, physics queries (no physics: nothing is hit) and downloads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public TouchPhase phase;
	}

	public class TouchScreenKeyboard
	{
	}

	public static class Input
	{
		internal static List<Touch> touches = new List<Touch>();
		internal static bool mouseDown;
		internal static KeyCode key;

		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKeyDown(KeyCode key) { return Input.key == key; }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
		public static void Quit() { Debug.Log("Application.Quit"); }
		public static void LoadLevel(string name) { LoadLevelAsync(name); }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			Engine.loading = new AsyncOperation();
			Engine.levelToLoad = name;
			return Engine.loading;
		}
	}

	/// <summary>
	/// Keeps ints in memory only, so nothing outlasts the process, unlike Unity, which saves them
	/// to disk.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { int value; return ints.TryGetValue(key, out value) ? value : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(GameObject)); }

		/// <summary>
		/// Returns a new object named after the path even when no asset exists, unlike Unity, which
		/// returns null then.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			if(typeof(Texture).IsAssignableFrom(type))
				return new Texture2D { name = path };
			return new GameObject(Path.GetFileName(path), true);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color)) { }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
	}

	public struct Ray
	{
		public Vector3 origin;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		/// <summary>
		/// Always reports no hit and leaves hit empty, unlike Unity, which tests colliders along
		/// the ray.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			return false;
		}
	}

	public class WWW
	{
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		Task<byte[]> download;
		byte[] bytes;
		string failure;
		string url;

		public WWW(string url)
		{
			this.url = url;
			if(url.StartsWith("file://"))
				Read(Path.Combine(AppContext.BaseDirectory, url.Substring(7)));
			else
				download = client.GetByteArrayAsync(url);
		}

		void Read(string path)
		{
			try { bytes = File.ReadAllBytes(path); }
			catch(Exception e) { failure = e.Message; }
		}

		public bool isDone { get { return download == null || download.IsCompleted; } }
		public string error { get { Finish(); return failure; } }
		public string text { get { Finish(); return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }
		/// <summary>
		/// Gives an empty texture named by the URL, unlike Unity, which decodes the downloaded
		/// bytes.
		/// </summary>
		public Texture2D texture { get { return new Texture2D { name = url }; } }

		void Finish()
		{
			if(download == null)
				return;
			try { bytes = download.Result; }
			catch(Exception e) { failure = e.GetBaseException().Message; }
			download = null;
		}
	}
}
