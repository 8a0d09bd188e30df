// Stand-in for Unity (UnityEngine): the host's side (what Unity's player does), for the example and the tests only.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		/// Seconds per simulated frame (unscaled). Time.deltaTime = FrameTime * Time.timeScale.
		public static float FrameTime = 0.02f;
		/// Where Debug.Log, print and the services' lines go.
		public static TextWriter Log = Console.Out;

		/// Fresh world: every object destroyed now, time 0, input cleared, default screen, platform and network,
		/// scene registry cleared, PlayerPrefs re-read from the given folder.
		public static void Reset(string persistentDataPath)
		{
			Engine.Clear();
			Time.Reset();
			Input.Reset();
			Screen.width = 1024; Screen.height = 768;
			Platform = RuntimePlatform.Android;
			Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			AudioListener.volume = 1;
			RenderTexture.active = null;
			Gizmos.lines.Clear(); Gizmos.color = Color.white;
			Application.loadedLevel = 0;
			Application.persistentDataPath = persistentDataPath;
			Directory.CreateDirectory(persistentDataPath);
			PlayerPrefs.Load();
		}

		public static void RegisterScene(int index, Action build) => Engine.scenes[index] = build;
		/// Now: destroys every object not kept by DontDestroyOnLoad, sets Application.loadedLevel, runs the builder.
		public static void LoadScene(int index) => Engine.LoadLevel(index);

		/// Runs frames: time advance, input edges, Start (once), Update, invokes, coroutines, LateUpdate,
		/// OnBecameVisible/Invisible, end-of-frame destroys, then pending level loads.
		public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) Engine.Frame(); }
		/// Steps until that much unscaled time has passed.
		public static void Wait(float seconds) => Step((int)Math.Ceiling(seconds / FrameTime - 1e-3));

		public static void SetMouse(Vector3 screenPosition, bool held) { Input.mousePosition = screenPosition; Input.held[0] = held; }
		public static void SetKey(KeyCode key, bool held) { if (held) Input.keys.Add(key); else Input.keys.Remove(key); }
		public static void SetAxis(string name, float value) => Input.axes[name] = value;
		public static void SetTouches(params Touch[] touches) => Input.touches = touches ?? new Touch[0];
		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

		public static RuntimePlatform Platform { get; set; } = RuntimePlatform.Android;
		public static NetworkReachability Reachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// The host's trigger report: OnTriggerEnter/OnTriggerExit(other) to obj's components.
		public static void Trigger(GameObject obj, Collider other, bool enter)
			=> obj.SendMessage(enter ? "OnTriggerEnter" : "OnTriggerExit", other, SendMessageOptions.DontRequireReceiver);

		/// What the editor does to draw gizmos: clears Gizmos.lines and calls OnDrawGizmos on the scripts of active objects.
		public static void DrawGizmos()
		{
			Gizmos.lines.Clear();
			foreach (var b in Engine.Behaviours().ToList()) if (b && b.go.activeInHierarchy) Engine.Call(b, "OnDrawGizmos");
		}

		internal static void Print(string line) { Log?.WriteLine(line); Log?.Flush(); }
	}
}
