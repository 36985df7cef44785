// Stand-in for the engine: the scene's object lists, Awake and the calls of script messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class World
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static bool building;
		static readonly Dictionary<Type, Dictionary<string, Method[]>> methods = new Dictionary<Type, Dictionary<string, Method[]>>();

		internal static void Clear()
		{
			objects.Clear();
			behaviours.Clear();
			destroys.Clear();
			building = false;
		}

		// Awake for every script under go that has become active in the scene (held back while a scene is built).
		internal static void Wake(GameObject go)
		{
			if (building || go.destroyed || !go.InScene || !go.activeInHierarchy) return;
			var list = new List<Component>();
			Collect(go.transform, list);
			foreach (Component c in list) Awake(c);
		}

		static void Collect(Transform t, List<Component> list)
		{
			if (!t.go.isActive) return;
			foreach (Component c in t.go.components)
				if (!c.awoken) list.Add(c);
			foreach (Transform child in t.children) Collect(child, list);
		}

		/// <summary>
		/// Only Awake is sent; OnEnable, which Unity calls right after Awake on an enabled script,
		/// is not.
		/// </summary>
		internal static void Awake(Component c)
		{
			if (c.awoken || c.destroyed || !c.go.activeInHierarchy) return;
			c.awoken = true;
			if (c is MonoBehaviour b) Call(b, "Awake", false, null);
			else c.EngineAwake();
		}

		// Whether b is a script the frame loop runs.
		internal static bool Live(MonoBehaviour b)
		{
			return !b.destroyed && b.awoken && b.enabled && b.go.activeInHierarchy && b.go.InScene;
		}

		sealed class Method
		{
			internal MethodInfo info;
			internal int parameters;
		}

		// Calls b's method of that name, whatever its access; with one parameter it gets value.
		// Exceptions are logged, as the engine does, and the frame goes on.
		internal static bool Call(MonoBehaviour b, string name, bool hasArg, object value)
		{
			Method m = Find(b.GetType(), name, hasArg);
			if (m == null) return false;
			if (m.parameters == 1 && !hasArg)
			{
				Debug.LogError("Failed to call function " + name + " of class " + b.GetType().Name + ": it needs 1 parameter");
				return true;
			}
			try
			{
				m.info.Invoke(b, m.parameters == 1 ? new object[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.ToString());
			}
			catch (ArgumentException e)
			{
				Debug.LogError("Failed to call function " + name + " of class " + b.GetType().Name + ": " + e.Message);
			}
			return true;
		}

		static Method Find(Type type, string name, bool hasArg)
		{
			Dictionary<string, Method[]> byName;
			if (!methods.TryGetValue(type, out byName)) methods[type] = byName = new Dictionary<string, Method[]>();
			Method[] found;
			if (!byName.TryGetValue(name, out found))
			{
				var list = new List<MethodInfo>();
				for (Type t = type; t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters().Length <= 1 && !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition()))
							list.Add(m);
				byName[name] = found = list.ConvertAll(m => new Method { info = m, parameters = m.GetParameters().Length }).ToArray();
			}
			Method best = null;
			foreach (Method m in found)
			{
				if (m.parameters == (hasArg ? 1 : 0)) return m;
				if (best == null) best = m;
			}
			return best;
		}

		/// <summary>
		/// This method sends no OnDisable or OnDestroy, which Unity calls on the scripts it
		/// destroys.
		/// </summary>
		internal static void Destroy(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) Destroy(child.go);
				foreach (Component c in go.components) c.destroyed = true;
				go.transform.Attach(null);
				go.destroyed = true;
			}
			else if (o is Transform)
			{
				Debug.LogError("Can't destroy Transform component of " + o.name);
				return;
			}
			else if (o is Component c)
			{
				c.go.components.Remove(c);
				c.destroyed = true;
			}
			else o.destroyed = true;
		}

		// Drops the destroyed from the lists.
		internal static void Sweep()
		{
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
		}
	}
}
