// Stand-in for Unity (UnityEngine): the engine's own loop (life cycle, invokes, coroutines, destroys, cloning, level switch).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal class Timer { public MonoBehaviour mb; public string method; public double due; public float rate; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> pendingDestroy = new List<Object>();
		internal static List<Timer> invokes = new List<Timer>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		internal static List<(int level, AsyncOperation op, int frame)> pendingLoads = new List<(int, AsyncOperation, int)>();
		static Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

		/// A method by name in the class or its bases (private too), with no parameter or, when oneArg, one.
		internal static MethodInfo Find(Type type, string name, bool oneArg)
		{
			if (methods.TryGetValue((type, name, oneArg), out var m)) return m;
			for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					int n = mi.GetParameters().Length;
					if (mi.Name == name && !mi.IsGenericMethodDefinition && (n == 0 || (oneArg && n == 1))) { m = mi; if (n == (oneArg ? 1 : 0)) break; }
				}
			return methods[(type, name, oneArg)] = m;
		}

		/// Calls a message on a behaviour; true when it has such a method.
		internal static bool Call(Behaviour b, string name, object arg = null, bool withArg = false)
		{
			if (!(b is MonoBehaviour mb)) return false;
			var m = Find(b.GetType(), name, withArg) ?? (withArg ? null : Find(b.GetType(), name, true));
			if (m == null) return false;
			var ps = m.GetParameters();
			if (ps.Length == 1 && (arg == null ? ps[0].ParameterType.IsValueType : !ps[0].ParameterType.IsInstanceOfType(arg))) arg = ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null;
			object r;
			try { r = m.Invoke(m.IsStatic ? null : b, ps.Length == 1 ? new[] { arg } : null); }
			catch (TargetInvocationException e) { Report(e.InnerException, b, name); return true; }
			if (r is IEnumerator en) mb.StartCoroutine(en);
			return true;
		}
		static void Report(Exception e, Object o, string where)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message + " (in " + o.GetType().Name + "." + where + ")\n" + e.StackTrace);
		}

		/// Brings a behaviour's state in line with its object: Awake once when first active, OnEnable/OnDisable on changes.
		internal static void Wake(Behaviour b)
		{
			if (b.destroyed) return;
			bool act = b.go.activeInHierarchy;
			if (act && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
			bool should = !b.destroyed && b.enabled_ && b.go.activeInHierarchy;
			if (should != b.live) { b.live = should; Call(b, should ? "OnEnable" : "OnDisable"); }
			if (!b.go.activeInHierarchy) coroutines.RemoveAll(c => c.owner == (object)b);
		}
		internal static void Refresh(GameObject g, bool recurse = true)
		{
			foreach (var c in g.comps.ToArray()) if (c is Behaviour b) Wake(b);
			if (recurse) foreach (var t in g.transform.children.ToArray()) Refresh(t.go);
		}

		internal static IEnumerable<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (var g in objects) foreach (var c in g.comps) if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}

		internal static void Frame()
		{
			Time.Advance(Host.FrameTime);
			Input.BeginFrame();
			foreach (var b in Behaviours()) if (b.live && !b.started && !b.destroyed) { b.started = true; Call(b, "Start"); }
			foreach (var b in Behaviours()) if (b.live && b.started && !b.destroyed) Call(b, "Update");
			double now = Time.timeD + 1e-5;
			foreach (var t in invokes.Where(t => t.due <= now).OrderBy(t => t.due).ToList())
			{
				while (invokes.Contains(t)) // a repeat rate shorter than the frame fires several times
				{
					if (!t.mb || !t.mb.go.activeInHierarchy) { invokes.Remove(t); break; }
					if (t.rate < 0) invokes.Remove(t); else t.due += Math.Max(t.rate, 0.0001f);
					if (Find(t.mb.GetType(), t.method, false) == null) Debug.LogError("Trying to Invoke method: " + t.mb.GetType().Name + "." + t.method + " couldn't be called.");
					else Call(t.mb, t.method);
					if (t.rate <= 0 || t.due > now) break;
				}
			}
			foreach (var c in coroutines.ToArray())
			{
				if (!coroutines.Contains(c) || c.frame == Time.frameCount) continue;
				if (!c.owner || !c.owner.go.activeInHierarchy) { coroutines.Remove(c); continue; }
				if (c.waitFor is Coroutine inner && !inner.done || c.waitFor is AsyncOperation op && !op.isDone) continue;
				Resume(c);
			}
			foreach (var b in Behaviours()) if (b.live && b.started && !b.destroyed) Call(b, "LateUpdate");
			Renderer.UpdateVisibility();
			EndOfFrame();
		}

		internal static void Resume(Coroutine c)
		{
			c.frame = Time.frameCount;
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { more = false; Report(e, c.owner, "coroutine"); }
			if (!more) { c.done = true; coroutines.Remove(c); return; }
			c.waitFor = c.routine.Current;
		}

		internal static void EndOfFrame()
		{
			while (pendingDestroy.Count > 0)
			{
				var o = pendingDestroy[0]; pendingDestroy.RemoveAt(0);
				if (o) DestroyNow(o);
			}
			var loads = pendingLoads.Where(l => l.frame < Time.frameCount).ToList();
			pendingLoads.RemoveAll(loads.Contains);
			foreach (var l in loads) { LoadLevel(l.level); l.op.isDone = true; l.op.progress = 1; }
		}

		internal static void LoadLevel(int index)
		{
			if (!scenes.TryGetValue(index, out var build))
			{
				Debug.LogError("Level '" + index + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (var g in objects.ToArray()) if (!g.destroyed && g.transform.parent_ == null && !g.keep) DestroyNow(g);
			pendingDestroy.RemoveAll(o => !o);
			Application.loadedLevel = index;
			build();
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				foreach (var c in g.comps.ToArray()) if (c is Behaviour b) Unhook(b);
				foreach (var t in g.transform.children.ToArray()) DestroyNow(t.go);
				g.transform.parent_?.children.Remove(g.transform);
				objects.Remove(g);
				foreach (var c in g.comps) c.destroyed = true;
				g.destroyed = true;
			}
			else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			else if (o is Component c)
			{
				if (c is Behaviour b) Unhook(b);
				c.go.comps.Remove(c);
				c.destroyed = true;
			}
			else o.destroyed = true;
		}
		static void Unhook(Behaviour b)
		{
			if (b.live) { b.live = false; Call(b, "OnDisable"); }
			if (b.awoken) { b.awoken = false; Call(b, "OnDestroy"); }
			invokes.RemoveAll(t => t.mb == (object)b);
			coroutines.RemoveAll(c => c.owner == (object)b);
		}

		internal static void Clear()
		{
			foreach (var g in objects.ToArray()) if (g.transform.parent_ == null) DestroyNow(g);
			objects.Clear(); pendingDestroy.Clear(); invokes.Clear(); coroutines.Clear(); scenes.Clear(); pendingLoads.Clear();
		}

		/// Instantiate: the whole hierarchy with each component's fields, references inside it pointing at the clones.
		internal static Object Clone(Object orig, Vector3? pos, Quaternion rot)
		{
			if (!orig) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = orig as GameObject ?? (orig as Component)?.go;
			if (src == null) { var a = orig.ShallowCopy(); a.name = orig.name + "(Clone)"; return a; }
			var map = new Dictionary<Object, Object>();
			var made = new List<GameObject>();
			var root = CloneTree(src, null, map, made);
			root.name = src.name + "(Clone)";
			root.transform.localPosition = pos ?? src.transform.position;
			root.transform.localRotation = pos.HasValue ? rot : src.transform.rotation;
			// Only references held directly in a field, an array or a List<> are pointed at the
			// clones. Unity also redirects references inside nested serializable classes.
			foreach (var n in map.Values.OfType<Component>())
				if (!(n is Transform))
					for (var t = n.GetType(); t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
						foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							f.SetValue(n, Remap(f.GetValue(n), map));
			objects.AddRange(made);
			Refresh(root);
			return map[orig];
		}
		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return o is object && map.TryGetValue(o, out var m) ? m : v;
			if (v is Array arr)
			{
				var copy = (Array)arr.Clone();
				if (typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
					for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (var e in list) copy.Add(Remap(e, map));
				return copy;
			}
			return v;
		}
		static GameObject CloneTree(GameObject s, Transform parent, Dictionary<Object, Object> map, List<GameObject> made)
		{
			var g = new GameObject(s.name, false) { tag = s.tag, layer = s.layer, hideFlags = s.hideFlags };
			g.activeSelf_ = s.activeSelf_;
			made.Add(g);
			map[s] = g; map[s.transform] = g.transform;
			var tr = g.transform;
			tr.localPosition = s.transform.localPosition; tr.localRotation = s.transform.localRotation; tr.localScale = s.transform.localScale;
			if (parent != null) { tr.parent_ = parent; parent.children.Add(tr); }
			foreach (var c in s.comps)
			{
				if (c is Transform || c.destroyed) continue;
				var n = (Component)c.ShallowCopy();
				n.go = g;
				if (n is Behaviour b) { b.awoken = b.live = b.started = false; }
				if (n is Renderer r) r.CloneReset();
				g.comps.Add(n); map[c] = n;
			}
			foreach (var ch in s.transform.children) CloneTree(ch.go, tr, map, made);
			return g;
		}
	}
}
