// Plain stand-in for the Unity engine: only the members the game's scripts call, plus Time.Advance
// for the host (example/, tests/) to move the clock on. Scenes are not rebuilt: the scene is the
// list of GameObjects made so far, and a scene load empties it and is recorded and logged: the host
// builds the next scene's objects.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// Takes a GameObject out of the scene.
		public static void Destroy(Object obj){
			GameObject.scene.Remove(obj as GameObject);
		}

		/// Puts an active copy of a GameObject, with its tag, into the scene.
		public static Object Instantiate(Object original){
			GameObject go = new GameObject(original.name + "(Clone)");
			go.tag = ((GameObject)original).tag;
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component
	{
		/// Calls the method, private ones too, once that much scaled time has passed.
		public void Invoke(string methodName, float time){
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Time.Schedule(time, () => m.Invoke(this, null));
		}

		/// Runs the coroutine to its first yield at once; what follows the yield never runs here.
		public void StartCoroutine(IEnumerator routine){
			routine.MoveNext();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		private List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf = true;

		public GameObject(string name){
			this.name = name;
			scene.Add(this);
		}

		public GameObject gameObject{
			get{ return this; }
		}

		public void SetActive(bool value){
			activeSelf = value;
		}

		/// GameObjects have no children here, so this sets the object itself.
		public void SetActiveRecursively(bool state){
			activeSelf = state;
		}

		public T AddComponent<T>() where T : Component, new(){
			T c = new T();
			c.name = name;
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// Calls the named parameterless method, private too, on each component that has it.
		public void SendMessage(string methodName){
			foreach(Component c in components){
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
				if(m != null){
					m.Invoke(c, null);
				}
			}
		}

		/// The active objects in the scene that carry the tag.
		public static GameObject[] FindGameObjectsWithTag(string tag){
			return scene.FindAll(go => go.activeSelf && go.tag == tag).ToArray();
		}
	}

	public class AsyncOperation
	{
		private string sceneName;
		private bool allow = true;
		public bool isDone;

		public AsyncOperation(string sceneName){
			this.sceneName = sceneName;
		}

		/// Held at 0.9 until activation is allowed, as the engine does.
		public float progress{
			get{ return isDone ? 1.0f : 0.9f; }
		}

		/// Allowing activation finishes the load: the scene then counts as loaded.
		public bool allowSceneActivation{
			get{ return allow; }
			set{
				allow = value;
				if(value && !isDone){
					isDone = true;
					Application.Loaded(sceneName);
				}
			}
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		/// The last scene loaded: "level " and its index, or the name it was loaded by.
		public static string loadedLevelName;
		/// How many loads have finished (the host's record).
		public static int loadCount;

		public static void LoadLevel(int index){
			loadedLevel = index;
			Loaded("level " + index);
		}

		/// The load waits for allowSceneActivation to be set to true.
		public static AsyncOperation LoadLevelAsync(string levelName){
			Debug.Log("Loading scene " + levelName);
			return new AsyncOperation(levelName);
		}

		/// The loaded scene replaces the old one, whose objects are gone.
		internal static void Loaded(string scene){
			GameObject.scene.Clear();
			loadedLevelName = scene;
			loadCount++;
			Debug.Log("Scene loaded: " + scene);
		}
	}

	public static class Time
	{
		private static double now;
		private static List<KeyValuePair<double, System.Action>> pending = new List<KeyValuePair<double, System.Action>>();
		public static float timeScale = 1;

		/// Scaled seconds since the start.
		public static float time{
			get{ return (float)now; }
		}

		internal static void Schedule(float delay, System.Action call){
			pending.Add(new KeyValuePair<double, System.Action>(now + delay, call));
		}

		/// For the host: lets that many seconds of real time pass, running the Invoke calls that
		/// fall due in order. Nothing moves or falls due while timeScale is 0.
		public static void Advance(float seconds){
			if(timeScale == 0){
				return;
			}
			double end = now + seconds * timeScale;
			while(timeScale != 0){
				int next = -1;
				for(int i = 0; i < pending.Count; i++){
					if(pending[i].Key <= end && (next < 0 || pending[i].Key < pending[next].Key)){
						next = i;
					}
				}
				if(next < 0){
					now = end;
					return;
				}
				KeyValuePair<double, System.Action> call = pending[next];
				pending.RemoveAt(next);
				now = System.Math.Max(now, call.Key);
				call.Value();
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message){
			System.Console.WriteLine(message);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color green{ get{ return new Color(0, 1, 0, 1); } }
		public static Color red{ get{ return new Color(1, 0, 0, 1); } }
		public static Color gray{ get{ return new Color(0.5f, 0.5f, 0.5f, 1); } }

		public override string ToString(){
			return System.FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
		}
	}

	/// Plays a sound: here it only logs which one.
	public class AudioSource : MonoBehaviour
	{
		public void Play(){
			Debug.Log("Sound: " + name);
		}
	}
}
