// The host's part of Unity: builds the game's scenes as the scripts expect them (the scenes themselves are
// not in the repo) and registers them by build index. Objects are blank placeholders named as the code
// names them; inspector values are plain numbers.
using System.Collections.Generic;
using PRIDALIN;
using UnityEngine;

/// <summary>
/// Each scene builder calls Begin, creates objects, wires script fields and calls End. Root and
/// UICamera are left pointing at the last scene built, which is where Commands finds objects and
/// aims taps.
/// </summary>
public static class Scenes
{
	/// The root every object of the current scene is built under (find inactive objects below it).
	public static Transform Root;
	/// The camera taps and touches go through: the UI camera of the scene.
	public static Camera UICamera;

	/// <summary>
	/// Shared by every Box of the scene being built. Begin creates a new one for each scene.
	/// </summary>
	static Material mat;

	/// 0 main menu, 1 and 2 the episodes (the game's build), 3 and 4 demo scenes of the project's
	/// loose scripts (cannon, cut scene, grid, Chartboost; the other cars), which no game scene loads.
	public static void Register()
	{
		// Indexes 1 and 2 share one builder, which tells the episodes apart by
		// Application.loadedLevel.
		Host.RegisterScene(0, MainMenu);
		Host.RegisterScene(1, Episode);
		Host.RegisterScene(2, Episode);
		Host.RegisterScene(3, Demo);
		Host.RegisterScene(4, Cars);
	}

	#region Helpers

	/// Starts a scene: an inactive root, so that every Awake runs once the scene is complete.
	static void Begin(string name)
	{
		mat = new Material(Shader.Find("Diffuse")) { name = "Placeholder" };
		GameObject root = new GameObject(name);
		// Until End, nothing under this root is active in the hierarchy, so GameObject.Find cannot
		// see it. The builders therefore keep references instead of searching.
		root.SetActive(false);
		Root = root.transform;
	}

	/// <summary>
	/// Activating the root is when the Awake and OnEnable of everything built run, so this comes
	/// after every field is assigned.
	/// </summary>
	static void End() { Root.gameObject.SetActive(true); }

	public static GameObject Obj(string name, Vector3 pos, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		// A null or destroyed parent falls back to Root.
		go.transform.parent = parent ? parent : Root;
		// The position is set after parenting, so pos is in world space.
		go.transform.position = pos;
		return go;
	}

	/// A placeholder with a renderer, of the given world size, with or without its box collider.
	public static GameObject Box(string name, Vector3 pos, Vector3 size, Transform parent = null, bool collider = true)
	{
		GameObject go = GameObject.CreatePrimitive(PrimitiveType.Cube);
		go.name = name;
		go.transform.parent = parent ? parent : Root;
		go.transform.position = pos;
		// Dividing by the parent's lossyScale gives the box the requested world size. Under a
		// popup scaled 24.88461, a 12 × 8 background gets a local scale of about 0.482 × 0.321.
		// Under Pedals, scaled 0.4, a size of 1 becomes a local scale of 2.5.
		Vector3 s = go.transform.parent.lossyScale;
		go.transform.localScale = new Vector3(size.x / s.x, size.y / s.y, size.z / s.z);
		go.renderer.sharedMaterial = mat;
		// DestroyImmediate removes the collider at once, so it is gone before a builder adds its
		// own, as PlayerCar and the fader cube do.
		if (!collider) Object.DestroyImmediate(go.collider);
		return go;
	}

	/// A GUI button: a box collider the UI camera sees, tagged as the scripts tint it.
	public static GameObject Btn(string name, Vector3 pos, Transform parent = null, float w = 1.6f, float h = 0.8f)
	{
		// Buttons default to 1.6 × 0.8 world units, 0.2 deep, with a collider.
		GameObject go = Box(name, pos, new Vector3(w, h, 0.2f), parent);
		go.tag = "GUIButtons";
		go.AddComponent<GuiUnPressEffect>();
		return go;
	}

