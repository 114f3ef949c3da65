// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform.
// A destroyed object equals null; Instantiate copies a whole hierarchy; messages are found by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Components sit in a per-GameObject list whose first entry is the Transform. Instantiate
	/// copies every instance field by reflection, private ones included, and remaps references into
	/// the copied hierarchy, whereas Unity copies only serialized fields.
	/// </summary>
	public class Object
	{
		static int nextId;
		internal int id = ++nextId;
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }
		public int GetInstanceID() { return id; }

		static bool isNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return isNull(a) || isNull(b) ? isNull(a) && isNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !isNull(o); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var made = new List<Component>();
			GameObject copy = cloneTree(source, map, made);
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					copyFields((Component)pair.Key, (Component)pair.Value, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in made)
				Host.Awake(c);
			return map[original];
		}

		static GameObject cloneTree(GameObject source, Dictionary<Object, Object> map, List<Component> made)
		{
			var copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.selfActive = source.selfActive;
			map[source] = copy;
			Transform st = source.transform, ct = copy.transform;
			map[st] = ct;
			ct.localPosition = st.localPosition;
			ct.localScale = st.localScale;
			ct.rotation = st.rotation;
			foreach (Component c in source.components.Skip(1))
			{
				if (c.destroyed) continue;
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.gameObject = copy;
				copy.components.Add(nc);
				map[c] = nc;
				made.Add(nc);
				Host.Added(nc);
			}
			foreach (Transform child in st.children.ToArray())
			{
				GameObject cc = cloneTree(child.gameObject, map, made);
				cc.transform.parentTransform = ct;
				ct.children.Add(cc.transform);
			}
			return copy;
		}

		static void copyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(from);
					if (v is Material && to is Renderer) v = ((Material)v).Clone();
					else if (v is Object && map.ContainsKey((Object)v)) v = map[(Object)v];
					else if (v is Array && typeof(Object).IsAssignableFrom(v.GetType().GetElementType()))
					{
						var a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++)
							if (a.GetValue(i) is Object && map.ContainsKey((Object)a.GetValue(i))) a.SetValue(map[(Object)a.GetValue(i)], i);
						v = a;
					}
					f.SetValue(to, v);
				}
		}

		public static void Destroy(Object obj) { Host.Destroy(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.kept = true;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool selfActive = true, kept, isPrefab;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Host.Register(this);
			var t = new Transform();
			t.gameObject = this;
			components.Add(t);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool active { get { return selfActive; } set { selfActive = value; } }
		public void SetActiveRecursively(bool state)
		{
			selfActive = state;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
		}
		internal GameObject root { get { Transform t = transform; while (t.parentTransform != null) t = t.parentTransform; return t.gameObject; } }
		internal bool prefab { get { return root.isPrefab; } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Host.FindType(className)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Host.Added(c);
			Host.AwakeNow(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => {
				for (Type t = c.GetType(); t != null; t = t.BaseType) if (!c.destroyed && t.Name == type) return true;
				return false;
			});
		}
		public T[] GetComponents<T>() where T : Component { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			var list = new List<T>();
			if (selfActive) list.AddRange(GetComponents<T>());
			foreach (Transform child in transform.children) list.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return list.ToArray();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			// Unlike Unity, which sends no messages to inactive objects, this stub delivers to
			// every live MonoBehaviour whatever the object's active state.
			foreach (var b in components.OfType<MonoBehaviour>().ToArray())
				if (!b.destroyed && Host.Call(b, methodName, value)) received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUIText guiText { get { return gameObject.guiText; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public bool useGUILayout = true;
		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	// Position and scale pass down the hierarchy; rotation is kept per object and not passed down.
	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position, s = lossyScale;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				localScale = value == null ? s : new Vector3(s.x / value.lossyScale.x, s.y / value.lossyScale.y, s.z / value.lossyScale.z);
				position = p;
			}
		}
		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		/// <summary>
		/// Unlike Unity, which also applies rotation here, this only scales and offsets: a point at
		/// 2 on x, under a transform at (1,0,0) with scale 3, gives (7,0,0) at any rotation.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 d = p - position, s = lossyScale;
			return new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
		}
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) { rotation = Quaternion.LookRotation(worldPosition - position, worldUp); }
	}
}
