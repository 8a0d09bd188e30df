// The tests' world: one engine stand-in shared by all tests, so they run one at a time, each on a
// fresh world with the statics the scenes leave put back as they were before the first test.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class World : IDisposable
{
	static readonly Dictionary<FieldInfo, object> statics = new Dictionary<FieldInfo, object>();
	protected readonly StringWriter log = new StringWriter();
	readonly string saveFolder = Path.Combine(Path.GetTempPath(), "parking-tests-" + Guid.NewGuid().ToString("N"));

	protected World()
	{
		if (statics.Count == 0) Snapshot(); else Restore();
		Host.Reset(saveFolder);
		Host.Log = log;
		Commands.Reset();
		NativeInternal.Map(typeof(EpisodManagerAtMainScreen).Assembly);
		Scenes.Register();
	}

	public void Dispose()
	{
		Host.Log = Console.Out;
		try { Directory.Delete(saveFolder, true); } catch (IOException) { }
	}

	/// Runs typed commands as the example reads them.
	protected void Run(params string[] lines) { foreach (string line in lines) Commands.Run(line); }

	protected static GameObject Find(string name) { return Commands.Find(name); }

	protected static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }

	protected static bool Shows(string name) { return Find(name).activeInHierarchy; }

	protected static string Text(string name) { return Get<TextMesh>(name).text; }

	protected static int Pref(string key) { int v; Assert.True(PRIDALIN.PlayerPrefsX.GetInt(key, out v), key); return v; }

	protected string Log { get { return log.ToString(); } }

	/// The episode as the game reaches it: the main menu's first frame writes the save defaults.
	protected static void Episode(int n) { Host.LoadScene(0); Host.Step(); Host.LoadScene(n); Host.Step(); }

	/// Whether the UI camera sits at that screen's anchor.
	protected static bool At(string anchor) { return Find(anchor).transform.position == Find("SecondaryCamera").transform.position; }

	#region Statics

	static IEnumerable<FieldInfo> StaticFields()
	{
		Assembly[] assemblies = { typeof(EpisodManagerAtMainScreen).Assembly, typeof(Host).Assembly };
		return assemblies.SelectMany(a => a.GetTypes())
			.Where(t => t.Namespace != "UnityEngine" && !t.Name.Contains("<") && !t.ContainsGenericParameters)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			.Where(f => !f.IsLiteral && !f.Name.Contains("<>"));
	}

	static void Snapshot()
	{
		foreach (FieldInfo f in StaticFields())
		{
			object v = f.GetValue(null);
			statics[f] = v is Array a ? a.Clone() : v;
		}
	}

	/// Values go back; collections (pools, caches) are emptied in place, as they start empty.
	static void Restore()
	{
		foreach (KeyValuePair<FieldInfo, object> s in statics)
		{
			object now = s.Key.GetValue(null);
			if (s.Value is Array a && now is Array n && n.Length == a.Length) Array.Copy(a, n, a.Length);
			else if (now != null && !(now is string) && now.GetType().GetMethod("Clear", Type.EmptyTypes) != null && now is IEnumerable) now.GetType().GetMethod("Clear", Type.EmptyTypes).Invoke(now, null);
			else if (!s.Key.IsInitOnly) s.Key.SetValue(null, s.Value);
		}
	}

	#endregion
}
