// The host's input and reports, one typed command a line (the example reads them from standard input,
// the tests call Run). Everything is said through Host.Log, in the same stream as the game's log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Turns one typed line into Host calls. Input commands set mouse, key, axis or touch state and
/// then step frames so the game reads that state. Query commands only report through Say and step
/// no frame.
/// </summary>
public static class Commands
{
	/// <summary>
	/// Printed as is by the help command. The command words listed here have to match the case
	/// labels in Do.
	/// </summary>
	public const string Help =
@"tap NAME               press and release the mouse over NAME through the UI camera
press NAME / release NAME   the two halves of a tap (release over another button: drag-off)
drag X1 Y1 X2 Y2 [N]   hold the mouse at X1 Y1, move to X2 Y2 over N frames, release
key NAME               press and release a key (Escape, Space, UpArrow, ...)
keydown NAME / keyup NAME   hold / let go a key
axis NAME VALUE        set an input axis (Vertical, Horizontal)
touch down ID NAME [DX DY] | touch down ID X Y   put a finger on an object (DX DY pixels off its
                       middle) or on a screen point, and hold it
touch move ID DX DY    move a held finger by DX DY pixels (one frame)
touch up ID            lift a finger
wait SECONDS / step N  run frames
enter NAME OTHER / exit NAME OTHER   trigger reports: OTHER's collider enters/leaves NAME
rpm VALUE              the wheel colliders' rpm as physics would report it
move NAME X Y Z        put an object somewhere (as physics would)
show NAME / text NAME  whether an object shows / its text
get NAME [TYPE.]MEMBER[.MEMBER]  a field or property of the object, its transform or a component
screen                 the anchor the UI camera sits at
answer YES|NO          answer the open Android dialog
net on|off             network reachable or not
platform NAME          Application.platform (Android, IPhonePlayer, ...)
pref KEY [VALUE]       read or write (and save) an int in the saved prefs (purchase flags,
                       Is_Purchased_*, are the store's: read only)
load N                 load scene N now: 0 menu, 3-4 demo scenes (the episodes start from
                       the menu)
gizmos                 draw gizmos and count the lines
help
quit                   end the program (standard input ending does too)";

	/// <summary>
	/// Fingers held between commands, keyed by the ID typed in touch commands. Each touch command
	/// hands all of them to Host.SetTouches, so several fingers can be held at once.
	/// </summary>
	static readonly Dictionary<int, Touch> fingers = new Dictionary<int, Touch>();

	/// Forgets the held fingers (after Host.Reset).
	public static void Reset() { fingers.Clear(); }

	/// <summary>
	/// Flushing after every line makes each report visible as soon as it is written, before any
	/// further frame runs.
	/// </summary>
	static void Say(string s) { Host.Log.WriteLine(s); Host.Log.Flush(); }
	/// <summary>
	/// Invariant culture, so 1.5 parses the same on any locale. A malformed number throws
	/// FormatException, which Run answers with its "?" line.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static void Run(string line)
	{
		// Removing empty entries keeps repeated spaces or tabs from producing empty words.
		string[] a = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # are skipped, so scripted input can carry comments.
		if (a.Length == 0 || a[0].StartsWith("#")) return;
		// A missing argument raises IndexOutOfRangeException from a[n], and a bad number raises
		// FormatException. An unknown enum name or command raises ArgumentException, from
		// Enum.Parse or from Do's default case. Exceptions of any other type are not caught here
		// and reach the caller.
		try { Do(a); }
		catch (Exception ex) when (ex is IndexOutOfRangeException || ex is FormatException || ex is ArgumentException)
		{
			Say("? " + line + "   (help lists the commands)");
		}
	}

	static void Do(string[] a)
	{
		switch (a[0])
		{
		// A tap is press then release at one point, each followed by a frame, so the game sees the
		// button go down on one frame and come up on the next. Pressing over one button and
		// releasing over another splits the tap between two points.
		case "tap":
		case "press":
		case "release":
			{
				Vector3 p;
				// When ScreenPoint finds nothing to aim at, no mouse state is sent.
				if (!ScreenPoint(a[1], out p)) { Say(a[1] + ": not on screen"); break; }
				if (a[0] != "release") { Host.SetMouse(p, true); Host.Step(); }
				if (a[0] != "press") { Host.SetMouse(p, false); Host.Step(); }
				break;
			}
		case "drag":
			{
				// Both points get z 0. With N = 10, step i = 5 lerps to exactly halfway. The mouse
				// stays down for N + 1 frames, then comes up on a final frame at X2 Y2. An N of 0
				// or less skips the moves.
				Vector3 p = new Vector3(F(a[1]), F(a[2])), q = new Vector3(F(a[3]), F(a[4]));
				int n = a.Length > 5 ? int.Parse(a[5]) : 10;
				Host.SetMouse(p, true); Host.Step();
				for (int i = 1; i <= n; i++) { Host.SetMouse(Vector3.Lerp(p, q, i / (float)n), true); Host.Step(); }
				Host.SetMouse(q, false); Host.Step();
				break;
			}
		// Key names are parsed without regard to case. Key sends a down frame followed by an up
		// frame.
		case "key": Host.SetKey(Key(a[1]), true); Host.Step(); Host.SetKey(Key(a[1]), false); Host.Step(); break;
		case "keydown": Host.SetKey(Key(a[1]), true); Host.Step(); break;
		case "keyup": Host.SetKey(Key(a[1]), false); Host.Step(); break;
		case "axis": Host.SetAxis(a[1], F(a[2])); Host.Step(); break;
		case "touch": Touch(a); break;
		case "wait": Host.Wait(F(a[1])); break;
		// Without N, step runs a single frame.
		case "step": Host.Step(a.Length > 1 ? int.Parse(a[1]) : 1); break;
		case "enter":
		case "exit":
			{
				// Need has already reported any name it could not find. The collider passed to
				// Trigger is whatever GetComponent finds on OTHER.
				GameObject o = Need(a[1]), other = Need(a[2]);
				if (o && other) Host.Trigger(o, other.GetComponent<Collider>(), a[0] == "enter");
				break;
			}
		// The rpm is written to each WheelCollider that FindObjectsOfType returns, and one frame
		// runs with it.
		case "rpm": foreach (WheelCollider w in UnityEngine.Object.FindObjectsOfType<WheelCollider>()) w.rpm = F(a[1]); Host.Step(); break;
		// Move writes the world position directly and runs no frame.
		case "move": { GameObject o = Need(a[1]); if (o) o.transform.position = new Vector3(F(a[2]), F(a[3]), F(a[4])); break; }
		case "show": { GameObject o = Need(a[1]); if (o) Say(a[1] + (o.activeInHierarchy ? " shows" : " hidden")); break; }
		case "text":
			{
				GameObject o = Need(a[1]);
				// The `o ?` test keeps GetComponent from running on a missing object.
				TextMesh t = o ? o.GetComponent<TextMesh>() : null;
				if (o) Say(a[1] + ": " + (t ? "\"" + t.text + "\"" : "(no text)"));
				break;
			}
		case "get": { GameObject o = Need(a[1]); if (o) Say(a[1] + "." + a[2] + " = " + Member(o, a[2])); break; }
		case "screen": Say("camera at " + Anchor()); break;
		case "answer":
			// Enum.Parse here ignores case. Answering runs one frame so the dialog's callback
			// takes effect before the next command.
			if (AndroidDialog.Current == null) Say("no dialog is open");
			else { AndroidDialog.Current.Answer((AndroidDialogResult)Enum.Parse(typeof(AndroidDialogResult), a[1], true)); Host.Step(); }
			break;
		// Any word other than "off" makes the network reachable.
		case "net": Host.Reachability = a[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; break;
		case "platform": Host.Platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), a[1], true); break;
		case "pref":
			// Writes to Is_Purchased_ keys are refused, while reading them with a single argument
			// still works.
			if (a.Length > 2 && a[1].StartsWith("Is_Purchased_")) Say(a[1] + ": purchase flags are the store's to set");
			else if (a.Length > 2) { PRIDALIN.PlayerPrefsX.SetInt(a[1], int.Parse(a[2])); PRIDALIN.PlayerPrefsX.Save(); }
			else { int v; Say(a[1] + " = " + (PRIDALIN.PlayerPrefsX.GetInt(a[1], out v) ? v.ToString() : "(none)")); }
			break;
		case "load":
			// The scene number is compared as text, so "00" is refused even though it would parse
			// to 0.
			if (a[1] != "0" && a[1] != "3" && a[1] != "4") Say("load: 0, 3 or 4 (the episodes start from the menu)");
			else { Host.LoadScene(int.Parse(a[1])); Host.Step(); }
			break;
		case "gizmos":
			Host.DrawGizmos();
			// Only the count and the first recorded line are reported.
			Say(Gizmos.lines.Count + " gizmo lines" + (Gizmos.lines.Count > 0 ? ", first " + Gizmos.lines[0].from + " to " + Gizmos.lines[0].to : ""));
			break;
		case "help": Say(Help); break;
		// An unknown command word ends up in Run's "?" reply.
		default: throw new ArgumentException();
		}
	}

