// The PRIDALIN library's example ("pridalin" argument): a scroll view whose delegate prints its
// events, a camera zoom, a repositioned button, a tween and a screenshot shared through OBMERASocial.
// It plays its steps and then takes the same commands as the game (tap Element_2, drag ...).
using PRIDALIN;
using UnityEngine;

/// <summary>
/// Builds its own root and UI camera instead of registering scenes, then drives the library's
/// components through Commands.Run and Host.Wait. The results are printed after each step.
/// </summary>
public static class PridalinExample
{
	/// The scroll view's delegate: prints the events the view sends.
	public class ScrollEvents : MonoBehaviour
	{
		/// <summary>
		/// Only logs the index it receives, so the output shows which events reached the delegate.
		/// </summary>
		void Action_ScrollElement(int index) { Debug.Log("scroll view: element " + index + " tapped"); }
		void Action_ScrollElement_TouchDown(int index) { Debug.Log("scroll view: element " + index + " dragged out (touch down)"); }
	}

	static void Say(string s) { Host.Log.WriteLine(s); Host.Log.Flush(); }

	/// Scroll view: eight elements, locked from the sixth on, the delegate printing its events. It is
	/// laid out as a scene holds it (ScrollView/FullParent/{BG, ForeGround, MainParent/AllElements});
	/// CreateScrollView is kept behind its creation key.
	public static PRIDALINScrollView ScrollView(Camera cam)
	{
		// Obj parents to Scenes.Root, so Root has to be set before this is called, as Run does.
		PRIDALINScrollView view = Scenes.Obj("ScrollView", new Vector3(-3.5f, 1, 0)).AddComponent<PRIDALINScrollView>();
		Transform full = Scenes.Obj("FullParent", Vector3.zero, view.transform).transform;
		full.localPosition = new Vector3(0, 0, -0.06986117f);
		GameObject bg = Scenes.Box("BG", Vector3.zero, Vector3.one, full);
		bg.transform.localPosition = new Vector3(3.568745f, 0, 0.06986117f);
		bg.transform.localScale = new Vector3(7.13749f, 1.624954f, 1);
		bg.GetComponent<BoxCollider>().size = new Vector3(1, 1, 0.01f);
		GameObject fg = Scenes.Box("ForeGround", Vector3.zero, Vector3.one, full, false);
		fg.transform.localPosition = new Vector3(3.568745f, 0, -0.1590052f);
		fg.transform.localScale = bg.transform.localScale;
		// The two colliders are 1000 wide with centres at ±500.5, so in the box's local units they
		// span 0.5 to 1000.5 and −1000.5 to −0.5. Together they cover everything beside the box's
		// own unit width and leave its middle open.
		foreach (float x in new[] { 500.5f, -500.5f })
		{
			BoxCollider side = fg.AddComponent<BoxCollider>();
			side.center = new Vector3(x, 0, -0.01f);
			side.size = new Vector3(1000, 1, 0.01f);
		}
		Transform mainParent = Scenes.Obj("MainParent", Vector3.zero, full).transform;
		mainParent.localPosition = new Vector3(3.568745f, 0, 0.06986117f);
		view.AllElements = Scenes.Obj("AllElements", Vector3.zero, mainParent).transform;
		view.AllElements.localPosition = new Vector3(-3.405421f, 0, -0.07000577f);
		view.AllElements.localScale = Vector3.one * 0.84f;
		view.BGRenderer = bg.renderer;
		view.ForeGround = fg.transform;
		view._UICamera = cam;
		view.EventDelegate = Scenes.Obj("ScrollEvents", Vector3.zero).AddComponent<ScrollEvents>();
		view.doGetTouchDownEvent = true;
		view.endOfScrollX = -3.405421f - 5f;
		view.ScrollElements = new GameObject[8];
		view.ScrollLocks = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			GameObject e = Scenes.Box("Element_" + i, Vector3.zero, Vector3.one, view.AllElements);
			// Before AllElements' 0.84 scale, Element_0 sits at local x 0.8 and Element_7 at 0.8 +
			// 1.5 × 7 = 11.3.
			e.transform.localPosition = new Vector3(0.8f + 1.5f * i, 0, 0);
			e.transform.localScale = new Vector3(1.2f, 1.2f, 0.1f);
			view.ScrollElements[i] = e;
			// Each lock sits at its element's position, half its size, with no collider.
			view.ScrollLocks[i] = Scenes.Box("Lock_" + i, e.transform.position, Vector3.one * 0.5f, e.transform, false);
		}
		// Index 5 is the sixth element, so Element_5 through Element_7 fall under it.
		view.LockSinceIndex = 5;
		view.Locks(true);
		return view;
	}

	public static void Run()
	{
		// Unlike Scenes.Begin, this root is active, so each component's Awake runs as soon as it
		// is added.
		GameObject root = new GameObject("PridalinExample");
		Scenes.Root = root.transform;
		Camera cam = Scenes.Obj("UICamera", new Vector3(0, 0, -10)).AddComponent<Camera>();
		cam.orthographic = true;
		cam.orthographicSize = 5;
		Scenes.UICamera = cam;
		Animation2D.CacheAnimation2D(10);

		PRIDALINScrollView view = ScrollView(cam);

		// A button moved for the screen's aspect, a cube to tween, a camera to zoom.
		GameObject button = Scenes.Box("RepositionedButton", new Vector3(5, -3, 0), new Vector3(1, 0.5f, 0.1f));
		ButtonReposition rep = button.AddComponent<ButtonReposition>();
		rep.horizontalAnchor = ButtonX.HorizontalAnchor.Right;
		rep.DoScaleAccToScreen = true;
		GameObject cube = Scenes.Box("TweenCube", new Vector3(-5, -3, 0), Vector3.one * 0.5f, null, false);
		Camera zoom = Scenes.Obj("ZoomCamera", new Vector3(0, 0, -10)).AddComponent<Camera>();
		zoom.orthographic = true;
		zoom.orthographicSize = 5;
		zoom.depth = -1;

		// One frame runs before the button's transform is read back.
		Host.Step();
		Say("button repositioned: " + button.transform.position + ", scale " + button.transform.localScale + " (screen " + Screen.width + "x" + Screen.height + ", ideal aspect " + UI.idealAspectRatio + ")");

		Say("-- scroll view: tap element 2, drag the list left, drag element 1 out of the view, tap locked element 6");
		Commands.Run("tap Element_2");
		Vector3 p = cam.WorldToScreenPoint(view.ScrollElements[3].transform.position);
		// The drag starts on Element_3 and moves 300 pixels left over 10 frames.
		Commands.Run("drag " + (int)p.x + " " + (int)p.y + " " + (int)(p.x - 300) + " " + (int)p.y + " 10");
		Host.Wait(1.5f);
		Say("list x after the drag: " + view.AllElements.localPosition.x);
		// Disabling and re-enabling the view lets the next print show the list position after
		// OnEnable.
		view.gameObject.SetActive(false);
		view.gameObject.SetActive(true);
		Host.Wait(1.5f);
		Say("list x after re-enabling: " + view.AllElements.localPosition.x);
		p = cam.WorldToScreenPoint(view.ScrollElements[1].transform.position);
		// A drag 200 pixels up over 4 frames, starting on Element_1.
		Commands.Run("drag " + (int)p.x + " " + (int)p.y + " " + (int)p.x + " " + (int)(p.y + 200) + " 4");
		Commands.Run("tap Element_6");

		Say("-- tween: TweenCube to (3, -2, 0) after 0.5 s over 1 s");
		cube.transform.DoAnimate(new Vector3(3, -2, 0), Animation2D.AnimationMode.Position, false, 0.5f, new PRIDALINAnimationCurve(AnimationCurve.EaseInOut(0, 0, 1, 1)), 1f, Vector3.one);
		// Prints come at 0.5, 1, 1.5 and 2 s. With a 0.5 s delay and a 1 s duration, the first
		// print falls at the end of the delay and the last one after the tween ended at 1.5 s.
		for (int i = 0; i < 4; i++) { Host.Wait(0.5f); Say("  t " + (0.5f * (i + 1)) + " s: " + cube.transform.position); }

		Say("-- zoom: ZoomCamera to size 3 at (2, 1) in 1 s");
		zoom.DoZoom(3, new Vector3(2, 1, 0), 1f);
		// Prints come at 0.5, 1 and 1.5 s against a 1 s zoom, so the last shows the final size and
		// position.
		for (int i = 0; i < 3; i++) { Host.Wait(0.5f); Say("  t " + (0.5f * (i + 1)) + " s: size " + zoom.orthographicSize + ", position " + zoom.transform.position); }

		Say("-- screenshot shared through OBMERASocial");
		Texture2D shot = OBMERASocial.TakeScreenShot(cam);
		Say("screenshot " + shot.width + "x" + shot.height);
		OBMERASocial.SaveToPhotoAlbum(shot);
		OBMERASocial.SendEmail("My score", "Look at this", shot);
		Say("twitter available on " + Application.platform + ": " + OBMERASocial.isTwitterAvailable);
		// The second isTwitterAvailable read runs with the platform switched to IPhonePlayer.
		Host.Platform = RuntimePlatform.IPhonePlayer;
		Say("twitter available on " + Application.platform + ": " + OBMERASocial.isTwitterAvailable);
		OBMERASocial.ShareTwitter("My screenshot", shot);
		Say("product identifier: " + OBMERASocial.GetProductIdentifier());
		Host.Wait(2f);
	}
}
