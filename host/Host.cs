// The host's part of the engine: the scene list, the frame loop and the commands of the start.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Registers the scenes, then loads Intro and steps frames until the scene changes, up to ten
	/// frames.
	/// </summary>
	public static void Start(string dataDir, int seed)
	{
		EngineDriver.Reset();
		EngineDriver.Seed(seed);
		Application.persistentDataPath = dataDir;
		EngineDriver.AddScene("Intro", IntroScene.Build);
		EngineDriver.AddScene("GameMenu", MenuScene.Build);
		EngineDriver.AddScene("Game", GameScene.Build);
		EngineDriver.LoadScene("Intro");
		// spt_Intro sends the player on at its first frame.
		for (int i = 0; i < 10 && Application.loadedLevelName == "Intro"; i++) EngineDriver.Step();
		// One more frame after leaving Intro, or after the ten-frame cap, so the scene that was
		// loaded runs its first frame before the first command.
		EngineDriver.Step();
	}

	public static string Run(string line)
	{
		// Splits on whitespace into at most two parts, the command word and the rest: "tap
		// Pause_Quit" gives "tap" and "Pause_Quit". Main skips blank lines before calling here.
		string[] words = line.Trim().Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "tap": return Tap(arg);
			case "key":
				KeyCode key;
				if (!Enum.TryParse(arg, out key)) return "no key " + arg;
				Key(key);
				return "key " + key + State();
			case "wait":
				float seconds;
				// Parsed with the invariant culture, so "0.5" reads the same under any locale.
				if (!float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)) return "wait SECONDS";
				Wait(seconds);
				return "waited " + arg + " s" + State();
			case "show": return Show();
			case "quit":
				EngineDriver.Quit();
				return "quit";
			default: return "commands: tap NAME, key KEYCODE, wait SECONDS, show, quit";
		}
	}

	public static string Tap(string name)
	{
		GameObject go = GameObject.Find(name);
		if (!go) return "no active object " + name;
		Vector2 at = new Vector2(go.transform.position.x, go.transform.position.y);
		RaycastHit hit;
		// Casts a ray from the object's x, y along +z. If the first collider it hits belongs to
		// another object, such as the menu's input blocker in front of the buttons, the reply
		// names it. The press goes ahead either way.
		string cover = Physics.Raycast(at, Vector3.forward, out hit) && hit.collider.gameObject != go ? " (under " + hit.collider.name + ")" : "";
		// Press and release fall on separate frames, so the button sees a press and then a
		// release.
		EngineDriver.MouseDown(at);
		EngineDriver.Step();
		EngineDriver.MouseUp(at);
		EngineDriver.Step();
		// Gives whatever the tap started a few frames to play out before the state is reported.
		Wait(0.3f);
		return "tapped " + name + cover + State();
	}

	public static void Key(KeyCode key)
	{
		EngineDriver.KeyDown(key);
		EngineDriver.Step();
	}

	public static void Wait(float seconds)
	{
		// Frame count is the time over the frame time, rounded: a frame time of 0.02 s turns 0.3 s
		// into 15 steps. The loop stops early if the app quits.
		int frames = (int)Math.Round(seconds / EngineDriver.FrameTime);
		for (int i = 0; i < frames && !EngineDriver.QuitRequested; i++) EngineDriver.Step();
	}

	static string State()
	{
		if (EngineDriver.QuitRequested) return " (the app quit)";
		string s = " (scene " + Application.loadedLevelName;
		if (Application.loadedLevelName == "Game") s += ", GAMESTATE " + MainController.GAMESTATE;
		return s + ")";
	}

	public static string Show()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendLine("scene: " + Application.loadedLevelName);
		if (Application.loadedLevelName == "Game") sb.AppendLine("GAMESTATE: " + MainController.GAMESTATE);
		if (Application.loadedLevelName == "Game") sb.Append(GameScene.Road());
		sb.AppendLine("GameDatas:");
		// Lists only public static fields of plain types, or arrays of them, so object references
		// are left out.
		foreach (FieldInfo f in typeof(GameDatas).GetFields(BindingFlags.Public | BindingFlags.Static))
			if (IsPlain(f.FieldType)) sb.AppendLine("  " + f.Name + " = " + Plain(f.GetValue(null)));
		// Found by tag: in the menu this is MenuController's object, in the race MainController's.
		GameObject gc = GameObject.FindWithTag("GameController");
		if (gc)
			foreach (MonoBehaviour mb in gc.GetComponents<MonoBehaviour>())
			{
				sb.AppendLine(mb.GetType().Name + ":");
				foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					if (IsPlain(f.FieldType)) sb.AppendLine("  " + f.Name + " = " + Plain(f.GetValue(mb)));
			}
		sb.AppendLine("texts:");
		foreach (GameObject go in EngineDriver.SceneObjects().Where(g => g.activeInHierarchy))
		{
			TextMesh tm = go.GetComponent<TextMesh>();
			if (tm && !string.IsNullOrEmpty(tm.text)) sb.AppendLine("  " + go.name + ": " + tm.text);
		}
		// Tappable means active with an enabled BoxCollider, whatever its tag, so the untagged
		// race buttons are listed too.
		sb.Append("tappable: " + string.Join(", ", EngineDriver.SceneObjects()
			.Where(g => g.activeInHierarchy && g.GetComponent<BoxCollider>() && g.GetComponent<BoxCollider>().enabled)
			.Select(g => g.name)));
		return sb.ToString();
	}

	static bool IsPlain(Type t)
	{
		// Arrays are judged by their element type, so an int[] counts as plain.
		if (t.IsArray) t = t.GetElementType();
		return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(DateTime);
	}

	static string Plain(object v)
	{
		// Arrays print as their elements between brackets, e.g. [3,4].
		if (v is Array a) return "[" + string.Join(",", a.Cast<object>()) + "]";
		return v == null ? "null" : v.ToString();
	}
}
