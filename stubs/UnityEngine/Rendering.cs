// Stand-in for Unity (UnityEngine): renderers, materials, textures (with a real PNG encoder), gizmos and sound; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared, inst;
		internal bool visible;
		public Material sharedMaterial { get => shared; set => shared = value; }
		/// The renderer's own copy of sharedMaterial, made on first use (as Unity does).
		public Material material
		{
			get
			{
				if (shared == null) shared = new Material((Shader)null) { name = "Default-Material" };
				if (inst == null || shared != inst) { inst = new Material(shared) { name = shared.name + " (Instance)" }; shared = inst; }
				return inst;
			}
			set { shared = inst = value; }
		}
		internal void CloneReset() { inst = null; visible = false; }

		/// After LateUpdate: OnBecameVisible/OnBecameInvisible when a renderer enters or leaves every enabled camera's view
		/// (the sphere around its unit box inside the view). Only objects with such a script are
		/// checked (isVisible of the others stays false).
		internal static void UpdateVisibility()
		{
			var cams = new List<(Vector3 pos, Quaternion inv, Camera cam, float tan)>();
			foreach (var g in Engine.objects)
				if (g.activeInHierarchy) foreach (var c in g.comps)
						if (c is Camera cam && cam.enabled) cams.Add((cam.transform.position, Quaternion.Inverse(cam.transform.rotation), cam, MathF.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad)));
			foreach (var g in Engine.objects.ToArray())
				for (int i = 0; i < g.comps.Count; i++)
				{
					if (!(g.comps[i] is Renderer r) || r.destroyed) continue;
					bool watched = false;
					foreach (var m in g.comps) if (m is MonoBehaviour && Watches(m.GetType())) { watched = true; break; }
					if (!watched) continue;
					if (!g.activeInHierarchy) { r.visible = false; continue; }
					bool v = r.enabled && Sees(cams, g.transform);
					if (v == r.visible) continue;
					r.visible = v;
					g.SendMessage(v ? "OnBecameVisible" : "OnBecameInvisible", SendMessageOptions.DontRequireReceiver);
				}
		}
		static Dictionary<Type, bool> watches = new Dictionary<Type, bool>();
		static bool Watches(Type t)
		{
			if (!watches.TryGetValue(t, out bool w)) watches[t] = w = (Engine.Find(t, "OnBecameVisible", false) ?? Engine.Find(t, "OnBecameInvisible", false)) != null;
			return w;
		}
		/// The bounding sphere of the unit box under the transform against each camera's frustum.
		static bool Sees(List<(Vector3 pos, Quaternion inv, Camera cam, float tan)> cams, Transform t)
		{
			t.World(out Vector3 centre, out Quaternion q, out Vector3 s);
			float rad = s.magnitude * 0.5f;
			foreach (var (pos, inv, cam, tan) in cams)
			{
				Vector3 v = inv * (centre - pos);
				if (v.z + rad < cam.nearClipPlane || v.z - rad > cam.farClipPlane) continue;
				float a = cam.aspect, hy = cam.orthographic ? cam.orthographicSize : tan * v.z, ky = cam.orthographic ? 1 : MathF.Sqrt(1 + tan * tan), kx = cam.orthographic ? 1 : MathF.Sqrt(1 + tan * tan * a * a);
				if (Math.Abs(v.y) - hy <= rad * ky && Math.Abs(v.x) - hy * a <= rad * kx) return true;
			}
			return false;
		}
	}

	public class MeshRenderer : Renderer { }

	public class Mesh : Object { }
	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Shader : Object
	{
		static Dictionary<string, Shader> all = new Dictionary<string, Shader>();
		/// <summary>
		/// Any name yields a shader here, created and cached on first request. Unity returns null
		/// when no shader of that name exists.
		/// </summary>
		public static Shader Find(string name) { if (!all.TryGetValue(name, out var s)) all[name] = s = new Shader { name = name }; return s; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		Dictionary<string, float> floats = new Dictionary<string, float>();
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			name = source.name; shader = source.shader; color = source.color; mainTexture = source.mainTexture;
			floats = new Dictionary<string, float>(source.floats);
		}
		public void SetFloat(string propertyName, float value) => floats[propertyName] = value;
		public float GetFloat(string propertyName) => floats.TryGetValue(propertyName, out var v) ? v : 0;
	}

	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture : Object
	{
		internal int w, h;
		internal Color[] pixels;
		public int width => w;
		public int height => h;
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		public RenderTexture(int width, int height, int depth) { w = width; h = height; pixels = new Color[w * h]; }
	}

	public class Texture2D : Texture
	{
		public TextureFormat format { get; }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { w = width; h = height; this.format = format; pixels = new Color[w * h]; }
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < w && y < h) pixels[y * w + x] = c; }
		/// <summary>
		/// Does nothing here: SetPixel already writes the stored pixels, which Unity only uploads
		/// to the graphics card on Apply.
		/// </summary>
		public void Apply() { }
		/// Copies from RenderTexture.active (the screen reads as black).
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
		{
			var src = RenderTexture.active;
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
				{
					int sx = (int)source.x + x, sy = (int)source.y + y;
					Color c = src != null && sx >= 0 && sy >= 0 && sx < src.w && sy < src.h ? src.pixels[sy * src.w + sx] : Color.black;
					SetPixel(destX + x, destY + y, c);
				}
		}

		/// A real PNG: 8-bit RGB (RGB24) or RGBA, rows top first, zlib-compressed.
		public byte[] EncodeToPNG()
		{
			bool alpha = format != TextureFormat.RGB24;
			int ch = alpha ? 4 : 3, stride = w * ch + 1;
			var raw = new byte[h * stride];
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					Color c = pixels[(h - 1 - y) * w + x];
					int i = y * stride + 1 + x * ch;
					raw[i] = B(c.r); raw[i + 1] = B(c.g); raw[i + 2] = B(c.b);
					if (alpha) raw[i + 3] = B(c.a);
				}
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(raw, 0, raw.Length);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var hdr = new byte[13];
			BE(hdr, 0, (uint)w); BE(hdr, 4, (uint)h); hdr[8] = 8; hdr[9] = (byte)(alpha ? 6 : 2);
			Chunk(png, "IHDR", hdr); Chunk(png, "IDAT", z.ToArray()); Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static byte B(float f) => (byte)Math.Round(Math.Clamp(f, 0f, 1f) * 255);
		static void BE(byte[] b, int o, uint v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
		static uint[] crcTable;
		static void Chunk(Stream s, string type, byte[] data)
		{
			var b = new byte[data.Length + 12];
			BE(b, 0, (uint)data.Length);
			for (int i = 0; i < 4; i++) b[4 + i] = (byte)type[i];
			data.CopyTo(b, 8);
			if (crcTable == null)
			{
				crcTable = new uint[256];
				for (uint n = 0; n < 256; n++) { uint c = n; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1; crcTable[n] = c; }
			}
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < data.Length + 8; i++) crc = crcTable[(crc ^ b[i]) & 0xFF] ^ (crc >> 8);
			BE(b, data.Length + 8, crc ^ 0xFFFFFFFF);
			s.Write(b, 0, b.Length);
		}
	}

	public static class StaticBatchingUtility
	{
		/// Batching changes nothing the scripts can see.
		public static void Combine(GameObject staticBatchRoot) { }
	}

	public static class Gizmos
	{
		public static Color color = Color.white;
		/// Every line drawn since the host last cleared the list (Host.DrawGizmos clears it).
		public static readonly List<(Vector3 from, Vector3 to, Color color)> lines = new List<(Vector3, Vector3, Color)>();
		public static void DrawLine(Vector3 from, Vector3 to) => lines.Add((from, to, color));
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// The clip keeps only its name here, and the length, channels and frequency are ignored.
		/// Unity creates a clip holding that many samples.
		/// </summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) => new AudioClip { name = name };
	}
	public class AudioSource : Behaviour
	{
		/// Prints "Sound: <clip name>".
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Host.Print("Sound: " + clip.name);
	}
	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1;
	}
}
