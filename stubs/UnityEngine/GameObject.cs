// Stand-in for the engine: GameObject (components, activation, tags, messages, scene look-ups).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Only Awake runs, and only on activation; OnEnable and OnDisable are not sent, unlike Unity.
	/// </summary>
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isActive = true;
		internal bool isPrefab;
		internal bool keepOnLoad;
		readonly Transform t;

		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }

		public GameObject(string name)
		{
			this.name = name;
			t = new Transform();
			t.go = this;
			components.Add(t);
			World.objects.Add(this);
		}

		public Transform transform { get { return t; } }
		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return isActive; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform p = t; !(p is null); p = p.parentTransform)
					if (!p.go.isActive) return false;
				return true;
			}
		}

		// The old property: reads as activeInHierarchy, writes as SetActive.
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		// Objects under a prefab are kept out of the scene.
		internal bool InScene { get { return !t.root.go.isPrefab; } }

		public void SetActive(bool value)
		{
			if (isActive == value) return;
			isActive = value;
			if (value) World.Wake(this);
		}

		public void SetActiveRecursively(bool state)
		{
			SetTree(t, state);
			if (state) World.Wake(this);
		}

		static void SetTree(Transform tr, bool state)
		{
			tr.go.isActive = state;
			foreach (Transform c in tr.children) SetTree(c, state);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			Component c = Add(componentType);
			World.Wake(this);
			return c;
		}

		internal Component Add(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour b) World.behaviours.Add(b);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			var list = new List<T>();
			foreach (Component c in components)
				if (c is T tc) list.Add(tc);
			return list.ToArray();
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				for (Type ty = c.GetType(); ty != null; ty = ty.BaseType)
					if (ty.Name == type) return c;
			return null;
		}

		public void SendMessage(string methodName) { Send(methodName, false, null); }
		public void SendMessage(string methodName, object value) { Send(methodName, true, value); }

		// As the engine: to every script of the object, enabled or not; nothing to an inactive object.
		void Send(string methodName, bool hasArg, object value)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour b && !b.destroyed && World.Call(b, methodName, hasArg, value)) received = true;
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		// The look-ups see active scene objects only, first made first.
		static GameObject First(Func<GameObject, bool> match)
		{
			foreach (GameObject go in World.objects)
				if (!go.destroyed && go.InScene && go.activeInHierarchy && match(go)) return go;
			return null;
		}

		/// <summary>
		/// The name is matched whole, so a path such as "a/b" finds nothing here, unlike Unity,
		/// which follows the path down the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return First(go => go.name == name); }
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return First(go => go.tag == tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
	}
}
