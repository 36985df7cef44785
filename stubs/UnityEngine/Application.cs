// Stand-in for the engine: Application (platform, paths, level loads, quit), AsyncOperation, Debug, GUI, LayerMask.
using System;

namespace UnityEngine
{
	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		/// <summary>
		/// The platform is fixed to Android here, whatever the host runs on; Unity reports the
		/// platform actually running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string persistentDataPath { get; set; } = ".";
		public static string dataPath { get { return AppContext.BaseDirectory + "Data"; } }
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";

		// Loads happen at the end of the frame.
		public static void LoadLevel(string name) { EngineDriver.RequestLoad(EngineDriver.SceneIndex(name), name); }
		public static void LoadLevel(int index) { EngineDriver.RequestLoad(index, "#" + index); }
		public static AsyncOperation LoadLevelAsync(string name) { return EngineDriver.RequestLoad(EngineDriver.SceneIndex(name), name); }
		public static AsyncOperation LoadLevelAsync(int index) { return EngineDriver.RequestLoad(index, "#" + index); }

		public static void Quit() { EngineDriver.Quit(); }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public static class GUI
	{
		/// <summary>
		/// Label draws nothing in this stub, unlike Unity, which draws the text in the rect.
		/// </summary>
		public static void Label(Rect position, string text) { }
	}

	public static class LayerMask
	{
		public static int NameToLayer(string layerName)
		{
			switch (layerName)
			{
				case "Default": return 0;
				case "GUI": return 8;
				default: return -1;
			}
		}
	}
}
