// Stand-in for the Unity engine: the frame loop, timers, scene loading, saved settings and the console.
// Engine is the stand-in's own entry, where the host registers its scene builders and runs frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Engine {

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<Object> destroyed = new List<Object>();
		internal static string sceneToLoad;
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

		public static string loadedScene { get; private set; }
		public static bool quitRequested { get; internal set; }
		public static IEnumerable<GameObject> roots { get { return objects.Where(go => go.transform.parent == null); } }

		/// <summary>
		/// The host's builder of a scene, run each time the scene loads.
		/// </summary>
		public static void Register(string scene, Action build)
		{
			builders[scene] = build;
		}

		/// <summary>
		/// Starts the program in the scene, with the clock at 0 and time running.
		/// </summary>
		public static void Start(string scene)
		{
			Time.time = 0;
			Time.timeScale = 1;
			quitRequested = false;
			Load(scene);
		}

		static void Load(string scene)
		{
			objects.Clear();
			invokes.Clear();
			destroyed.Clear();
			sceneToLoad = null;
			loadedScene = scene;
			builders[scene]();
		}

		/// <summary>
		/// One frame: Awake, Start, Update, the Invokes that are due, the frame's Destroys, then a
		/// pending scene load.
		/// </summary>
		public static void Step()
		{
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			GameObject[] frame = objects.ToArray();
			foreach (MonoBehaviour script in Scripts(frame))
				if (!script.awoken)
					script.Wake();
			foreach (MonoBehaviour script in Scripts(frame))
				if (script.enabled && !script.started) {
					script.started = true;
					script.Call("Start");
				}
			foreach (MonoBehaviour script in Scripts(frame))
				if (script.enabled && script.started)
					script.Call("Update");
			foreach (var due in invokes.Where(invoke => invoke.time <= Time.time).ToArray()) {
				invokes.Remove(due);
				due.target.Call(due.method);
			}
			foreach (Object obj in destroyed.ToArray()) {
				if (obj is Component component)
					component.gameObject.components.Remove(component);
				else {
					((GameObject)obj).transform.parent = null;
					Remove((GameObject)obj);
				}
			}
			destroyed.Clear();
			if (sceneToLoad != null)
				Load(sceneToLoad);
		}

		static IEnumerable<MonoBehaviour> Scripts(GameObject[] frame)
		{
			foreach (GameObject go in frame)
				foreach (Component component in go.components.ToArray())
					if (component is MonoBehaviour script && go.activeInHierarchy)
						yield return script;
		}

		static void Remove(GameObject go)
		{
			objects.Remove(go);
			invokes.RemoveAll(invoke => invoke.target.gameObject == go);
			foreach (Transform child in go.transform.children)
				Remove(child.gameObject);
		}
	}

	/// <summary>
	/// Each frame lasts 1/60 s times timeScale; time and Invoke's delays run in that scaled time.
	/// </summary>
	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Application {

		/// <summary>
		/// Loads the scene at the end of the frame; the scripts' static fields stay.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.sceneToLoad = name;
		}

		public static void Quit()
		{
			Engine.quitRequested = true;
		}
	}

	/// <summary>
	/// Kept between runs in a plain file in the working folder; a missing key reads as 0.
	/// </summary>
	public static class PlayerPrefs {

		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				return values ??= File.Exists(file)
					? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
					: new Dictionary<string, int>();
			}
		}

		public static int GetInt(string key)
		{
			return Values.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(file, Values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Debug {
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
