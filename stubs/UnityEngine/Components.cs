// Stand-in for Unity's plain-value components and assets (Camera, Renderer, SpriteRenderer,
// Animator, AudioSource, AudioClip, TextMesh, ParticleSystem, Texture, Sprite, UI.Slider) and the
// Android Java bridge, as the game's scripts call them: they hold their values and draw, play or
// call nothing. Plain C#, not Unity's code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get
			{
				return Host.Live().Where(g => g.tag == "MainCamera").SelectMany(g => g.components.OfType<Camera>()).FirstOrDefault(c => c.enabled);
			}
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 p = transform.position;
			// Always projects as an orthographic camera facing +z with no rotation, whatever
			// orthographic holds; Unity projects in perspective when orthographic is false and
			// follows the camera's rotation.
			return new Vector3(p.x + (v.x - 0.5f) * 2 * orthographicSize * aspect, p.y + (v.y - 0.5f) * 2 * orthographicSize, p.z + v.z);
		}
		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 p = transform.position;
			return new Vector3((w.x - p.x) / (2 * orthographicSize * aspect) + 0.5f, (w.y - p.y) / (2 * orthographicSize) + 0.5f, w.z - p.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z)); }
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 v = WorldToViewportPoint(w);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
		public Ray ScreenPointToRay(Vector3 s) { return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0)), transform.forward); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, object> parameters = new Dictionary<string, object>();
		public List<string> triggers = new List<string>();
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetTrigger(string name) { triggers.Add(name); }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		/// <summary>
		/// isPlaying stays true until Stop, since nothing here ever finishes a clip, and
		/// PlayClipAtPoint plays nothing; in Unity, isPlaying turns false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	[RequireComponent(typeof(Renderer))]
	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Texture : Object { }
	public class Sprite : Object { }

	public class AndroidJavaObject
	{
		internal string className;
		internal Dictionary<string, object> fields = new Dictionary<string, object>();
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public T Get<T>(string fieldName) { object v; return fields.TryGetValue(fieldName, out v) ? (T)v : default(T); }
		public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(fieldName); }
		public void Call(string methodName, params object[] args)
		{
			// The device's display: getMetrics fills a DisplayMetrics object from Screen.
			AndroidJavaObject m = args.Length > 0 ? args[0] as AndroidJavaObject : null;
			if (methodName != "getMetrics" || m == null) return;
			m.fields["widthPixels"] = Screen.width;
			m.fields["heightPixels"] = Screen.height;
			m.fields["densityDpi"] = (int)Screen.dpi;
			m.fields["xdpi"] = Screen.dpi;
			m.fields["ydpi"] = Screen.dpi;
			m.fields["density"] = Screen.dpi / 160f;
			m.fields["scaledDensity"] = Screen.dpi / 160f;
		}
		public T Call<T>(string methodName, params object[] args) { return (T)(object)new AndroidJavaObject(methodName); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.UI
{
	public class Slider : Behaviour
	{
		/// <summary>
		/// The value is unclamped here; Unity's Slider keeps it within minValue and maxValue.
		/// </summary>
		public float value;
	}
}
