// Stand-in for the Unity engine, which is not on these machines and is not rebuilt: only the members
// that src/ and example/ call, and a small player loop (PlayerLoop) that loads the scenes the example
// registers and runs Start, coroutines, Invoke, Update and OnGUI. There is no renderer, browser or
// sound device: GUI records what each frame draws, OpenURL and AudioSource print.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class GameObject {
		public static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool inScene = PlayerLoop.building;
		public bool activeSelf = true;
		public string name;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name){
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public static GameObject Find (string name){
			return all.Find(o => o.activeSelf && o.name == name);
		}

		public Component GetComponent (Type type){
			return components.Find(type.IsInstanceOfType);
		}

		/// <summary>
		/// Fills the public GUIStyle and AudioClip fields with blank ones named after the field, as
		/// Unity's inspector would have them set.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			foreach(FieldInfo field in typeof(T).GetFields())
				if(field.FieldType == typeof(GUIStyle))
					field.SetValue(component, new GUIStyle { name = field.Name });
				else if(field.FieldType == typeof(AudioClip))
					field.SetValue(component, new AudioClip { name = field.Name });
			components.Add(component);
			return component;
		}

		public void SetActive (bool value){
			activeSelf = value;
		}

		public void SendMessage (string methodName, object value = null){
			bool received = false;
			foreach(Component component in components.ToArray()){
				MethodInfo method = PlayerLoop.Method(component, methodName);
				if(method == null)
					continue;
				method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
				received = true;
			}
			if(!received)
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class MonoBehaviour : Component {
		public static void print (object message){
			Console.WriteLine(message);
		}

		public void Invoke (string methodName, float time){
			PlayerLoop.StartCoroutine(this, InvokeLater(methodName, time));
		}

		IEnumerator InvokeLater (string methodName, float time){
			yield return new WaitForSeconds(time);
			PlayerLoop.Method(this, methodName).Invoke(this, null);
		}
	}

	public struct Vector2 {
		public float x, y;
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z){
			this.x = x; this.y = y; this.z = z;
		}

		public override string ToString (){
			return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height){
			this.x = x; this.y = y; this.width = width; this.height = height;
		}

		public bool Contains (Vector2 point){
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public class GUIStyle {
		public string name;
		public int fontSize;
		public Vector2 contentOffset;
	}

	public static class GUI {
		public class Item {
			public bool button;
			public Rect position;
			public string text;
			public GUIStyle style;

			/// <summary>A button's text, else its style's name; a label's text.</summary>
			public override string ToString (){
				return button && text == "" ? style.name : text;
			}
		}

		/// <summary>What the last frame drew, in order.</summary>
		public static List<Item> items = new List<Item>();
		internal static Vector2? click;

		public static void Label (Rect position, string text, GUIStyle style){
			items.Add(new Item { position = position, text = text, style = style });
		}

		/// <summary>True in the frame whose click lies inside position; the first such button takes the click.</summary>
		public static bool Button (Rect position, string text, GUIStyle style){
			items.Add(new Item { button = true, position = position, text = text, style = style });
			if(click == null || !position.Contains(click.Value))
				return false;
			click = null;
			return true;
		}

		public static bool RepeatButton (Rect position, string text, GUIStyle style){
			return Button(position, text, style);
		}
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 480;
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName;
		internal static string levelToLoad;

		/// <summary>The scene is loaded at the end of the current frame.</summary>
		public static void LoadLevel (string name){
			levelToLoad = name;
		}

		public static void OpenURL (string url){
			Console.WriteLine("OpenURL " + url + " (no browser here)");
		}

		public static void Quit (){
			PlayerLoop.quit = true;
		}
	}

	public enum KeyCode { Escape }

	public static class Input {
		internal static KeyCode? pressed;

		public static bool GetKeyDown (KeyCode key){
			return pressed == key;
		}
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds){
			this.seconds = seconds;
		}
	}

	public static class Mathf {
		public static int CeilToInt (float f){
			return (int)Math.Ceiling(f);
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range (int min, int max){
			return random.Next(min, max);
		}
	}

	/// <summary>Keeps its ints in a small text file, one "key value" a line.</summary>
	public static class PlayerPrefs {
		public static string path = "PlayerPrefs.txt";

		static Dictionary<string, int> Read (){
			if(!File.Exists(path))
				return new Dictionary<string, int>();
			return File.ReadAllLines(path).Select(line => line.Split(' ')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]));
		}

		public static int GetInt (string key, int defaultValue){
			int value;
			return Read().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value){
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(pair => pair.Key + " " + pair.Value));
		}
	}

	public class AudioClip {
		public string name;
	}

	/// <summary>Prints what it plays: there is no sound device.</summary>
	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;

		public void Play (){
			Console.WriteLine(gameObject.name + " plays " + clip.name + (loop ? " on a loop" : ""));
		}

		public void PlayOneShot (AudioClip clip){
			Console.WriteLine(gameObject.name + " plays " + clip.name);
		}
	}

	/// <summary>
	/// Not Unity's API: the part of the engine around the scripts. Scenes are built by the actions
	/// registered in scenes; Frame runs one frame of frameTime seconds, Advance as many as fit in
	/// the given seconds; Click and Press give a frame its input.
	/// </summary>
	public static class PlayerLoop {
		public const float frameTime = 0.1f;
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static bool quit;
		internal static bool building;
		static double time;
		static List<Routine> routines = new List<Routine>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double due;
		}

		/// <summary>Drops every object and all that is pending, for a new game in the same process.</summary>
		public static void Reset (){
			GameObject.all.Clear();
			routines.Clear();
			GUI.items.Clear();
			Application.levelToLoad = null;
			quit = false;
		}

		internal static MethodInfo Method (object target, string name){
			return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		static object Call (MonoBehaviour behaviour, string name){
			MethodInfo method = Method(behaviour, name);
			return method == null ? null : method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		static List<MonoBehaviour> Behaviours (bool sceneOnly){
			return GameObject.all.Where(o => o.activeSelf && (o.inScene || !sceneOnly)).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		/// <summary>Runs the routine up to its first yield, as Unity's StartCoroutine does.</summary>
		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator routine){
			if(!routine.MoveNext())
				return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			routines.Add(new Routine { owner = owner, body = routine, due = time + (wait == null ? 0 : wait.seconds) });
		}

		public static void Frame (){
			time += frameTime * Time.timeScale;
			foreach(Routine routine in routines.ToArray())
				if(routine.due <= time + 0.0001 && routines.Remove(routine))
					StartCoroutine(routine.owner, routine.body);
			foreach(MonoBehaviour behaviour in Behaviours(false))
				Call(behaviour, "Update");
			GUI.items.Clear();
			foreach(MonoBehaviour behaviour in Behaviours(false))
				Call(behaviour, "OnGUI");
			GUI.click = null;
			Input.pressed = null;
			if(Application.levelToLoad != null)
				Load();
		}

		static void Load (){
			string name = Application.levelToLoad;
			Application.levelToLoad = null;
			routines.RemoveAll(routine => routine.owner.gameObject.inScene);
			GameObject.all.RemoveAll(o => o.inScene);
			building = true;
			scenes[name]();
			building = false;
			Application.loadedLevelName = name;
			foreach(MonoBehaviour behaviour in Behaviours(true)){
				IEnumerator routine = Call(behaviour, "Start") as IEnumerator;
				if(routine != null)
					StartCoroutine(behaviour, routine);
			}
		}

		public static void Advance (float seconds){
			for(int i = 0; i < Math.Round(seconds / frameTime); i++)
				Frame();
		}

		public static void Click (GUI.Item button){
			GUI.click = new Vector2 { x = button.position.x + button.position.width / 2, y = button.position.y + button.position.height / 2 };
			Frame();
		}

		public static void Press (KeyCode key){
			Input.pressed = key;
			Frame();
		}
	}
}
