// Stand-in for the engine: Component and the built-in components the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }

		public Renderer renderer { get { return go.renderer; } }
		public Collider collider { get { return go.collider; } }
		public Animation animation { get { return go.animation; } }
		public AudioSource audio { get { return go.audio; } }
		public Camera camera { get { return go.camera; } }
		public GUIText guiText { get { return go.guiText; } }

		// Instantiate: takes the source's settings; map holds the copies made so far.
		internal virtual void CopyFrom(Component src, Dictionary<Object, Object> map) { }

		// What a built-in component does when it first becomes active in the scene.
		internal virtual void EngineAwake() { }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;

		internal override void CopyFrom(Component src, Dictionary<Object, Object> map) { enabled = ((Behaviour)src).enabled; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		Material[] mats = new Material[0];

		// A renderer always has at least one material: a blank one until one is set.
		public Material material
		{
			// The getter hands back the stored material itself; Unity's renderer.material first
			// gives this renderer its own copy of a shared material.
			get
			{
				if (mats.Length == 0) mats = new Material[] { new Material() };
				return mats[0];
			}
			set
			{
				if (mats.Length == 0) mats = new Material[1];
				mats[0] = value;
			}
		}

		public Material[] materials
		{
			get { return (Material[])mats.Clone(); }
			set { mats = (Material[])value.Clone(); }
		}

		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			Renderer r = (Renderer)src;
			enabled = r.enabled;
			mats = new Material[r.mats.Length];
			for (int i = 0; i < mats.Length; i++)
			{
				if (!r.mats[i]) continue;
				mats[i] = new Material(r.mats[i]);
				map[r.mats[i]] = mats[i];
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;

		internal override void CopyFrom(Component src, Dictionary<Object, Object> map) { enabled = ((Collider)src).enabled; }
	}

	public class BoxCollider : Collider { }

	/// <summary>
	/// This camera does no projection: ScreenToWorldPoint returns the screen point unchanged, where
	/// Unity unprojects it through the camera and reads z as the depth from it.
	/// </summary>
	public class Camera : Behaviour
	{
		/// <summary>
		/// aspect starts at 1.5 and never follows Screen.width and Screen.height here; Unity works
		/// it out from the viewport size unless it is set.
		/// </summary>
		public float aspect { get; set; } = 1.5f;

		// GUI objects are laid out in screen pixels: a screen point is its own world point.
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }

		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			base.CopyFrom(src, map);
			aspect = ((Camera)src).aspect;
		}
	}

	public class Light : Behaviour { }

	public class TextMesh : Component
	{
		public string text { get; set; } = "";

		internal override void CopyFrom(Component src, Dictionary<Object, Object> map) { text = ((TextMesh)src).text; }
	}

	public class GUIText : Behaviour
	{
		public string text { get; set; } = "";
		public int fontSize { get; set; }
		public Material material { get; set; } = new Material();

		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			GUIText g = (GUIText)src;
			base.CopyFrom(src, map);
			text = g.text;
			fontSize = g.fontSize;
			material = new Material(g.material);
		}
	}

	public class AudioSource : Behaviour
	{
		bool playing;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;

		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		/// <summary>
		/// PlayOneShot has an empty body in this stub, so no clip is heard, unlike Unity.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }

		internal override void EngineAwake() { if (playOnAwake && enabled && clip) playing = true; }

		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			AudioSource a = (AudioSource)src;
			base.CopyFrom(src, map);
			clip = a.clip;
			loop = a.loop;
			playOnAwake = a.playOnAwake;
		}
	}

	public class Animation : Behaviour
	{
		int playingUntil = -1;

		// Plays for one second of frames, or until Stop.
		public bool isPlaying { get { return Time.frameCount < playingUntil; } }
		/// <summary>
		/// Unity plays for the clip's own length and wrap mode instead; this stub looks at no clip.
		/// </summary>
		public void Play() { playingUntil = Time.frameCount + (int)Math.Round(1f / EngineDriver.FrameTime); }
		public void Stop() { playingUntil = -1; }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }

		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			base.CopyFrom(src, map);
			bools = new Dictionary<string, bool>(((Animator)src).bools);
		}
	}

	// Assets: blank placeholders the host can make as it likes.
	public class Texture : Object
	{
		public Texture() { }
	}

	public class Texture2D : Texture
	{
		public int width { get; private set; }
		public int height { get; private set; }

		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class AudioClip : Object
	{
		public AudioClip() { }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Texture mainTexture { get; set; }

		public Material() { colors["_Color"] = Color.white; }

		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			colors = new Dictionary<string, Color>(source.colors);
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : new Color(0f, 0f, 0f, 0f); }
	}
}