	public static TextMesh Text(string name, Vector3 pos, Transform parent = null, string text = "")
	{
		// The TextMesh gets no font; only its text is set.
		TextMesh t = Obj(name, pos, parent).AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	/// A popup as the menus have them: scaled 24.88 (MessageBoxPingPongScale's size), a background
	/// that blocks taps behind it, built hidden. Children are placed in world units.
	static GameObject Popup(string name, Vector3 pos, bool pingPong, Transform parent = null)
	{
		GameObject p = Obj(name, pos, parent);
		// The popup is deactivated before its children are added, so they are built hidden too.
		p.SetActive(false);
		// The scale is set before the background is created, so Box divides by it and the
		// background comes out 12 × 8 in world units.
		p.transform.localScale = Vector3.one * 24.88461f;
		Box(name + "_BG", pos, new Vector3(12f, 8f, 0.01f), p.transform).AddComponent<GuiUnPressEffect_1>();
		if (pingPong) p.AddComponent<MessageBoxPingPongScale>();
		return p;
	}

	/// A UI camera: orthographic, size 5, looking down +z from the given anchor.
	static Camera UICam(string name, Vector3 pos)
	{
		// The last UI camera built becomes the one Commands taps and touches through.
		Camera c = Obj(name, pos).AddComponent<Camera>();
		c.orthographic = true;
		c.orthographicSize = 5;
		UICamera = c;
		return c;
	}

	/// A point of a screen: x, y from the middle of the screen in world units, 10 in front of the anchor.
	static Vector3 At(Transform anchor, float x, float y, float z = 10) { return anchor.position + new Vector3(x, y, z); }

	/// <summary>
	/// A new curve on each call, so no two script fields share one curve object.
	/// </summary>
	static PRIDALINAnimationCurve Curve() { return new PRIDALINAnimationCurve(AnimationCurve.EaseInOut(0, 0, 1, 1)); }

	static AudioManager Audio(Transform cameraTransform)
	{
		GameObject go = Obj("AudioManager", Vector3.zero);
		// The AudioSource is added before AudioManager, so it exists when AudioManager's Awake
		// runs at End.
		go.AddComponent<AudioSource>();
		AudioManager a = go.AddComponent<AudioManager>();
		a.buttonPressedAudio = Clip("ButtonPressed"); a.FirstStarAudio = Clip("FirstStar");
		a.SecondStarAudio = Clip("SecondStar"); a.ThirdStarAudio = Clip("ThirdStar");
		a.GearChangeAudio = Clip("GearChange");
		a.mainCameraPosition = cameraTransform;
		return a;
	}

	/// <summary>
	/// A silent clip of one sample, one channel, 44100 Hz, named after the field it fills.
	/// </summary>
	static AudioClip Clip(string name) { AudioClip c = AudioClip.Create(name, 1, 1, 44100, false); c.name = name; return c; }

	static GameObject[] Array(params GameObject[] a) { return a; }

	/// A car's four wheel colliders (front left, front right, back left, back right), each with a
	/// wheel mesh that follows it.
	static WheelCollider[] Wheels(Transform car)
	{
		WheelCollider[] wheels = new WheelCollider[4];
		string[] names = { "FrontLeftWheel", "FrontRightWheel", "BackLeftWheel", "BackRightWheel" };
		for (int i = 0; i < 4; i++)
		{
			// Even i is left (x −0.9) and i < 2 is front (z +1.4); i = 3 gives x 0.9, z −1.4,
			// BackRightWheel. Offsets are added to the car's world position and ignore its
			// rotation.
			Vector3 p = car.position + new Vector3(i % 2 == 0 ? -0.9f : 0.9f, -0.4f, i < 2 ? 1.4f : -1.4f);
			wheels[i] = Obj(names[i], p, car).AddComponent<WheelCollider>();
			// The wheel mesh has no collider; its WheelAligment_CS is handed the matching wheel
			// collider.
			Box("WheelMesh_" + names[i], p, new Vector3(0.3f, 0.7f, 0.7f), car, false).AddComponent<WheelAligment_CS>().CorrespondingCollider = wheels[i];
		}
		return wheels;
	}

	#endregion

	#region Scene 0: main menu

	/// Screens side by side: main at x 0, episodes 100, settings 200, shop 300; the camera moves
	/// between their anchors.
	public static void MainMenu()
	{
		Begin("MainMenu");
		Transform main = Obj("CameraAtMainScreen", new Vector3(0, 0, 0)).transform;
		Transform epi = Obj("CameraAtEpisodSelectionScreen", new Vector3(100, 0, 0)).transform;
		Transform set = Obj("CameraAtSettingScreen", new Vector3(200, 0, 0)).transform;
		Transform shop = Obj("CameraAtShopScreen", new Vector3(300, 0, 0)).transform;
		// The camera starts at the main anchor. At's default z of 10 puts each screen's objects in
		// front of it, inside a view 10 units high.
		Camera cam = UICam("SecondaryCamera", main.position);
		cam.gameObject.AddComponent<AudioListener>();

		GameObject m = Obj("EpisodManager", Vector3.zero);
		EpisodManagerAtMainScreen e = m.AddComponent<EpisodManagerAtMainScreen>();
		m.AddComponent<StoreKitEventListener>();
		e.cam = cam.gameObject;
		e.SecondaryCameraAtMainScreenPositionScreen = main;
		e.SecondaryCameraAtEpisodSelectionScreen = epi;
		e.SecondaryCameraAtSettingScreen = set;
		e.SecondaryCameraAtShopScreen = shop;
		e.audioManagerScriptReference = Audio(cam.transform);
		e.webObjectTest = Obj("WebView", Vector3.zero).AddComponent<WebViewTest>();
		e.ShopScreenAnimations = Curve();

		// Main screen: the logo pulses, the five buttons slide in.
		TestAnimation t = Obj("Logo", At(main, 0, 3, 20)).AddComponent<TestAnimation>();
		t.transform.localScale = new Vector3(8.070139f, 7.565762f, 7.565762f);
		t.DoTest = Curve(); t.SettingButtonCurve = Curve();
		t.PlayButton = Btn("Button_GoToPlay", At(main, 0, 0), null, 3f, 1.2f);
		t.SettingButton = Btn("Button_GoSetting", At(main, -4.5f, -3.5f));
		t.FaceBukShareButton = Btn("Button_GoFacebook", At(main, -1.5f, -3.5f));
		t.GameCenterButton = Btn("Button_GoGameCenter", At(main, 1.5f, -3.5f));
		t.ShopingButton = Btn("Button_ShopScreen", At(main, 4.5f, -3.5f));
		e.MainScreenAnimationButtonScriptOBJ = t;

		// The popup at z 8 comes nearer than the screen's buttons at 10, so its background covers
		// them. Its own buttons at 7.5 come nearer still.
		GameObject rate = Popup("RateMyAppPopUpMessage", At(main, 0, 0, 8), true);
		Btn("Button_Rate", At(main, -3, -1.5f, 7.5f), rate.transform);
		Btn("Button_NotNow", At(main, 0, -1.5f, 7.5f), rate.transform);
		Btn("Button_Never", At(main, 3, -1.5f, 7.5f), rate.transform);
		e.RateMyAppPopUpMessage = rate;
		Obj("RateUs", Vector3.zero).AddComponent<RateUs>().rateUsPopupOBJ = rate;
		GameObject noNet = Popup("NoInternetConnectionPopMessage", At(main, 0, 0, 8), true);
		Btn("Button_OK_NoInterNet", At(main, 0, -1.5f, 7.5f), noNet.transform);
		e.NoInternetConnectionPopMessage = noNet;

		// Facebook: the share object and the logout button of the settings screen.
		FaceBookShare fb = Obj("FaceBookShare", Vector3.zero).AddComponent<FaceBookShare>();
		e.fbScript_Object = fb;
		// One button object fills both fields.
		e.logoutButton = fb.logOutButton = Btn("Button_LogOutFB", At(set, 2.5f, -2));

		// Episode screen.
		Btn("Button_Episod_1", At(epi, -3, 0.5f), null, 3f, 2f);
		Btn("Button_Episod_2", At(epi, 3, 0.5f), null, 3f, 2f);
		// The lock at z 9.5 lies in front of the episode 2 button's centre, so a tap on
		// Button_Episod_2 reports it covered by Lock_Episode_2.
		e.LockOfEpisode_2 = Box("Lock_Episode_2", At(epi, 3, 0.5f, 9.5f), new Vector3(1, 1, 0.1f));
		Btn("Button_GoBackToMainScreen", At(epi, -5.5f, 4.2f), null, 1.2f);
		e.Episode2NotUnlockedPopMessage = Popup("Episode2NotUnlockedPopMessage", At(epi, 0, 0, 8), true);
		GameObject loading = Obj("LoadingScreenPopMessage", At(epi, 0, 0, 6));
		e.LoadingScreenPopMessage = loading;
		e.LevelIndicatorTextAtLoadingScreen = new TextMesh[] { Text("LoadingEpisodText_1", At(epi, -1, 0, 6), loading.transform), Text("LoadingEpisodText_2", At(epi, 1, 0, 6), loading.transform) };

		// Settings: each OFF button lies in front of its ON button (both show while off).
		Btn("Button_GoBackToMainScreen", At(set, -5.5f, 4.2f), null, 1.2f);
		e.Sound_ON_Button = Btn("Button_Sound_ON", At(set, -2.5f, 1));
		// OFF at 9.5 covers ON at 10 at the same x and y. Tapping Button_Sound_ON while OFF shows
		// reports the cover.
		e.Sound_OFF_Button = Btn("Button_Sound_OFF", At(set, -2.5f, 1, 9.5f));
		e.Vibration_ON_Button = Btn("Button_Vibrate_ON", At(set, 2.5f, 1));
		e.Vibration_OFF_Button = Btn("Button_Vibrate_OFF", At(set, 2.5f, 1, 9.5f));
		Btn("Button_MoreGames", At(set, -2.5f, -2));

		// Shop: six buttons bounce in from the sides; a mark under each bought product.
		e.backButtonFromShopScreen = Btn("Button_GoBackToMainScreen", At(shop, -5.5f, 4.2f), null, 1.2f);
		// All six are animated; only the first five become purchase buttons with a Purchased mark.
		string[] buy = { "Button_Buy_FullVirson", "Button_Buy_RemoveIAd", "Button_Buy_Episod_2", "Button_Buy_Episod_1_AllLevels", "Button_Buy_Episod_2_AllLevels", "Button_Buy_RestorePurchase" };
		e.ButtonToAnimate_ShopScreen = new Transform[6];
		e.DestinationPosition_ShopScreen = new Vector3[6];
		e.SourcePosition_ShopScreen = new Vector3[6];
		e.PurchaseButtons = new GameObject[5];
		e.PurchasedIndicationText = new GameObject[5];
		for (int i = 0; i < 6; i++)
		{
			// Two columns at x ±3 and rows at y 2.5, 0 and −2.5; i = 3 gives x 3, y 0.
			float x = i % 2 == 0 ? -3 : 3, y = 2.5f - 2.5f * (i / 2);
			GameObject b = Btn(buy[i], At(shop, x, y), null, 3f, 1f);
			e.ButtonToAnimate_ShopScreen[i] = b.transform;
			e.DestinationPosition_ShopScreen[i] = b.transform.localPosition;
			// Root sits at the origin with scale 1, so local positions equal world ones. Each
			// button starts 5 × x further out: −15 for the left column, +15 for the right.
			e.SourcePosition_ShopScreen[i] = b.transform.localPosition + new Vector3(x * 5, 0, 0);
			if (i < 5)
			{
				e.PurchaseButtons[i] = b;
				// The mark lies at 10.5, behind its button.
				e.PurchasedIndicationText[i] = Text("Purchased_" + (i + 1), At(shop, x, y, 10.5f), null, "Purchased").gameObject;
			}
		}
		// Same spot as the fifth button (x 3, y −2.5), behind it.
		e.UnlockAllLevels_Episode_2_OBJ = Obj("UnlockAllLevels_Episode_2", At(shop, 3, -2.5f, 10.5f));
		// At z 5 with a collider, 10 high and 14 wide, it lies in front of every shop button while
		// active.
		e.InAppProcessingBG = Box("InAppProcessingBG", At(shop, 0, 0, 5), new Vector3(14, 10, 0.01f));
		GameObject inApp = Popup("InAppPopMessage", At(shop, 0, 0, 6), true);
		Btn("Button_OK", At(shop, 0, -1.5f, 5.5f), inApp.transform);
		e.InAppPopMessage = inApp;
		End();
	}

	#endregion

	#region Scenes 1 and 2: the episodes

	/// The driving world lies around y 0; the screens of the UI camera side by side at y 1000:
	/// levels 1-15 x 0, levels 16-30 x 100, driving 200, pause 300, complete 400, failed 500.
	public static void Episode()
	{
		// Application.loadedLevel must already hold 1 or 2 while this runs; it names the root and
		// the level files' folder.
		int ep = Application.loadedLevel;
		Begin("Episode_" + ep);
		// UI anchors at y 1000 keep the UI camera's 10-unit view (y 995 to 1005) far from the
		// driving world near y 0.
		Transform l1 = Obj("CameraAt1_15LevelScreen", new Vector3(0, 1000, 0)).transform;
		Transform l2 = Obj("CameraAt16_30LevelScreen", new Vector3(100, 1000, 0)).transform;
		Transform drive = Obj("CameraAtCarControllingScreen", new Vector3(200, 1000, 0)).transform;
		Transform pause = Obj("CameraAtPauseScreen", new Vector3(300, 1000, 0)).transform;
		Transform done = Obj("CameraAtLevelComplitionScreen", new Vector3(400, 1000, 0)).transform;
		Transform fail = Obj("CameraAtLevelFailedScreen", new Vector3(500, 1000, 0)).transform;
		Camera ui = UICam("SecondaryCamera", l1.position);

		GameObject mc = Obj("MainCamera", new Vector3(0, 3, -8));
		// Depth −1 renders the main camera before the UI camera's default depth 0.
		mc.AddComponent<Camera>().depth = -1;
		mc.AddComponent<AudioListener>();
		mc.tag = "MainCamera";
		SmoothFollowCustom follow = mc.AddComponent<SmoothFollowCustom>();
		follow.distance = 6; follow.height = 2; follow.heightDamping = 2; follow.rotationDamping = 2;
		// The box is a child of the main camera; its renderer stays, and a trigger collider
		// replaces its solid one.
		GameObject fader = Box("TransperentMakerColiderCube", new Vector3(0, 3, -5), new Vector3(2, 2, 4), mc.transform, false);
		BoxCollider fc = fader.AddComponent<BoxCollider>(); fc.isTrigger = true;
		fader.AddComponent<OcclusionFader>();
		Obj("SkyBox", Vector3.zero).AddComponent<SkayBoxCameraRotate>().CarFollowingCamera = mc.transform;
		AudioManager audio = Audio(mc.transform);

		GameObject mo = Obj("MapManager", Vector3.zero);
		MapInformationSave m = mo.AddComponent<MapInformationSave>();
		m.cam = ui.gameObject;
		m.audioManagerScriptObj = audio;
		m.MainCameraSmoothFollowScriptOBJ = follow;
		m.TransperentMakerColiderCube = fader;
		m.SecendaryCameraAt1_15LevelScreen = l1; m.SecendaryCameraAt16_30LevelScreen = l2;
		m.SecendaryCameraAtCarControllingScreen = drive; m.SecendaryCameraAtPauseScreen = pause;
		m.SecendaryCameraAtLevelComplitionScreen = done; m.SecendaryCameraAtLevelFailedScreen = fail;
		m.CarControll = Curve();
		m.StarHighlighted = new Material(Shader.Find("Diffuse")) { name = "StarHighlighted" };
		m.StarUnHighlighted = new Material(Shader.Find("Diffuse")) { name = "StarUnHighlighted" };

		// The parking box with the goal trigger, the map root, the placeholder prefabs.
		GameObject box = Box("ParkingBox", new Vector3(0, 0, 10), new Vector3(3, 0.1f, 5), null, false);
		AnimateShader shine = box.AddComponent<AnimateShader>();
		shine.siness_Curve = AnimationCurve.Linear(0, 0, 1, 1);
		// PingPong wrap makes the curve fall back down after passing 1.
		shine.siness_Curve.postWrapMode = WrapMode.PingPong;
		m.ParkingBoxGeneral = box.transform;
		// The goal trigger is a child of the parking box, so it moves with it.
		GameObject goal = Obj("LevelCompitionCube", new Vector3(0, 0.5f, 10), box.transform);
		goal.AddComponent<BoxCollider>().isTrigger = true;
		LevelComplitionScript lc = goal.AddComponent<LevelComplitionScript>();
		lc.mapManagerScriptObj = m;
		m.LevelCompitionCube = goal;
		m.LevelComplitionScriptOBJ = lc;
		m.ParentOfAllObjectTomakeAllMapStatic = Obj("Map", Vector3.zero);
		// At y −1000 and inactive, the templates neither show nor collide.
		Transform prefabs = Obj("Prefabs", new Vector3(0, -1000, 0)).transform;
		prefabs.gameObject.SetActive(false);
		GameObject tunnel = Obj("Tunnel", prefabs.position, prefabs);
		tunnel.AddComponent<BoxCollider>().isTrigger = true;
		UnderBridgeConditioning ub = tunnel.AddComponent<UnderBridgeConditioning>();
		ub.TransperentMakerColliderCube = fader; ub.SmoothFollowScript_obj = follow;
		Box("Road_TunnelAbove", prefabs.position + Vector3.up * 4, new Vector3(6, 0.5f, 20), tunnel.transform);
		m.AllPrefebsList = Array(tunnel, Box("Cube_collider", prefabs.position, Vector3.one, prefabs), Box("Parked_Car_1", prefabs.position, new Vector3(2, 1.5f, 4), prefabs));
		GameObject particle = Obj("StarParticle", prefabs.position, prefabs);
		particle.AddComponent<StarParticalDistruction>();

		// The level files and the per-level parking places: box i stands 20 further along z.
		m.Level_text_file = new TextAsset[30];
		m.ParkingBoxPositionVector = new Vector3[30];
		m.ParkingBoxRotationVector = new Vector3[30];
		for (int i = 0; i < 30; i++)
		{
			// Resources.Load returns null for any level file that is missing.
			m.Level_text_file[i] = Resources.Load<TextAsset>("Levels/Episode_" + ep + "/Level_" + (i + 1));
			// x cycles 0, 5, 10 and z is 20 × level: i = 4 gives (5, 0, 100) with rotation 0.
			m.ParkingBoxPositionVector[i] = new Vector3(5 * (i % 3), 0, 20 * (i + 1));
			m.ParkingBoxRotationVector[i] = new Vector3(0, 90 * (i % 4), 0);
		}

		// The car: wheel colliders, wheel meshes, the check collider, the camera target.
		GameObject car = Box("PlayerCar", new Vector3(0, 0.5f, -50), new Vector3(2, 1.5f, 4), null, false);
		car.AddComponent<BoxCollider>();
		car.AddComponent<Rigidbody>();
		m.CarToBePark = car.transform;
		CarControllSystem_WheelColliders cc = car.AddComponent<CarControllSystem_WheelColliders>();
		cc.audioManagerScriptOBJ = audio;
		cc.EngineTorque = 600; cc.MaxEngineRPM = 3000; cc.MinEngineRPM = 1000;
		cc.GearRatio = new float[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
		WheelCollider[] wheels = Wheels(car.transform);
		cc.FrontLeftWheel = wheels[0]; cc.FrontRightWheel = wheels[1]; cc.BackLeftWheel = wheels[2]; cc.BackRightWheel = wheels[3];
		Obj("CAR_Tunnel_CheckCollider", car.transform.position, car.transform).AddComponent<BoxCollider>().isTrigger = true;
		Transform target = Obj("MainCameraTarget", car.transform.position, car.transform).transform;
		m.MainCameraTargetObject = target;
		follow.target = target;
		cc.MainCamera_lurp_Target_obj = target;
		GameObject arrow = Box("TargetArrow", car.transform.position + Vector3.up * 2, new Vector3(0.3f, 0.3f, 1), car.transform, false);
		arrow.AddComponent<TargetPositionOfCar>().targetPosition = box.transform;
		arrow.AddComponent<ZeroRotation>();
		m.carControlScriptOBJ = cc;

		// Lives.
		LifeManager life = car.AddComponent<LifeManager>();
		life.MapInformationSaverObj_ForLevelFailed = m;
		life.carFollowingCamera = mc;

		// Level list screens: 15 level buttons each, a lock in front of each, three stars under each.
		m.lockPerent_1_TO_15 = Obj("Locks_1_15", l1.position);
		m.lockPerent_16_TO_30 = Obj("Locks_16_30", l2.position);
		// The fields for episodes 1 and 2 refer to one list each, shared between both episodes.
		m.locksOfEpisod_1 = new List<GameObject>(); m.locksOfEpisod_2 = m.locksOfEpisod_1;
		m.StarPerentEpisod_1 = new List<GameObject>(); m.StarPerentEpisod_2 = m.StarPerentEpisod_1;
		// The star counters, by contrast, are two separate lists of 30 zeros.
		m.starGainCounterEpisode_1 = new List<int>(new int[30]); m.starGainCounterEpisode_2 = new List<int>(new int[30]);
		for (int i = 0; i < 30; i++)
		{
			Transform a = i < 15 ? l1 : l2;
			// Five columns from x −5 in steps of 2.5 and three rows from y 2.5. Level 18 (i = 17)
			// lands on the second screen at x 0, y 2.5.
			float x = -5 + 2.5f * (i % 5), y = 2.5f - 2.5f * (i % 15 / 5);
			Btn("Button_Level_" + (i + 1), At(a, x, y), null, 1.6f, 1.2f);
			// Each lock lies at 9.5, in front of its button, under the lock parent of its screen.
			m.locksOfEpisod_1.Add(Box("Lock_Level_" + (i + 1), At(a, x, y, 9.5f), new Vector3(1.6f, 1.2f, 0.2f), (i < 15 ? m.lockPerent_1_TO_15 : m.lockPerent_16_TO_30).transform));
			GameObject stars = Obj("Stars_Level_" + (i + 1), At(a, x, y - 0.9f, 9.4f));
			m.StarPerentEpisod_1.Add(stars);
			Renderer[] r = new Renderer[3];
			// Three stars 0.4 apart, 0.9 below the button, without colliders.
			for (int k = 0; k < 3; k++) r[k] = Box("Star_Level_" + (i + 1) + "_" + (k + 1), At(a, x - 0.4f + 0.4f * k, y - 0.9f, 9.4f), Vector3.one * 0.3f, stars.transform, false).renderer;
			// The field is found by name among public members; both themes' fields for a level get
			// the same renderer array.
			typeof(MapInformationSave).GetField("stars_Theme_1_Level_" + (i + 1)).SetValue(m, r);
			typeof(MapInformationSave).GetField("stars_Theme_2_Level_" + (i + 1)).SetValue(m, r);
		}
		// Button_Home exists once per screen. ScreenPoint aims at the one that is on screen.
		Btn("Button_Home", At(l1, -5.5f, -4.2f), null, 1.2f);
		Btn("Button_NextLevelScreen", At(l1, 5.5f, -4.2f), null, 1.2f);
		Btn("Button_Home", At(l2, -5.5f, -4.2f), null, 1.2f);
		Btn("Button_PreviousLevelScreen", At(l2, 3.5f, -4.2f), null, 1.2f);
		// Only the second popup gets an OK button.
		GameObject un1 = Popup("UnLockAllLevelPopup_1_15", At(l1, 0, 0, 8), true);
		GameObject un2 = Popup("UnLockAllLevelPopup_16_30", At(l2, 0, 0, 8), true);
		Btn("Button_OK_UnLockAllLevelPopup_16_30", At(l2, 0, -1.5f, 7.5f), un2.transform);
		m.PopUpMessageForUnlockingAllLevelFromShopScreen = Array(un1, un2);
		m.LoadingScreenToMainScreen = Obj("LoadingScreenToMainScreen", At(l1, 0, 0, 5));
		m.LoadingScreenToMainScreen.SetActive(false);

		// Driving screen: the panels that slide in, pause and camera lock, the touch controls.
		m.LevelIndicatorText = Text("LevelIndicatorText", At(drive, -5, 4.3f));
		m.LifeIndicatorText = life.LifeIndicatorText = Text("LifeIndicatorText", At(drive, -2, 4.3f));
		m.timerText = Text("TimerText", At(drive, 1.5f, 4.3f));
		m.CarControllScreenButtons = new GameObject[] { m.LevelIndicatorText.gameObject, m.LifeIndicatorText.gameObject, m.timerText.gameObject };
		m.CarControllScreenButtons_TargetPosition = new Vector3[3];
		m.CarControllScreenButtons_SourcePosition = new Vector3[3];
		// The level text slides in from 3 above, the life text from 8 left and the timer from 8
		// right.
		Vector3[] off = { new Vector3(0, 3, 0), new Vector3(-8, 0, 0), new Vector3(8, 0, 0) };
		for (int i = 0; i < 3; i++)
		{
			m.CarControllScreenButtons_TargetPosition[i] = m.CarControllScreenButtons[i].transform.localPosition;
			m.CarControllScreenButtons_SourcePosition[i] = m.CarControllScreenButtons_TargetPosition[i] + off[i];
		}
		Btn("Button_pause", At(drive, 5.8f, 4.3f), null, 0.8f);
		m.CameraLoackButton = Btn("Button_Camera_notMove", At(drive, 4.6f, 4.3f), null, 0.8f);
		m.CameraUnLoackButton = Btn("Button_Camera_move", At(drive, 4.6f, 4.3f), null, 0.8f);
		// The controls' screen rects come from their positions and scales (CarControllSystem_WheelColliders
		// sets the pedals' scales itself, under a parent of scale 0.4): steering and gear on the left,
		// pedals on the right, the swipe plane over the upper half.
		cc.sec_Camera = ui.gameObject;
		cc.steering_obj = Box("Steering", At(drive, -4.5f, -2.8f), new Vector3(1.5f, 1.5f, 0.1f), null, false);
		cc.steering_obj.transform.eulerAngles = new Vector3(0, 180, 0);
		Transform pedals = Obj("Pedals", At(drive, 0, 0)).transform;
		// Box divides by this 0.4 scale, so the pedals keep world size 1 under it.
		pedals.localScale = Vector3.one * 0.4f;
		cc.Acclaration_obj = Box("Accelerator", At(drive, 5.5f, -3), Vector3.one, pedals, false);
		cc.Break_obj = Box("Brake", At(drive, 3.8f, -3.4f), Vector3.one, pedals, false);
		cc.GearToggle_obj = Box("GearToggle", At(drive, -2, -3.5f), new Vector3(0.6f, 0.6f, 0.1f), null, false);
		cc.DriveState = Text("Gear_Drive", At(drive, -2, -2.6f), null, "D").gameObject;
		cc.ReverceState = Text("Gear_Reverse", At(drive, -2, -2.6f), null, "R").gameObject;
		cc.CamSwipePlane_obj = Obj("CamSwipePlane", At(drive, 0, 2.5f, 11));
		// An empty object with no collider or renderer; only its position and scale are set.
		cc.CamSwipePlane_obj.transform.localScale = new Vector3(6.67f, 2.5f, 1);

		// Pause and failed screens: seven tips each, the sound and vibration toggles (OFF in front).
		m.TipsListAtPauseScreen = new GameObject[7];
		m.TipsListAtLevelFailedScreen = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			// The seven tips of a screen share one spot.
			m.TipsListAtPauseScreen[i] = Text("Tip_Pause_" + (i + 1), At(pause, 0, 4), null, "Tip " + (i + 1)).gameObject;
			m.TipsListAtLevelFailedScreen[i] = Text("Tip_Failed_" + (i + 1), At(fail, 0, 4), null, "Tip " + (i + 1)).gameObject;
		}
		Btn("Button_Resume", At(pause, 0, 2), null, 3f, 1f);
		Btn("Button_ReplayEpisod_1", At(pause, -3, 0), null, 2f, 1f);
		Btn("Button_GoHomeFrom_Episod_1", At(pause, 3, 0), null, 2f, 1f);
		m.Sound_ON_Button = Btn("Button_Sound_ON", At(pause, -2, -2.5f));
		m.Sound_OFF_Button = Btn("Button_Sound_OFF", At(pause, -2, -2.5f, 9.5f));
		m.Vibration_ON_Button = Btn("Button_Vibration_ON", At(pause, 2, -2.5f));
		m.Vibration_OFF_Button = Btn("Button_Vibration_OFF", At(pause, 2, -2.5f, 9.5f));
		Btn("Button_Replay_fromLevelFailedScreen", At(fail, -3.5f, 0), null, 2f, 1f);
		Btn("Button_LevelSelectionScreen", At(fail, 0, 0), null, 2f, 1f);
		Btn("Button_Home_fromLevelFailedScreen", At(fail, 3.5f, 0), null, 2f, 1f);

		// Level complete screen: scores, the row of buttons the script shifts, the three stars.
		TotalScoreCalculation sc = Obj("ScoreCalculation", done.position).AddComponent<TotalScoreCalculation>();
		m.ScoreCalculationOBJ = sc;
		sc.TextMesh_ParkingScore = Text("ParkingScoreText", At(done, 2, 1.5f));
		sc.TextMesh_TimeBonus = Text("TimeBonusText", At(done, 2, 0.8f));
		sc.TextMesh_HealthBonus = Text("HealthBonusText", At(done, 2, 0.1f));
		sc.TextMesh_TotalScore = Text("TotalScoreText", At(done, 2, -0.6f));
		sc.idleTimeVector = new int[30];
		sc.idleTotalScore = new Vector2[30];
		sc.parking_Score = new float[30];
		// Every level defaults to an idle time of 60, a total score of (8000, 8000) and a parking
		// score of 1000.
		for (int i = 0; i < 30; i++) { sc.idleTimeVector[i] = 60; sc.idleTotalScore[i] = new Vector2(8000, 8000); sc.parking_Score[i] = 1000; }
		Transform holder = Obj("LevelComplitionButtonsHolder", done.position + new Vector3(0, 1, 2.6f)).transform;
		Transform row = Obj("LevelComplitionButtons", holder.position + new Vector3(0.08972168f, -4.345973f, 7.395798f), holder).transform;
		m.perentOfAllButtons_AtLevelComplitionScreen = row;
		// The four buttons are 3 apart, at x −4.5, −1.5, 1.5 and 4.5 from the row.
		m.homeButton_AtLevelComplitionScreen = Btn("Button_Home_fromLevelComplitionScreen", row.position + new Vector3(-4.5f, 0, 0), row, 2f);
		m.levelSelectionButton_AtLevelComplitionScreen = Btn("Button_LevelSelection_fromLevelComplitionScreen", row.position + new Vector3(-1.5f, 0, 0), row, 2f);
		m.replayButton_AtLevelComplitionScreen = Btn("Button_Replay_fromLevelComplitionScreen", row.position + new Vector3(1.5f, 0, 0), row, 2f);
		m.nextLevelButton_AtLevelComplitionScreen = Btn("Button_NextLevel", row.position + new Vector3(4.5f, 0, 0), row, 2f);
		// The rays at z 14 lie behind the rest of the screen.
		Box("Rays", At(done, 0, 2.5f, 14), new Vector3(6, 6, 0.01f), null, false).AddComponent<RotateRays>()._speedToRotate = 20;
		Transform starHolder = Obj("StarHolder", At(done, 0, 2.5f, 9)).transform;
		// With the holder at 0.3, a 0.6 star gets a local scale of 2, keeping world size 0.6.
		starHolder.localScale = Vector3.one * 0.3f;
		m.Star3DSmashObject = new GameObject[3];
		m.StarscriptObj = sc.StarscriptObj = new StarAnimationEffect[3];
		for (int k = 0; k < 3; k++)
		{
			GameObject s = Box("Star_3d_" + (k + 1), starHolder.position, Vector3.one * 0.6f, starHolder, false);
			// The stars are built hidden.
			s.SetActive(false);
			StarAnimationEffect fx = s.AddComponent<StarAnimationEffect>();
			fx.siness_Curve = AnimationCurve.Linear(0, 0, 1, 1);
			fx.siness_Curve.postWrapMode = WrapMode.PingPong;
			fx.StarEffect = Curve();
			fx.audioManagerScriptObj = audio;
			fx.secondaryCamera = ui.gameObject;
			fx.StarParticlePrefab = particle;
			// Local positions under the 0.3 holder: sources at x −10, 0, 10 and y 5; destinations
			// at x −6, 0, 6, with the middle star 1 higher.
			fx.SourcePosition = s.transform.localPosition = new Vector3(-10 + 10 * k, 5, -1.5f);
			fx.DestinationPosition = new Vector3(-6 + 6 * k, k == 1 ? 1 : 0, 0);
			// These temporary values are replaced by the particle points below.
			fx.position_1 = fx.position_2 = fx.position_3 = s.transform;
			m.Star3DSmashObject[k] = s;
			m.StarscriptObj[k] = fx;
		}
		sc.Star = m.Star3DSmashObject;
		for (int k = 0; k < 3; k++)
		{
			// Points sit at −1.8, 0 and 1.8 from the holder; all three stars share the same three
			// points.
			Transform p = Obj("StarParticlePoint_" + (k + 1), starHolder.position + new Vector3(-1.8f + 1.8f * k, 0, 0), starHolder).transform;
			if (k == 0) m.StarscriptObj[0].position_1 = m.StarscriptObj[1].position_1 = m.StarscriptObj[2].position_1 = p;
			if (k == 1) m.StarscriptObj[0].position_2 = m.StarscriptObj[1].position_2 = m.StarscriptObj[2].position_2 = p;
			if (k == 2) m.StarscriptObj[0].position_3 = m.StarscriptObj[1].position_3 = m.StarscriptObj[2].position_3 = p;
		}
		End();
	}

	#endregion

	#region Scenes 3 and 4: demo scenes of the loose scripts

	/// The cannon, a cut scene flying the camera over four waypoints, the grid gizmo and the
	/// Chartboost interstitial.
	public static void Demo()
	{
		Begin("Demo");
		GameObject cam = Obj("DemoCamera", new Vector3(0, 5, -20));
		cam.AddComponent<Camera>();
		SmoothFollowCustom follow = cam.AddComponent<SmoothFollowCustom>();
		GameObject race = Obj("RaceElements", Vector3.zero);
		// The camera follows RaceElements at the origin.
		follow.target = race.transform;
		CutScene cut = Obj("CutScene", Vector3.zero).AddComponent<CutScene>();
		cut.CameraTransform = cam.transform;
		cut.smtFollow = follow;
		cut.ToBeActivated = Array(race);
		cut.speedOfCameraLerp = 20;
		// Four waypoints 20 from the origin at height 5; the first equals the camera's start.
		cut.ListOfWayPoints = new List<Vector3> { new Vector3(0, 5, -20), new Vector3(20, 5, 0), new Vector3(0, 5, 20), new Vector3(-20, 5, 0) };

		Transform prefabs = Obj("Prefabs", Vector3.zero).transform;
		// The projectile template is kept inactive under Prefabs.
		prefabs.gameObject.SetActive(false);
		CannonDemo cannon = Obj("Cannon", new Vector3(0, 1, 0)).AddComponent<CannonDemo>();
		cannon.speedToRotate = 45;
		cannon.constantForce = 10;
		cannon.projectile = Box("Projectile", Vector3.zero, Vector3.one * 0.3f, prefabs).AddComponent<Rigidbody>();

		Grid grid = Obj("Grid", new Vector3(5, 0, 5)).AddComponent<Grid>();
		grid.width = 11; grid.height = 11;
		Obj("ChartBoost", Vector3.zero).AddComponent<ChartBoostIOS>();
		End();
	}

	/// The other cars: CarControllSystem (arrow key or touch controls) and PlayerCar_Script_CS (axes).
	public static void Cars()
	{
		Begin("Cars");
		Camera ui = UICam("SecondaryCamera", new Vector3(0, 1000, 0));
		// SimpleCar keeps its box collider but gets no Rigidbody or wheels.
		CarControllSystem c = Box("SimpleCar", new Vector3(0, 0.5f, 0), new Vector3(2, 1.5f, 4)).AddComponent<CarControllSystem>();
		c.sec_Camera = ui.gameObject;
		// The controls are placed 10 in front of the UI camera, as At places them in other scenes.
		c.steering_obj = Box("Steering", ui.transform.position + new Vector3(-4.5f, -2.8f, 10), new Vector3(1.5f, 1.5f, 0.1f), null, false);
		c.Acclaration_obj = Box("Accelerator", ui.transform.position + new Vector3(5.5f, -3, 10), new Vector3(0.6f, 1.2f, 0.1f), null, false);
		c.Break_obj = Box("Brake", ui.transform.position + new Vector3(3.8f, -3.4f, 10), new Vector3(0.6f, 0.6f, 0.1f), null, false);

		// PlayerCar_CS stands 10 to the side, with a Rigidbody and four wheels.
		GameObject car = Box("PlayerCar_CS", new Vector3(10, 0.5f, 0), new Vector3(2, 1.5f, 4));
		car.AddComponent<Rigidbody>();
		PlayerCar_Script_CS p = car.AddComponent<PlayerCar_Script_CS>();
		p.GearRatio = new float[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
		WheelCollider[] w = Wheels(car.transform);
		p.FrontLeftWheel = w[0]; p.FrontRightWheel = w[1]; p.BackLeftWheel = w[2]; p.BackRightWheel = w[3];
		End();
	}

	#endregion
}
