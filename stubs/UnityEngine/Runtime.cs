// Stand-in for the Unity engine: screen, time, input, preferences, scenes, GUI and resources,
// and Engine, the small part that runs the scripts frame by frame for a host program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine {
	public static class Screen {
		public static int width, height;
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get { return Engine.step * timeScale; } }
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
		static readonly HashSet<string> held = new HashSet<string>(), released = new HashSet<string>();

		public static int touchCount { get { return touches.Length; } }
		public static bool GetKey(string name){ return held.Contains(name); }
		public static bool GetKey(KeyCode key){ return held.Contains(key.ToString().ToLowerInvariant()); }
		public static bool GetKeyUp(string name){ return released.Contains(name); }

		public static void SetKey(string name, bool down){
			if(down)
				held.Add(name);
			else if(held.Remove(name))
				released.Add(name);
		}
		internal static void EndFrame(){ released.Clear(); }
	}

	/// <summary>
	/// Values are kept in memory only, unlike Unity, which saves them between runs.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetInt(string key, int value){ values[key] = value; }
		public static int GetInt(string key){ return values.TryGetValue(key, out object value) && value is int i ? i : 0; }
		public static void SetString(string key, string value){ values[key] = value; }
		public static bool HasKey(string key){ return values.ContainsKey(key); }
		public static void DeleteAll(){ values.Clear(); }
	}

	public static class Application {
		public static int loadedLevel;
		public static string loadedLevelName;

		public static void LoadLevel(int index){ Engine.pending = index; }
		public static void OpenURL(string url){ Console.WriteLine("URL opened: " + url); }
		public static void Quit(){
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	public static class GUI {
		public static GUISkin skin;
		// The host's click of this frame, in GUI points; the first button that contains it takes it.
		public static Vector2? click;
		public static readonly List<string> drawn = new List<string>();

		public static bool Button(Rect position, string text, GUIStyle style){
			drawn.Add("button " + style.name + " '" + text + "' " + position);
			if(click == null || !position.Contains(click.Value))
				return false;
			click = null;
			return true;
		}
		public static void DrawTexture(Rect position, Texture image){
			drawn.Add("texture " + image.name + " " + position);
		}
	}

	public static class GUILayout {
		/// <summary>
		/// Always returns false and never takes a click, unlike Unity.
		/// </summary>
		public static bool Button(string text, GUIStyle style){
			GUI.drawn.Add("button " + style.name + " '" + text + "'");
			return false;
		}
	}

	public static class Resources {
		/// <summary>
		/// The type argument is ignored and only the _Color of a .mat file is read into a new
		/// Material, unlike Unity, which loads any asset of the given type.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance){
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".mat");
			if(!File.Exists(file))
				return null;
			Match c = Regex.Match(File.ReadAllText(file), @"_Color: \{r: ([-\d.]+), g: ([-\d.]+), b: ([-\d.]+), a: ([-\d.]+)\}");
			Func<int, float> part = i => float.Parse(c.Groups[i].Value, CultureInfo.InvariantCulture);
			return new Material { name = path, color = new Color(part(1), part(2), part(3), part(4)) };
		}
	}

	public static class Engine {
		public const float step = 0.02f;
		public static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static int? pending;

		public static void Load(int index){
			if(!scenes.TryGetValue(index, out KeyValuePair<string, Action> scene)){
				Console.WriteLine("error: scene " + index + " is not in the build");
				return;
			}
			objects.RemoveAll(o => !o.kept);
			GUI.drawn.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = scene.Key;
			Console.WriteLine("scene " + index + " " + scene.Key + " loaded");
			scene.Value();
		}

		public static void Frame(){
			GUI.drawn.Clear();
			foreach(MonoBehaviour script in Scripts())
				if(!script.started){
					script.started = true;
					Send(script, "Start");
				}
			// Each frame runs exactly one FixedUpdate pass, where Unity may run none or several
			// per frame.
			if(Time.timeScale != 0)
				foreach(MonoBehaviour script in Scripts())
					Send(script, "FixedUpdate");
			foreach(MonoBehaviour script in Scripts())
				Send(script, "Update");
			foreach(MonoBehaviour script in Scripts())
				Send(script, "OnGUI");
			GUI.click = null;
			Input.EndFrame();
			if(pending != null){
				int index = pending.Value;
				pending = null;
				Load(index);
			}
		}

		public static void Collide(GameObject target, string tag){
			Collision collision = new Collision { collider = new GameObject(tag) { tag = tag }.AddComponent<Collider>() };
			foreach(Component component in target.components)
				Send(component, "OnCollisionEnter", collision);
		}

		static List<MonoBehaviour> Scripts(){
			return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		static void Send(Component target, string message, params object[] args){
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method == null)
				return;
			try {
				method.Invoke(target, args);
			}
			catch(TargetInvocationException e){
				Console.WriteLine("error: " + e.InnerException);
			}
		}
	}
}
