// Stand-in for Unity (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour, attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8 }
	public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public Type m_Type0; public RequireComponent(Type type) { m_Type0 = type; } }

	public class Object
	{
		static int lastId;
		int id = ++lastId;
		internal bool destroyed;
		string _name = "";
		public virtual string name { get => _name; set => _name = value; }
		public HideFlags hideFlags;

		static bool Dead(Object o) => (object)o == null || o.destroyed;
		public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && destroyed;
		public override int GetHashCode() => id;
		public override string ToString() => name + " (" + GetType().FullName + ")";

		/// Destroyed at the end of the current frame (a second call is harmless).
		public static void Destroy(Object obj) { if (obj && !Engine.pendingDestroy.Contains(obj)) Engine.pendingDestroy.Add(obj); }
		public static void DestroyImmediate(Object obj) { if (obj) Engine.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go && go.transform.parent_ != null) Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
			else if (go) go.keep = true;
		}

		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static Object[] FindObjectsOfType(Type type)
		{
			var r = new List<Object>();
			foreach (var go in Engine.objects.ToArray())
				if (go.activeInHierarchy)
				{
					if (type.IsInstanceOfType(go)) r.Add(go);
					foreach (var c in go.comps) if (type.IsInstanceOfType(c)) r.Add(c);
				}
			return r.ToArray();
		}
		public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();

		public static Object Instantiate(Object original) => Engine.Clone(original, null, default);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);

		internal Object ShallowCopy() { var o = (Object)MemberwiseClone(); o.id = ++lastId; o.destroyed = false; return o; }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal bool activeSelf_ = true, keep;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components) : this(name, true)
		{
			foreach (var t in components) AddComponent(t);
		}
		internal GameObject(string name, bool register)
		{
			this.name = name;
			transform = new Transform(); transform.go = this; comps.Add(transform);
			if (register) Engine.objects.Add(this);
		}
		internal void SetTransform(Transform t) { transform = t; }

		public GameObject gameObject => this;
		public bool activeSelf => activeSelf_;
		public bool activeInHierarchy => activeSelf_ && (transform.parent_ == null || transform.parent_.go.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }
		public void SetActive(bool value)
		{
			if (activeSelf_ == value) return;
			activeSelf_ = value;
			Engine.Refresh(this);
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this; comps.Add(c);
			if (c is Behaviour b && activeInHierarchy) Engine.Wake(b);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component GetComponent(Type type) => comps.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public T[] GetComponents<T>() => comps.Where(c => !c.destroyed).OfType<T>().ToArray();

		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Camera camera => GetComponent<Camera>();

		public static GameObject Find(string name)
		{
			if (name.Contains('/')) { var parts = name.TrimStart('/').Split('/', 2); var r = Find(parts[0]); return r ? r.transform.Find(parts[1])?.gameObject : null; }
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			var go = new GameObject(type.ToString());
			go.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = type.ToString() };
			go.AddComponent<MeshRenderer>().sharedMaterial = new Material((Shader)null) { name = "Default-Diffuse" };
			// Every shape but the cube gets a MeshCollider here, sharing an empty Mesh. Unity
			// gives a sphere a SphereCollider and a capsule or cylinder a CapsuleCollider, and
			// builds real meshes for all of them.
			if (type == PrimitiveType.Cube) go.AddComponent<BoxCollider>();
			else go.AddComponent<MeshCollider>().sharedMesh = go.GetComponent<MeshFilter>().sharedMesh;
			return go;
		}

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool got = false;
			if (activeInHierarchy) // as Unity: messages are not sent to inactive objects
				foreach (var c in comps.ToArray())
					if (c is MonoBehaviour mb && !c.destroyed) got |= Engine.Call(mb, methodName, value, true);
			if (!got && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		public override string name { get => go.name; set => go.name = value; }
		public string tag { get => go.tag; set => go.tag = value; }
		public Renderer renderer => go.renderer;
		public Collider collider => go.collider;
		public Rigidbody rigidbody => go.rigidbody;
		public Camera camera => go.camera;
		public T GetComponent<T>() => go.GetComponent<T>();
		public void SendMessage(string methodName) => go.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => go.SendMessage(methodName, value, options);
		public void SendMessage(string methodName, SendMessageOptions options) => go.SendMessage(methodName, options);
	}

	public class Behaviour : Component
	{
		internal bool enabled_ = true, awoken, live, started;
		public bool enabled
		{
			get => enabled_;
			set { if (enabled_ == value) return; enabled_ = value; if (go != null && !destroyed) Engine.Refresh(go, false); }
		}
	}

	public class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal bool done;
		internal object waitFor;
		internal int frame;
	}
	public class YieldInstruction { }

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);
		public void InvokeRepeating(string methodName, float time, float repeatRate)
			=> Engine.invokes.Add(new Engine.Timer { mb = this, method = methodName, due = Time.timeD + time, rate = repeatRate });
		public void CancelInvoke() => Engine.invokes.RemoveAll(t => t.mb == (object)this);
		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(t => t.mb == (object)this && t.method == methodName);

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { routine = routine, owner = this, frame = Time.frameCount };
			Engine.coroutines.Add(c);
			Engine.Resume(c);
			return c;
		}
	}
}
