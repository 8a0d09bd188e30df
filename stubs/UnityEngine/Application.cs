// Stand-in for Unity (UnityEngine): Application, PlayerPrefs, Resources, Debug and the device services (each prints what it is asked).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	public static class Application
	{
		public static RuntimePlatform platform => Host.Platform;
		public static string persistentDataPath { get; internal set; } = Path.Combine(Path.GetTempPath(), "unity-standin");
		public static NetworkReachability internetReachability => Host.Reachability;
		public static int loadedLevel { get; internal set; }

		/// Loads over a frame: the switch happens at the end of the next frame after this one, so the
		/// current scene shows one more frame (a loading overlay is seen). LoadLevel switches at the end of this frame.
		public static AsyncOperation LoadLevelAsync(int index) => Load(index, Time.frameCount);
		public static void LoadLevel(int index) => Load(index, -1);
		static AsyncOperation Load(int index, int frame)
		{
			var op = new AsyncOperation();
			Engine.pendingLoads.Add((index, op, frame));
			return op;
		}
		public static void OpenURL(string url) => Host.Print("OpenURL: " + url);
		/// <summary>
		/// Prints "Quit" in this stub and keeps running, unlike Unity, whose player exits.
		/// </summary>
		public static void Quit() { PlayerPrefs.Save(); Host.Print("Quit"); }
	}

	/// Kept in memory; Save() writes them to PlayerPrefs.txt under persistentDataPath, read back by Host.Reset.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();
		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

		public static void SetString(string key, string value) => values[key] = value ?? "";
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) ? v : defaultValue;
		public static bool HasKey(string key) => values.ContainsKey(key);

		/// One line a key: key and value, escaped.
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, values.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
		}
		internal static void Load()
		{
			values.Clear();
			if (!File.Exists(FilePath)) return;
			foreach (var line in File.ReadAllLines(FilePath))
			{
				var p = line.Split('\t');
				if (p.Length == 2) values[Uri.UnescapeDataString(p[0])] = Uri.UnescapeDataString(p[1]);
			}
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	/// From the Resources folders the build ships (copied to <AppContext.BaseDirectory>/Resources):
	/// .txt/.bytes (and other text) files are TextAssets; a Material, Mesh or other asset path with no file gives a blank one named after it.
	public static class Resources
	{
		static Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");
		static readonly string[] textExt = { ".txt", ".bytes", ".json", ".xml", ".csv", ".html", ".htm", ".yaml" };

		public static Object Load(string path) => Load(path, typeof(Object));
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
		public static Object Load(string path, Type type)
		{
			string key = type.Name + ":" + path;
			if (cache.TryGetValue(key, out var o) && o) return o;
			string file = null, dir = Path.GetDirectoryName(Path.Combine(Root, path));
			if (Directory.Exists(dir))
				file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").Where(f => !f.EndsWith(".meta")).OrderBy(f => f).FirstOrDefault();
			// A path with no file gives a blank Material or Mesh named after it in this stub,
			// where Unity's Resources.Load returns null for any path it cannot find.
			o = file != null ? FromFile(file, type) : Blank(Path.GetFileName(path), type);
			if (o != null) cache[key] = o;
			return o;
		}
		public static Object[] LoadAll(string path) => LoadAll(path, typeof(Object));
		public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();
		public static Object[] LoadAll(string path, Type type)
		{
			string dir = Path.Combine(Root, path);
			if (!Directory.Exists(dir)) return new Object[0];
			return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Where(f => !f.EndsWith(".meta")).OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => { string rel = Path.GetRelativePath(Root, f).Replace('\\', '/'); return Load(rel.Substring(0, rel.Length - Path.GetExtension(rel).Length), type); })
				.Where(o => o != null && type.IsInstanceOfType(o)).ToArray();
		}
		static Object FromFile(string file, Type type)
		{
			string name = Path.GetFileNameWithoutExtension(file);
			if (textExt.Contains(Path.GetExtension(file).ToLowerInvariant()) && type.IsAssignableFrom(typeof(TextAsset)))
				return new TextAsset(File.ReadAllText(file)) { name = name };
			return Blank(name, type);
		}
		static Object Blank(string name, Type type)
		{
			if (type == typeof(Material)) return new Material((Shader)null) { name = name };
			if (type == typeof(Mesh)) return new Mesh { name = name };
			return null;
		}
		/// <summary>
		/// Does nothing in this stub, unlike Unity, which frees the asset's memory.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload) { }
		/// <summary>
		/// Returns an operation already done, with progress 1, and frees nothing; Unity's runs
		/// asynchronously.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true, progress = 1 };
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Print(message?.ToString() ?? "Null");
		public static void LogWarning(object message) => Host.Print("Warning: " + message);
		public static void LogError(object message) => Host.Print("Error: " + message);
	}

	public static class Handheld
	{
		public static void Vibrate() => Host.Print("Vibrate");
	}

	public static class SystemInfo
	{
		/// <summary>
		/// Always true in this stub, where Unity reports whether the device can vibrate (false on
		/// desktops).
		/// </summary>
		public static bool supportsVibration => true;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Application.LoadLevel(sceneBuildIndex);
	}
}
