// Builds in code the objects an engine scene would hold; art is a blank placeholder.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class SceneKit
{
	// A scene object at that local position.
	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		if (tag != null) go.tag = tag;
		return go;
	}

	// An object kept outside the scene, for Instantiate.
	public static GameObject Prefab(string name)
	{
		return EngineDriver.CreatePrefab(name);
	}

	// Adds the component and fills every unset public object field with a plain placeholder;
	// arrays get the lengths given, others none.
	public static T Add<T>(GameObject go, params (string field, int length)[] arrays) where T : Component
	{
		T c = go.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.GetValue(c) != null && !(f.GetValue(c) is UnityEngine.Object o && !o)) continue;
			Type t = f.FieldType;
			if (t.IsArray)
			{
				int n = arrays.Where(a => a.field == f.Name).Select(a => a.length).FirstOrDefault();
				Array arr = Array.CreateInstance(t.GetElementType(), n);
				for (int i = 0; i < n; i++) arr.SetValue(Placeholder(t.GetElementType(), f.Name + i), i);
				f.SetValue(c, arr);
			}
			else if (typeof(UnityEngine.Object).IsAssignableFrom(t)) f.SetValue(c, Placeholder(t, f.Name));
		}
		return c;
	}

	static object Placeholder(Type t, string name)
	{
		if (t == typeof(Texture) || t == typeof(Texture2D)) return new Texture2D(1, 1);
		if (t == typeof(Material)) return new Material();
		if (t == typeof(AudioClip)) return new AudioClip();
		if (t == typeof(GameObject)) return Prefab(name);
		if (typeof(Component).IsAssignableFrom(t))
		{
			GameObject p = Prefab(name);
			return t == typeof(Transform) ? p.transform : p.GetComponent(t) ?? p.AddComponent(t);
		}
		return t.IsValueType ? Activator.CreateInstance(t) : null;
	}

	// A tappable button: tag Button, a renderer, and a box the size of its scale.
	public static GameObject Button(string name, GameObject parent, float x, float y, float w = 100, float h = 100)
	{
		GameObject go = Obj(name, parent, x, y, "Button");
		go.transform.localScale = new Vector3(w, h, 1);
		go.AddComponent<MeshRenderer>();
		go.AddComponent<BoxCollider>();
		return go;
	}

	public static GameObject Panel(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = Obj(name, parent);
		go.SetActive(active);
		return go;
	}

	// A picture: an object with a renderer.
	public static MeshRenderer Pic(string name, GameObject parent, float x = 0, float y = 0)
	{
		return Obj(name, parent, x, y).AddComponent<MeshRenderer>();
	}

	public static TextMesh Text(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		return Obj(name, parent, x, y).AddComponent<TextMesh>();
	}
}
