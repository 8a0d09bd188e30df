// Stand-in for Unity (UnityEngine): Camera, colliders, Physics.Raycast, Rigidbody, WheelCollider (no simulation: values are held).
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, orthographicSize = 5, nearClipPlane = 0.3f, farClipPlane = 1000, depth;
		public bool orthographic;
		public bool isOrthoGraphic { get => orthographic; set => orthographic = value; }
		public Color backgroundColor = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0.019607844f);
		public RenderTexture targetTexture;
		public float aspect => targetTexture != null ? targetTexture.width / (float)targetTexture.height : Screen.width / (float)Screen.height;
		float W => targetTexture != null ? targetTexture.width : Screen.width;
		float H => targetTexture != null ? targetTexture.height : Screen.height;

		/// The first enabled camera of an active object tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (var g in Engine.objects)
					if (g.tag == "MainCamera" && g.activeInHierarchy) foreach (var c in g.comps) if (c is Camera cam && cam.enabled) return cam;
				return null;
			}
		}

		float HalfHeight(float z) => orthographic ? orthographicSize : MathF.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z;

		/// Screen pixels (0,0 bottom left); z = distance along the camera's forward.
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = HalfHeight(v.z);
			return new Vector3((v.x / (h * aspect) * 0.5f + 0.5f) * W, (v.y / h * 0.5f + 0.5f) * H, v.z);
		}
		Vector3 ScreenToWorldPoint(Vector3 s)
		{
			float x = s.x / W * 2 - 1, y = s.y / H * 2 - 1, h = HalfHeight(s.z);
			return transform.position + transform.rotation * new Vector3(x * h * aspect, y * h, s.z);
		}
		public Ray ScreenPointToRay(Vector3 s)
		{
			float x = s.x / W * 2 - 1, y = s.y / H * 2 - 1;
			if (orthographic)
				return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane)), transform.forward);
			float t = MathF.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 d = transform.rotation * new Vector3(x * t * aspect, y * t, 1);
			return new Ray(transform.position + d * nearClipPlane, d);
		}
		/// Nothing is drawn: the target is filled with the background colour.
		public void Render()
		{
			if (targetTexture == null) return;
			Array.Fill(targetTexture.pixels, backgroundColor);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		/// The local box a raycast hits; false when this collider is not hit by rays.
		internal virtual bool Box(out Vector3 center, out Vector3 size) { center = Vector3.zero; size = Vector3.one; return true; }
	}
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		internal override bool Box(out Vector3 c, out Vector3 s) { c = center; s = size; return true; }
	}
	/// Hit as the mesh's box: a quad is flat (1 x 1), a plane 10 x 10, anything else a unit box.
	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
		/// <summary>
		/// Unlike Unity, which tests rays against the mesh's own triangles, this stub tests only a
		/// box chosen by the mesh's name and never reads its vertices.
		/// </summary>
		internal override bool Box(out Vector3 c, out Vector3 s)
		{
			c = Vector3.zero;
			string n = sharedMesh != null ? sharedMesh.name : "";
			s = n == "Quad" ? new Vector3(1, 1, 0) : n == "Plane" ? new Vector3(10, 0, 10) : Vector3.one;
			return true;
		}
	}
	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle;
		/// Held as set (there is no simulation); the host may set it.
		public float rpm { get; set; }
		internal override bool Box(out Vector3 c, out Vector3 s) { c = s = Vector3.zero; return false; }
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Unlike Unity, this stub never moves the body: velocity, drag and constraints are only
		/// stored.
		/// </summary>
		public Vector3 velocity, centerOfMass;
		public float drag;
		public RigidbodyConstraints constraints;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform => collider != null ? collider.transform : null;
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) => Raycast(ray, out hitInfo, distance, DefaultRaycastLayers);
		/// The nearest enabled collider of an active object the ray enters (rays starting inside a collider do not hit it).
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = default;
			float best = distance;
			bool found = false;
			foreach (var g in Engine.objects)
			{
				if ((layerMask & (1 << g.layer)) == 0 || !g.activeInHierarchy) continue;
				foreach (var comp in g.comps)
				{
					if (!(comp is Collider c) || !c.enabled || !c.Box(out var center, out var size)) continue;
					var tr = g.transform; Vector3 ls = tr.lossyScale;
					if (ls.x == 0 || ls.y == 0 || ls.z == 0) continue;
					Vector3 o = tr.InverseTransformPoint(ray.origin) - center;
					Vector3 d = tr.InverseTransformPoint(ray.origin + ray.direction) - tr.InverseTransformPoint(ray.origin);
					float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
					bool miss = false;
					for (int i = 0; i < 3 && !miss; i++)
					{
						float h = size[i] * 0.5f;
						if (Math.Abs(d[i]) < 1e-9f) { if (Math.Abs(o[i]) > h) miss = true; continue; }
						float t1 = (-h - o[i]) / d[i], t2 = (h - o[i]) / d[i];
						tmin = Math.Max(tmin, Math.Min(t1, t2));
						tmax = Math.Min(tmax, Math.Max(t1, t2));
					}
					if (miss || tmin < 0 || tmax < tmin || tmin > best) continue;
					best = tmin; found = true;
					hitInfo = new RaycastHit { collider = c, point = ray.GetPoint(tmin), distance = tmin };
				}
			}
			return found;
		}
	}
}
