// Stand-in for Unity's built-in components and services: Camera, colliders and Physics, Renderer, TextMesh,
// GUIText, audio, assets, GUILayout, PlayerPrefs and WWW. Nothing is drawn or played: each keeps its state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	// orthographic, looking along +z, no rotation
	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 6;

		static IEnumerable<Camera> cameras { get { return Host.Objects().Where(o => o.active).SelectMany(o => o.GetComponents<Camera>()).Where(c => c.enabled); } }
		public static Camera main { get { return cameras.FirstOrDefault(c => c.tag == "MainCamera"); } }
		public static Camera mainCamera { get { return main; } }
		public static Camera[] allCameras { get { return cameras.ToArray(); } }

		float unitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }
		/// <summary>
		/// Ignores the orthographic flag and any rotation, where Unity maps through the camera's
		/// actual projection and orientation.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unitsPerPixel, c.y + (p.y - Screen.height / 2f) * unitsPerPixel, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / unitsPerPixel + Screen.width / 2f, (p.y - c.y) / unitsPerPixel + Screen.height / 2f, p.z - c.z);
		}
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		public override Bounds bounds
		{
			get
			{
				// Rotation is ignored, so the box is only scaled and moved, where Unity's bounds
				// enclose the rotated box.
				Vector3 s = Vector3.Scale(transform.lossyScale, size);
				return new Bounds(transform.TransformPoint(center), new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}
	}

	public class Rigidbody : Component { }

	public class Collision
	{
		public Collider collider { get; private set; }
		internal Collision(Collider other) { collider = other; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.rigidbody; } }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		public static RaycastHit[] RaycastAll(Ray ray, float distance)
		{
			var hits = new List<RaycastHit>();
			foreach (GameObject go in Host.Objects().Where(o => o.active))
				foreach (Collider c in go.GetComponents<Collider>())
				{
					float d;
					if (c.enabled && c.bounds.IntersectRay(ray, out d) && d <= distance)
						hits.Add(new RaycastHit { collider = c, point = ray.GetPoint(d), distance = d });
				}
			// Sorted nearest first here; Unity's RaycastAll gives hits in no set order.
			return hits.OrderBy(h => h.distance).ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			RaycastHit[] hits = RaycastAll(ray, distance);
			hitInfo = hits.FirstOrDefault();
			return hits.Length > 0;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		internal Material Clone() { return (Material)MemberwiseClone(); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		/// <summary>
		/// Unlike Unity, reading material makes no per-renderer copy, so renderers given the same
		/// Material share colour changes.
		/// </summary>
		public Material material { get { return shared ?? (shared = new Material()); } set { shared = value; } }
		public Bounds bounds
		{
			get
			{
				// A box the size of the object's scale at its position, not the mesh's extent as
				// in Unity.
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}
	}

	[RequireComponent(typeof(Renderer))]
	public class TextMesh : Component
	{
		public string text;
		public Font font;
	}

	public class GUIText : Behaviour { public string text; }
	public class Font : Object { }
	public class Texture : Object { }
	public class AudioClip : Object { }

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset(string text) { this.text = text; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public AudioClip lastOneShot { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	public static class AudioListener { public static float volume = 1; }

	// buttons stack down the area in rows; one is pressed in the frame a tap or click is released on its row
	public static class GUILayout
	{
		public const float rowHeight = 30;
		static Rect area;
		static float y;

		public static void BeginArea(Rect screenRect) { area = screenRect; y = screenRect.y; }
		public static void EndArea() { }
		public static bool Button(string text)
		{
			var row = new Rect(area.x, y, area.width, rowHeight);
			y += rowHeight;
			Vector2? released = null;
			if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended) released = Input.GetTouch(0).position;
			else if (Input.GetButtonUp("Fire1")) released = Input.mousePosition;
			return released.HasValue && row.Contains(new Vector2(released.Value.x, Screen.height - released.Value.y));
		}
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();

		static T get<T>(string key, T defaultValue) { object v; return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }
		/// <summary>
		/// Every set writes the file at once, where Unity writes on Save or on quit.
		/// </summary>
		static void set(string key, object value) { values[key] = value; Save(); }
		public static int GetInt(string key) { return get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return get(key, defaultValue); }
		public static void SetInt(string key, int value) { set(key, value); }
		public static float GetFloat(string key) { return get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return get(key, defaultValue); }
		public static void SetFloat(string key, float value) { set(key, value); }
		public static string GetString(string key) { return get(key, ""); }
		public static string GetString(string key, string defaultValue) { return get(key, defaultValue); }
		public static void SetString(string key, string value) { set(key, value); }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); Save(); }

		// kept in Host.prefsFile, when the host names one, a line a key: key, type, value
		public static void Save()
		{
			if (Host.prefsFile == null) return;
			File.WriteAllLines(Host.prefsFile, values.Select(p => p.Key + "\t" + p.Value.GetType().Name + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
		internal static void Load()
		{
			if (Host.prefsFile == null || !File.Exists(Host.prefsFile)) return;
			foreach (string[] f in File.ReadAllLines(Host.prefsFile).Select(l => l.Split('\t')))
				values[f[0]] = f[1] == "Int32" ? int.Parse(f[2]) : f[1] == "Single" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
		}
	}

	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	// GET, or POST of the form's fields, done for real
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<byte[]> request;

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			request = Task.Run(async () => {
				HttpResponseMessage response = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				response.EnsureSuccessStatusCode();
				return await response.Content.ReadAsByteArrayAsync();
			});
		}

		public bool isDone { get { return request.IsCompleted; } }
		public string error
		{
			get
			{
				if (!isDone || request.Status == TaskStatus.RanToCompletion) return null;
				return request.Exception == null ? "cancelled" : request.Exception.GetBaseException().Message;
			}
		}
		public byte[] bytes { get { return isDone && error == null ? request.Result : new byte[0]; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		public string data { get { return text; } }
	}
}
