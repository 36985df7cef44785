using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("host")]
public class HostCollection { }

// Engine and game state are static: each test starts the host on fresh state and a fresh data folder.
public static class TestHost
{
	public static string DataDir;

	public static void Fresh(bool trainingDone = true)
	{
		DataDir = Path.Combine(Path.GetTempPath(), "race-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(DataDir);
		ResetStatics();
		Host.Start(DataDir, 1);
		if (!trainingDone) return;
		GameDatas.IS_FINISHED_TRAINING = true;
		GameDatas.SaveFile();
		Restart();
	}

	// A new start of the app on the same data folder.
	public static void Restart()
	{
		ResetStatics();
		Host.Start(DataDir, 1);
	}

	// The first values of the game code's statics (a type initializer can't be run again).
	static Dictionary<FieldInfo, object> firsts;

	// Every static of the game code back to its first value, as in a new process.
	static void ResetStatics()
	{
		if (firsts == null)
		{
			firsts = new Dictionary<FieldInfo, object>();
			foreach (Assembly asm in new[] { typeof(GameDatas).Assembly, typeof(Umeng.Analytics).Assembly })
				foreach (Type t in asm.GetTypes())
				{
					if (t.ContainsGenericParameters) continue;
					RuntimeHelpers.RunClassConstructor(t.TypeHandle);
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
						if (!f.IsLiteral && !f.IsInitOnly) firsts[f] = Copy(f.GetValue(null));
				}
		}
		foreach (KeyValuePair<FieldInfo, object> first in firsts) first.Key.SetValue(null, Copy(first.Value));
		Umeng.Analytics.Events.Clear();
	}

	static object Copy(object v) { return v is Array a ? a.Clone() : v; }
}
