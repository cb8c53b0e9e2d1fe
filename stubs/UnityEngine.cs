// Stand-in for the Unity engine (not rebuilt): only what the game's scripts call.
using System.Collections;
using System.Collections.Concurrent;
using System.Net;
using System.Reflection;

namespace UnityEngine {
	public class HideInInspector : Attribute {}

	public class WaitForSeconds (float seconds) {
		public float seconds = seconds;
	}

	public class MonoBehaviour {
		public GameObject gameObject;
		public bool enabled = true;
		public T GetComponent<T> () => gameObject.GetComponent<T>();
		public static void print (object message) => Console.WriteLine(message);

		// Runs to the first yield at once, then goes on by itself after each wait.
		public void StartCoroutine (IEnumerator routine) {
			// Later steps run on pool threads, unlike Unity's per-frame main-thread steps.
			if (routine.MoveNext())
				Task.Run(async () => { await Task.Delay(routine.Current is WaitForSeconds wait ? (int)(wait.seconds * 1000) : 0); StartCoroutine(routine); });
		}
	}

	public class GameObject {
		static Dictionary<string, GameObject> scene = new();
		List<MonoBehaviour> components = new();
		public string name;

		public GameObject (string name) { this.name = name; scene[name] = this; }
		public static GameObject Find (string name) => scene.GetValueOrDefault(name);
		public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T> () where T : MonoBehaviour, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			// Only a non-public Awake is invoked; Unity calls Awake at any access.
			typeof(T).GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(component, null);
			return component;
		}
	}

	public class WWW {
		public string text, error;
		public bool isDone = true;
		/// <summary>
		/// Unlike Unity's WWW, the download finishes inside the constructor.
		/// </summary>
		public WWW (string url) {
			try { text = new WebClient().DownloadString(url); } catch (Exception e) { error = e.Message; }
		}
	}

	public static class PlayerPrefs {
		static ConcurrentDictionary<string, int> prefs = new();
		public static void SetInt (string key, int value) => prefs[key] = value;
		public static int GetInt (string key) => prefs.GetValueOrDefault(key);
		public static void Save () {}
	}

	public static class SystemInfo {
		public static int graphicsMemorySize => 0; // no graphics device here
		public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
	}
}
