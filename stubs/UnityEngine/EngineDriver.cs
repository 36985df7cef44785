// Stand-in for the engine: this class is the stand-in's own driver for the host (scene list, frame step,
// input, quit flag), no engine API.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineDriver
	{
		/// <summary>
		/// Every frame lasts exactly this long here, so Animation counts a second as Math.Round(1 /
		/// FrameTime) = 30 frames; in Unity, frame time follows real time.
		/// </summary>
		public const float FrameTime = 1f / 30f;

		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<AsyncOperation> pendingOps = new List<AsyncOperation>();
		static readonly List<KeyValuePair<string, int>> androidAnswers = new List<KeyValuePair<string, int>>();
		static int pendingScene = -1;
		static bool mouseDown, mouseUp;
		static Vector3 mousePoint;
		static readonly List<KeyCode> keys = new List<KeyCode>();

		public static bool QuitRequested { get; private set; }

		public static void Reset()
		{
			foreach (GameObject go in World.objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			World.Clear();
			scenes.Clear();
			pendingOps.Clear();
			androidAnswers.Clear();
			pendingScene = -1;
			mouseDown = mouseUp = false;
			keys.Clear();
			Input.down = Input.up = false;
			Input.keys.Clear();
			Input.mousePosition = Vector3.zero;
			Time.frameCount = 0;
			QuitRequested = false;
			AndroidJavaObject.TestPays = false;
			Random.rng = new System.Random(0);
			Screen.width = 960;
			Screen.height = 640;
			Application.loadedLevel = -1;
			Application.loadedLevelName = "";
		}

		public static void Seed(int seed) { Random.rng = new System.Random(seed); }

		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		public static void LoadScene(string name)
		{
			int index = SceneIndex(name);
			if (index < 0) throw new ArgumentException("No scene named " + name);
			Load(index);
		}

		static void Load(int index)
		{
			foreach (GameObject go in World.objects.ToArray())
				if (!go.destroyed && go.InScene && go.transform.parent is null && !go.keepOnLoad) World.Destroy(go);
			World.Sweep();
			pendingScene = -1;
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			World.building = true;
			try { scenes[index].Value(); }
			finally { World.building = false; }
			foreach (GameObject go in World.objects.ToArray())
				if (!go.destroyed && go.InScene)
					foreach (Component c in go.components.ToArray()) World.Awake(c);
			// Each pending AsyncOperation is done as soon as this synchronous build ends; Unity's
			// LoadLevelAsync loads in the background over later frames.
			foreach (AsyncOperation op in pendingOps) op.isDone = true;
			pendingOps.Clear();
		}

		public static void Step()
		{
			Time.frameCount++;
			Input.down = mouseDown;
			Input.up = mouseUp;
			if (mouseDown || mouseUp) Input.mousePosition = mousePoint;
			Input.keys.Clear();
			foreach (KeyCode k in keys) Input.keys.Add(k);
			mouseDown = mouseUp = false;
			keys.Clear();

			foreach (KeyValuePair<string, int> answer in androidAnswers.ToArray())
			{
				if (answer.Value >= Time.frameCount) continue;
				androidAnswers.Remove(answer);
				GameObject purchase = GameObject.Find("Purchase");
				if (purchase) purchase.SendMessage("AndroidCallback", answer.Key);
				else Debug.LogWarning("Billing answer " + answer.Key + ": no object named Purchase");
			}

			foreach (MonoBehaviour b in World.behaviours.ToArray())
				if (!b.started && World.Live(b)) { b.started = true; World.Call(b, "Start", false, null); }
			foreach (MonoBehaviour b in World.behaviours.ToArray())
				if (b.started && World.Live(b)) World.Call(b, "Update", false, null);
			foreach (MonoBehaviour b in World.behaviours.ToArray())
				if (b.started && World.Live(b)) World.Call(b, "LateUpdate", false, null);

			float now = Time.time + 1e-4f;
			foreach (KeyValuePair<Object, float> d in World.destroys.ToArray())
				if (d.Value <= now) { World.destroys.Remove(d); World.Destroy(d.Key); }
			World.Sweep();

			if (pendingScene >= 0) Load(pendingScene);

			Input.down = Input.up = false;
			Input.keys.Clear();
		}

		public static void MouseDown(Vector2 screenPos) { mouseDown = true; mousePoint = screenPos; }
		public static void MouseUp(Vector2 screenPos) { mouseUp = true; mousePoint = screenPos; }
		public static void KeyDown(KeyCode key) { keys.Add(key); }

		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour b in World.behaviours.ToArray())
				if (!b.destroyed && b.go.InScene && b.go.activeInHierarchy) World.Call(b, "OnApplicationPause", true, paused);
		}

		/// <summary>
		/// Only QuitRequested is set and OnApplicationQuit is called; the host must stop stepping,
		/// unlike Unity, where the player closes.
		/// </summary>
		public static void Quit()
		{
			if (QuitRequested) return;
			QuitRequested = true;
			foreach (MonoBehaviour b in World.behaviours.ToArray())
				if (!b.destroyed && b.go.InScene && b.go.activeInHierarchy) World.Call(b, "OnApplicationQuit", false, null);
		}

		public static GameObject CreatePrefab(string name) { return new GameObject(name) { isPrefab = true }; }

		public static IEnumerable<GameObject> SceneObjects()
		{
			foreach (GameObject go in World.objects.ToArray())
				if (!go.destroyed && go.InScene) yield return go;
		}

		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

		internal static AsyncOperation RequestLoad(int index, string what)
		{
			if (index < 0 || index >= scenes.Count)
			{
				Debug.LogError("Level " + what + " couldn't be loaded: it is not in the scene list");
				return null;
			}
			pendingScene = index;
			var op = new AsyncOperation();
			pendingOps.Add(op);
			return op;
		}

		internal static void QueueAndroidAnswer(string answer) { androidAnswers.Add(new KeyValuePair<string, int>(answer, Time.frameCount)); }
	}
}
