// Stand-in for the Unity engine: input, time, stored settings, scenes and the host's frame loop.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum KeyCode
	{
		UpArrow,
		DownArrow,
		W,
		Alpha1,
		Alpha2,
		Alpha3,
		Alpha4
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly HashSet<string> buttons = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool anyKey => keys.Count > 0 || buttons.Count > 0;
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
		public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName);
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

		// The host's part: a key or button is down for the next frame; an axis holds until set again.
		public static void PressKey(KeyCode key) => keys.Add(key);
		public static void PressButton(string buttonName) => buttons.Add(buttonName);
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;

		internal static void Release(bool axesToo)
		{
			keys.Clear();
			buttons.Clear();
			if (axesToo)
				axes.Clear();
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	// Kept in memory for the run of the program.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static void SetInt(string key, int value) => values[key] = value;
		public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
		public static void DeleteAll() => values.Clear();
	}

	// The host's part: what the engine does between the scripts' calls.
	public static class Engine
	{
		// An object that stays out of the running scene until it is instantiated.
		public static GameObject Prefab(string name)
		{
			return new GameObject(name) { isPrefab = true };
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour b in Live())
				foreach (MonoBehaviour.Repeat r in b.invokes.ToArray())
					if (r.next <= Time.time && Alive(b))
					{
						r.next += r.rate;
						b.Call(r.methodName);
					}
			foreach (MonoBehaviour b in Live())
				if (!b.started && Alive(b))
				{
					b.started = true;
					b.Call("Start");
				}
			Each("FixedUpdate");
			foreach (Rigidbody body in GameObject.LiveComponents<Rigidbody>().ToArray())
				body.Move(deltaTime);
			Each("Update");
			Each("OnGUI");
			Input.Release(false);
		}

		// Empties the scene, stored settings, input and time, for a new run.
		public static void Reset()
		{
			foreach (GameObject go in GameObject.all.ToArray())
				Object.Destroy(go);
			PlayerPrefs.DeleteAll();
			Input.Release(true);
			Time.time = 0;
			SceneManager.Reset();
		}

		static MonoBehaviour[] Live() => GameObject.LiveComponents<MonoBehaviour>().ToArray();

		static bool Alive(MonoBehaviour b) => !b.destroyed && b.gameObject.inScene && b.gameObject.activeInHierarchy;

		static void Each(string methodName)
		{
			foreach (MonoBehaviour b in Live())
				if (b.started && Alive(b))
					b.Call(methodName);
		}

		internal static void Unload()
		{
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.transform.parent == null && go.inScene && !go.keepOnLoad)
					Object.Destroy(go);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	// Scenes are numbered in the order they are first loaded; nothing is loaded in place of the
	// objects a load destroys, as the scenes are not written.
	public static class SceneManager
	{
		static readonly List<string> scenes = new List<string>();
		static Scene active;

		public static Scene GetActiveScene() => active;

		public static void LoadScene(int sceneBuildIndex) => LoadScene(scenes[sceneBuildIndex]);

		public static void LoadScene(string sceneName)
		{
			if (!scenes.Contains(sceneName))
				scenes.Add(sceneName);
			active = new Scene { name = sceneName, buildIndex = scenes.IndexOf(sceneName) };
			Engine.Unload();
		}

		internal static void Reset()
		{
			scenes.Clear();
			active = default;
		}
	}
}