	/// <summary>
	/// Enum.Parse also accepts a numeric string, so "32" names a key by its value.
	/// </summary>
	static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }

	#region Finding objects

	/// The object of that name: an active one first, else one below the scene's root, hidden ones too.
	public static GameObject Find(string name)
	{
		// GameObject.Find returns only active objects. The fallback walks Root depth-first, parent
		// before children, and takes the first transform with a matching name, inactive ones
		// included.
		GameObject go = GameObject.Find(name);
		if (go || !Scenes.Root) return go;
		return All(Scenes.Root).FirstOrDefault(t => t.name == name)?.gameObject;
	}

	static GameObject Need(string name)
	{
		GameObject go = Find(name);
		if (!go) Say(name + ": no such object");
		return go;
	}

	/// <summary>
	/// Yields t itself first, then each child's whole subtree in child order.
	/// </summary>
	static IEnumerable<Transform> All(Transform t)
	{
		yield return t;
		foreach (Transform c in t) foreach (Transform d in All(c)) yield return d;
	}

	/// <summary>
	/// Returns the name of the CameraAt transform closest to the UI camera. With the menu's anchors
	/// 100 apart on x, a camera at (200, 0, 0) reports CameraAtSettingScreen.
	/// </summary>
	static string Anchor()
	{
		Camera cam = Scenes.UICamera;
		if (!cam || !Scenes.Root) return "nothing";
		Transform best = All(Scenes.Root).Where(t => t.name.StartsWith("CameraAt")).OrderBy(t => (t.position - cam.transform.position).sqrMagnitude).FirstOrDefault();
		return best ? best.name : "nothing";
	}

	/// A field or property of the object, its transform or one of its components, by name.
	/// A dotted path (material.color) goes on from the first member's value.
	static string Member(GameObject o, string path)
	{
		// The first name is matched against component type names without their namespace. On a
		// match the path continues from that component alone. Otherwise the GameObject, its
		// transform and each component are tried in that order, and the first that resolves every
		// name wins. For example, "position" fails on the GameObject and resolves on the
		// transform.
		string[] names = path.Split('.');
		Component named = o.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == names[0]);
		// When the path is just a component name, no names remain and Show prints the component
		// itself.
		if (named) names = names.Skip(1).ToArray();
		foreach (object x in named ? new object[] { named } : new object[] { o, o.transform }.Concat(o.GetComponents<Component>()))
		{
			object v = x;
			bool ok = true;
			// After the first failed step, the remaining names are skipped.
			foreach (string n in names) if (ok) ok = Get(ref v, n);
			if (ok) return Show(v);
		}
		return "(no such member)";
	}

	static bool Get(ref object x, string name)
	{
		// A null value partway along the path ends the lookup as a failure.
		if (x == null) return false;
		const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
		// Fields are looked up before properties, so a field wins over a property of the same
		// name. Static and non-public members are found too.
		FieldInfo f = x.GetType().GetField(name, all);
		if (f != null) { x = f.GetValue(x); return true; }
		PropertyInfo p = x.GetType().GetProperty(name, all);
		// Indexers are skipped because reading them needs arguments.
		if (p == null || p.GetIndexParameters().Length > 0) return false;
		x = p.GetValue(x);
		return true;
	}

	static string Show(object v)
	{
		// A string is IEnumerable of its chars, so it is excluded here and printed whole.
		if (v is System.Collections.IEnumerable e && !(v is string)) return "[" + string.Join(", ", e.Cast<object>()) + "]";
		return v == null ? "null" : Convert.ToString(v, CultureInfo.InvariantCulture);
	}

	#endregion

	#region Mouse and touches

	/// The screen point of a collider of that name that the UI camera can hit; if every such
	/// collider is covered, the point of the first one on screen (the cover gets the tap).
	public static bool ScreenPoint(string name, out Vector3 point)
	{
		point = Vector3.zero;
		Camera cam = Scenes.UICamera;
		string cover = null;
		// Only enabled colliders whose name matches exactly are considered.
		foreach (Collider c in UnityEngine.Object.FindObjectsOfType<Collider>().Where(c => c.name == name && c.enabled))
		{
			// The collider's transform position is used as the aim point.
			Vector3 s = cam.WorldToScreenPoint(c.transform.position);
			if (!OnScreen(s)) continue;
			RaycastHit hit;
			// The hit counts only when this collider is the first thing the ray from the camera
			// meets.
			if (Physics.Raycast(cam.ScreenPointToRay(s), out hit) && hit.collider == c) { point = s; return true; }
			// The first collider that is on screen but covered supplies the point and the cover's
			// name. The name is "nothing" when the ray meets no collider at all.
			if (cover == null) { point = s; cover = hit.collider ? hit.collider.name : "nothing"; }
		}
		// The point is still returned as true, so the tap lands on whatever covers it.
		if (cover != null) { Say(name + " is covered by " + cover); return true; }
		// No collider of that name to hit (a locked element's is off): tap where the object shows.
		GameObject o = GameObject.Find(name);
		if (!o) return false;
		point = cam.WorldToScreenPoint(o.transform.position);
		// A false here is what Do reports as "not on screen".
		if (!OnScreen(point)) return false;
		RaycastHit h;
		Say(name + " has no collider to hit; the tap lands on " + (Physics.Raycast(cam.ScreenPointToRay(point), out h) ? h.collider.name : "nothing"));
		return true;
	}

	/// <summary>
	/// Edges count as inside, so (Screen.width, 0) passes. A z of 0 or less means the point lies
	/// behind the camera.
	/// </summary>
	static bool OnScreen(Vector3 s) { return s.x >= 0 && s.y >= 0 && s.x <= Screen.width && s.y <= Screen.height && s.z > 0; }

	static void Touch(string[] a)
	{
		// The finger ID is parsed before the subcommand is looked at, so every touch form needs
		// it.
		int id = int.Parse(a[2]);
		Touch t;
		switch (a[1])
		{
		case "down":
			Vector3 p;
			float n;
			// When the third word parses as a number, the command is taken as a screen point. An
			// object whose name is a number therefore cannot be touched by name.
			if (float.TryParse(a[3], NumberStyles.Float, CultureInfo.InvariantCulture, out n)) p = new Vector3(n, F(a[4]));
			else
			{
				GameObject o = Need(a[3]);
				if (!o) return;
				p = Scenes.UICamera.WorldToScreenPoint(o.transform.position);
				// DX DY are pixel offsets added to the object's screen point.
				if (a.Length > 5) p += new Vector3(F(a[4]), F(a[5]));
			}
			// A down on an ID that is already held replaces it with a fresh Began touch.
			fingers[id] = new Touch(id, p, TouchPhase.Began);
			break;
		case "move":
			t = fingers[id];
			Vector2 d = new Vector2(F(a[3]), F(a[4]));
			// Touch is a struct, so the changed copy has to be written back into the dictionary.
			t.position += d; t.deltaPosition = d; t.phase = TouchPhase.Moved;
			fingers[id] = t;
			break;
		case "up":
			t = fingers[id]; t.phase = TouchPhase.Ended; t.deltaPosition = Vector2.zero; fingers[id] = t;
			break;
		default: throw new ArgumentException();
		}
		// Every held finger is sent, not only this one, so other fingers stay present during the
		// frame.
		Host.SetTouches(fingers.Values.ToArray());
		Host.Step();
		// After the frame a held finger rests (Stationary) and a lifted one is gone.
		foreach (int k in fingers.Keys.ToList())
		{
			t = fingers[k];
			if (t.phase == TouchPhase.Ended) { fingers.Remove(k); continue; }
			t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; fingers[k] = t;
		}
		// The rested state is sent without a step, so the next frame sees Stationary fingers
		// unless another command changes them first.
		Host.SetTouches(fingers.Values.ToArray());
	}

	#endregion
}
