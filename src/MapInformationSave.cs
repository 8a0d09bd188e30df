/*
 * Runs the level-selection and driving screens of a scene that holds one episode of thirty parking
 * levels. The episode is scene index 1 or 2, and a single camera is moved between fixed positions
 * to show each screen. Update turns Escape presses and mouse press-release pairs on named
 * colliders into screen changes, level loads, replays and setting toggles, all keyed on
 * current_ScreenNumber. loadParticularSubLevel rebuilds the map from the chosen level's text file,
 * places the car and goal box, and restarts the one-second timer; ReplaySubLevel resets the same
 * run state on the map already built. levelComplitionProcess scores the run and writes progress
 * keys through PRIDALIN.PlayerPrefsX, and the lock managers later read those keys back to unlock
 * levels and colour stars.
 */
using UnityEngine;
using System.Collections.Generic;
using PRIDALIN;

public class MapInformationSave : MonoBehaviour
{
    /// <summary>
    /// Static, so it outlives a scene reload. It gates all click handling.
    /// </summary>
    public static bool isAllGUIActive=true;
    /// <summary>
    /// Zero-based index of the current level (0..29).
    /// </summary>
    public static int levelNumberCounter = 1;

    /// <summary>
    /// Receives the AsyncOperation from both places that load scene 0: Escape on the 1-15 list and
    /// goToHomeScreenFromEpisodeLevels.
    /// </summary>
    AsyncOperation asyncLoad_SubScreen=null;
  
    /// <summary>
    /// Overlay switched on just before scene 0 starts loading and switched off by every load and
    /// replay, so it never stays over the driving screen.
    /// </summary>
    public GameObject LoadingScreenToMainScreen;
    /// <summary>
    /// Only entries 0 to 2 are used. Every load and replay hides all three and moves them back to
    /// fixed local positions, which differ between scene 1 and scene 2.
    /// </summary>
    public GameObject[] Star3DSmashObject;
    public StarAnimationEffect[] StarscriptObj;
   
    /// <summary>
    /// Collects the map root's children so they are destroyed after the foreach over that transform
    /// has finished, not while it is being enumerated.
    /// </summary>
    List<GameObject> childsOfLevel = new List<GameObject>();

    /// <summary>
    /// Start hides entries 0 and 1, so the array needs at least two elements.
    /// </summary>
    public GameObject[] PopUpMessageForUnlockingAllLevelFromShopScreen;
    
    /// <summary>
    /// Parent of the completion-screen buttons. levelComplitionProcess gives it one local position
    /// when the Next button is shown and another when Next is hidden for index 29, with separate
    /// values for each episode scene.
    /// </summary>
    public Transform perentOfAllButtons_AtLevelComplitionScreen;
    public GameObject homeButton_AtLevelComplitionScreen;
    public GameObject levelSelectionButton_AtLevelComplitionScreen;
    public GameObject replayButton_AtLevelComplitionScreen;
    public GameObject nextLevelButton_AtLevelComplitionScreen;
    
    /// <summary>
    /// Active while a level is running: load and replay switch it on, and both completion and
    /// failure switch it off.
    /// </summary>
    public GameObject LevelCompitionCube;
    /// <summary>
    /// Grey tint at 70% of each colour channel with full alpha, written to a GUIButtons collider's
    /// material when it is pressed.
    /// </summary>
    Color buttonPressEffectColor = new Color(0.7f, 0.7f, 0.7f, 1f);
    
    /// <summary>
    /// Drawn once in Start, so the pause and failed screens keep the same tip for as long as this
    /// scene stays loaded.
    /// </summary>
    int randomNumberForTipsAtPauseAndlevelfailedScreen;
    /// <summary>
    /// Both arrays are indexed 0 to 6 in parallel. Entry k of one array is always shown or hidden
    /// together with entry k of the other.
    /// </summary>
    public GameObject[] TipsListAtPauseScreen, TipsListAtLevelFailedScreen;
    
    public AudioManager audioManagerScriptObj;
    
    /// <summary>
    /// Start sets their visibility from EpisodManagerAtMainScreen's static flags. The pause-screen
    /// taps on Button_Vibration_* and Button_Sound_* then change a flag and these objects together.
    /// </summary>
    public GameObject Vibration_OFF_Button, Vibration_ON_Button, Sound_OFF_Button, Sound_ON_Button;
     
    /// <summary>
    /// Only indices 0 to 2 are used. After every load and replay, each button is put at its source
    /// position and then animated to its target position.
    /// </summary>
    public GameObject[] CarControllScreenButtons;
    /// <summary>
    /// Parallel to CarControllScreenButtons: entry i is where button i is placed before animating,
    /// and entry i of the target array is where it ends up.
    /// </summary>
    public Vector3[] CarControllScreenButtons_SourcePosition;
    public Vector3[]  CarControllScreenButtons_TargetPosition;
    /// <summary>
    /// CorrectThePRIDALINCurve runs on it once in Start. Each later button animation builds a new
    /// PRIDALINAnimationCurve from its Curve_X.
    /// </summary>
    public PRIDALINAnimationCurve CarControll;
    
    public TextMesh timerText;
    /// <summary>
    /// Scratch out-values for PlayerPrefsX.GetInt. Two are needed because the lock managers use
    /// prefs_IntData as a loop bound while reading each star count into prefs_IntData_1. Reading
    /// stars into prefs_IntData would change the loop limit in the middle of the loop.
    /// </summary>
    int prefs_IntData,prefs_IntData_1;
    /// <summary>
    /// Run timer state, zeroed on each load and replay. second_Counter holds the total elapsed
    /// seconds and is passed to the score calculation without wrapping at 60.
    /// </summary>
    int second_Counter,minut_Counter,hour_Counter;

    /// <summary>
    /// Receives the level index, total seconds and remaining life when a level completes.
    /// </summary>
    public TotalScoreCalculation ScoreCalculationOBJ;
    /// <summary>
    /// Two of its methods are reached by name through Invoke: the car reset on load and replay, and
    /// the control-rect setup 0.1 s after a load.
    /// </summary>
    public CarControllSystem_WheelColliders carControlScriptOBJ;
    /// <summary>
    /// Its distance and height go back to 6 and 2 on every load and replay, whatever they were at
    /// the end of the last run.
    /// </summary>
    public SmoothFollowCustom MainCameraSmoothFollowScriptOBJ;
    /// <summary>
    /// Disabled in Start. Every load and replay enables it and clears
    /// LevelComplitionScript.is_Entered_once at the same time.
    /// </summary>
    public LevelComplitionScript LevelComplitionScriptOBJ;
    
    /// <summary>
    /// Fixed positions, one per screen. A screen switch copies one of these positions onto cam;
    /// only the position is copied, never the rotation.
    /// </summary>
    public Transform SecendaryCameraAt1_15LevelScreen, SecendaryCameraAt16_30LevelScreen, SecendaryCameraAtCarControllingScreen, SecendaryCameraAtPauseScreen, SecendaryCameraAtLevelComplitionScreen, SecendaryCameraAtLevelFailedScreen;

    /// <summary>
    /// ParkingBoxGeneral is the single goal box, moved to each level's pose. CarToBePark is placed
    /// at the level's start pose by both load and replay.
    /// </summary>
    public Transform ParkingBoxGeneral, CarToBePark;
    /// <summary>
    /// Load and replay copy the car's world rotation onto it, and locking the camera zeroes its
    /// local rotation.
    /// </summary>
    public Transform MainCameraTargetObject;

    /// <summary>
    /// Names are compared, not objects, so any two colliders that share a name count as the same
    /// button.
    /// </summary>
    string MouseClickObjectName, MouseClickDownObject;
   
    /// <summary>
    /// -1 never matches a screen number, so the first Update always runs the ad logic.
    /// </summary>
    [HideInInspector]
    public int lastScreenIndex = -1;
    /// <summary>
    /// Written by Start, Escape handling, taps, loads, replays, and the completion and failure
    /// routines. Update compares it with lastScreenIndex to detect a screen change.
    /// </summary>
    int current_ScreenNumber;
    
    /// <summary>
    /// Must carry a Camera component, because each press and each release fetches it to cast the
    /// tap ray. Moving this object is what changes the visible screen.
    /// </summary>
    public GameObject cam;
    /// <summary>
    /// Exactly one of these two is active at a time, matching
    /// CarControllSystem_WheelColliders.isCameraLock.
    /// </summary>
    public GameObject CameraLoackButton;
    public GameObject CameraUnLoackButton;
    
    /// <summary>
    /// Switched on by every load and replay; nothing in this class switches it off.
    /// </summary>
    public GameObject TransperentMakerColiderCube;
    
    /// <summary>
    /// Both are written as black rich-text strings. The level text shows index + 1 and the life
    /// text shows LifeManager.Car_Life.
    /// </summary>
    public TextMesh LevelIndicatorText;
    public TextMesh LifeIndicatorText;
   
    /// <summary>
    /// Root of the built map. On each load its children are destroyed, the new pieces are parented
    /// under it, and the whole tree is passed to StaticBatchingUtility.Combine.
    /// </summary>
    public GameObject ParentOfAllObjectTomakeAllMapStatic;
    public bool Execute;
    public string InformationString;
    public GameObject Level1_GameObject;
    /// <summary>
    /// Level files refer to prefabs by GameObject name. Every name in this array must be unique and
    /// must match the first field of the file lines.
    /// </summary>
    public GameObject[] AllPrefebsList;
    /// <summary>
    /// One text asset per level index. Loads index it with the zero-based level, so thirty entries
    /// are needed for every level button to work.
    /// </summary>
    public TextAsset[] Level_text_file;
    public int levelTobeLoaded;
   


    /// <summary>
    /// Destroyed, followed by Resources.UnloadUnusedAssets, only while a live texture is assigned.
    /// </summary>
    public Texture2D tempLightMapTexture = null;

    public Transform[] ParkingBoxesPerLevel;
    /// <summary>
    /// Refilled from AllPrefebsList on every load, mapping each prefab name to its array index for
    /// the file parser.
    /// </summary>
    public Dictionary<string, int> PrefedNameInformation = new Dictionary<string, int>();
    /// <summary>
    /// Entry i is the goal-box pose for level i and also the car's start pose on level i + 1. Both
    /// pose arrays need thirty entries.
    /// </summary>
    public Vector3[] ParkingBoxPositionVector;
    public Vector3[] ParkingBoxRotationVector;
   
    /// <summary>
    /// Group objects that checkForAllLevelUnlockedOrNot hides when the unlock-all purchase for the
    /// current episode is set.
    /// </summary>
    public GameObject lockPerent_1_TO_15, lockPerent_16_TO_30;
    /// <summary>
    /// Thirty lock overlays per episode, indexed by level index. A lock stays active while its
    /// level is not unlocked by saved progress.
    /// </summary>
    public List<GameObject> locksOfEpisod_1 = new List<GameObject>();
    public List<GameObject> locksOfEpisod_2 = new List<GameObject>();

    /// <summary>
    /// Thirty star groups per episode, shown only for unlocked levels.
    /// </summary>
    public List<GameObject> StarPerentEpisod_1 = new List<GameObject>();
    public List<GameObject> StarPerentEpisod_2 = new List<GameObject>();
    
    /// <summary>
    /// Each list must already hold thirty items, because the lock managers assign by index and
    /// never call Add. A shorter list throws on the reset loop.
    /// </summary>
    public List<int> starGainCounterEpisode_1 = new List<int>();
    public List<int> starGainCounterEpisode_2 = new List<int>();
   

    /// <summary>
    /// Three renderers per level. Renderer x is highlighted when the saved star count for that
    /// level is greater than x.
    /// </summary>
    public Renderer[] stars_Theme_1_Level_1,stars_Theme_1_Level_2,stars_Theme_1_Level_3,stars_Theme_1_Level_4,stars_Theme_1_Level_5,
                      stars_Theme_1_Level_6,stars_Theme_1_Level_7,stars_Theme_1_Level_8,stars_Theme_1_Level_9,stars_Theme_1_Level_10,
                      stars_Theme_1_Level_11,stars_Theme_1_Level_12,stars_Theme_1_Level_13,stars_Theme_1_Level_14,stars_Theme_1_Level_15,
                      stars_Theme_1_Level_16,stars_Theme_1_Level_17,stars_Theme_1_Level_18,stars_Theme_1_Level_19,stars_Theme_1_Level_20,
                      stars_Theme_1_Level_21,stars_Theme_1_Level_22,stars_Theme_1_Level_23,stars_Theme_1_Level_24,stars_Theme_1_Level_25,
                      stars_Theme_1_Level_26,stars_Theme_1_Level_27,stars_Theme_1_Level_28,stars_Theme_1_Level_29,stars_Theme_1_Level_30;
    
    
    public Renderer[] stars_Theme_2_Level_1,stars_Theme_2_Level_2,stars_Theme_2_Level_3,stars_Theme_2_Level_4,stars_Theme_2_Level_5,
                      stars_Theme_2_Level_6,stars_Theme_2_Level_7,stars_Theme_2_Level_8,stars_Theme_2_Level_9,stars_Theme_2_Level_10,
                      stars_Theme_2_Level_11,stars_Theme_2_Level_12,stars_Theme_2_Level_13,stars_Theme_2_Level_14,stars_Theme_2_Level_15,
                      stars_Theme_2_Level_16,stars_Theme_2_Level_17,stars_Theme_2_Level_18,stars_Theme_2_Level_19,stars_Theme_2_Level_20,
                      stars_Theme_2_Level_21,stars_Theme_2_Level_22,stars_Theme_2_Level_23,stars_Theme_2_Level_24,stars_Theme_2_Level_25,
                      stars_Theme_2_Level_26,stars_Theme_2_Level_27,stars_Theme_2_Level_28,stars_Theme_2_Level_29,stars_Theme_2_Level_30;
    
    /// <summary>
    /// The two materials that the lock managers swap onto the star renderers.
    /// </summary>
    public Material StarHighlighted,StarUnHighlighted;

	/// <summary>
	/// The vibration buttons are shown only where vibration is supported. The sound and camera-lock
	/// buttons follow the stored static flags.
	/// </summary>
	void Start(){
        // Both popups start hidden whenever the scene loads.
        PopUpMessageForUnlockingAllLevelFromShopScreen[0].SetActive(false);
        PopUpMessageForUnlockingAllLevelFromShopScreen[1].SetActive(false);

        // Runs before the lock managers, so a purchased unlock-all hides the lock groups before
        // the per-level locks are rebuilt.
        checkForAllLevelUnlockedOrNot();

        if(EpisodManagerAtMainScreen.is_VibrationSupported)
        {
            if(EpisodManagerAtMainScreen.is_VibrationOn)
            {
                Vibration_OFF_Button.SetActive(false);
                Vibration_ON_Button.SetActive(true);
            }
            else
            {
                Vibration_OFF_Button.SetActive(true);
                Vibration_ON_Button.SetActive(true);
            }
        }
        else
        {
            Vibration_OFF_Button.SetActive(false);
            Vibration_ON_Button.SetActive(false);
        } 
 
        if(EpisodManagerAtMainScreen.is_SoundOn)
        {
            Sound_OFF_Button.SetActive(false);
            Sound_ON_Button.SetActive(true);
        }
        else
        {
            Sound_OFF_Button.SetActive(true);
            Sound_ON_Button.SetActive(true);
        }
        
        // Corrected once here, before any call to LevelIndicatorButton copies Curve_X into new
        // curves.
        CarControll.CorrectThePRIDALINCurve();
	   // Picks the tip that both the pause and failed screens show for the whole scene.
	   settigUpRandomTipsAtLevelFailedAndLevelPausedScreen();
       
       // The same reset text that load and replay write, shown before any tick.
       timerText.text="00:00:00";
       
       // Kept off on the level list, so no completion can register until a level is loaded.
       LevelComplitionScriptOBJ.enabled=false;
       
		// Only the button for the current lock state is shown. While driving, tapping it flips the
		// state and swaps the two.
		if(CarControllSystem_WheelColliders.isCameraLock)
		 {
			CameraLoackButton.SetActive(true);
			CameraUnLoackButton.SetActive(false);
		 }
		 else
		 {
			CameraLoackButton.SetActive(false);
			CameraUnLoackButton.SetActive(true);
		 }
		
        // The scene opens on the 1-15 list. Because lastScreenIndex starts at -1, the first Update
        // treats this as a screen change and requests the full-screen ad.
        current_ScreenNumber =0;                            
        cam.transform.position = SecendaryCameraAt1_15LevelScreen.position;

		// Scene index 1 is episode 1 and scene index 2 is episode 2. This picks which saved
		// progress fills the level grid.
		if(Application.loadedLevel == 1)
        {
             lockManagerMathod_Episod_1();
        }
        else if(Application.loadedLevel == 2)
        {
             lockManagerMathod_Episod_2();    
        }
       

    }
    
    
    /// <summary>
    /// The bool test on a Unity Object is false for null and for destroyed objects, so nothing
    /// happens unless a live texture is assigned.
    /// </summary>
    void UnloadUnusedLightMapsAtNewLevelLoadingTime()
    {
        if(tempLightMapTexture)
        {
            Destroy(tempLightMapTexture);
            Resources.UnloadUnusedAssets();
        }
    }
    
    /// <summary>
    /// Update calls this only on the frame when the level list (screen 0) becomes current, so each
    /// return to the list from any screen triggers it once.
    /// </summary>
    void ShowFullScreenAd()
    {
	    PRIDALINAdManager.LoadGoogleInterstisialDelay();
        PRIDALINAdManager.ShowGoogleLoadGoogleInterstisial();
    }

    /// <summary>
    /// Reached from Escape while driving and from Button_pause. Both paths end on screen 2 with
    /// time frozen.
    /// </summary>
    void ShowPauseScreen()
    {
	    iadHide();
		cam.transform.position = SecendaryCameraAtPauseScreen.position;
        audioManagerScriptObj.playButtonPressSound();
		current_ScreenNumber = 2;               
		// Invoke and InvokeRepeating run on scaled time, so a timeScale of 0 also freezes the run
		// timer until resume sets it back to 1.
		Time.timeScale=0.0f;
    }


	/// <summary>
	/// Screen numbers used throughout: 0 = levels 1-15, 1 = driving, 2 = pause, 3 = level complete,
	/// 4 = levels 16-30, 5 = level failed. Each screen is a fixed camera position.
	/// </summary>
	void Update()
	{
		// Escape is read through InputX, while taps use Input directly. The Escape switch runs
		// every frame regardless of isAllGUIActive.
		if (InputX.GetKeyDown(KeyCode.Escape))
		{
			// Escape acts as "back". The complete (3) and failed (5) screens have no case, so
			// Escape does nothing there.
			switch(current_ScreenNumber)
			{
			// From the 1-15 list, Escape leaves for scene 0 in the same way as the Home button.
			case 0:
				LoadingScreenToMainScreen.SetActive(true);
				// Scene 0 loads asynchronously while the loading overlay stays visible.
				asyncLoad_SubScreen=Application.LoadLevelAsync(0);
		 		break;
			case 1:		
				ShowPauseScreen();		
		 		break;
			// From pause, Escape does the same as Button_Resume: it returns to the driving camera
			// and screen 1 and sets timeScale back to 1.
			case 2:
				cam.transform.position=SecendaryCameraAtCarControllingScreen.position;
				current_ScreenNumber =1;
				iadShow();
                Time.timeScale=1f;
		 		break;
			// From the 16-30 list, Escape goes back to the 1-15 list and stays in this scene.
			case 4:
				current_ScreenNumber =0;
				cam.transform.position = SecendaryCameraAt1_15LevelScreen.position;
		 		break;
			}
		}

		
		// Ads react only when the screen changes. Entering the level list (0) requests a
		// full-screen ad, and the banner shows only while driving (1). lastScreenIndex starts at
		// -1, so the first frame always fires.
		if(lastScreenIndex != current_ScreenNumber)
		{
			// Stored before acting, so the ad calls below run once per change and not every frame.
			lastScreenIndex = current_ScreenNumber;
			if(current_ScreenNumber == 0)
			{
            	ShowFullScreenAd();
			}

			if(current_ScreenNumber == 1)
			{
                // ShowAds(true) runs on entering screen 1, and ShowAds(false) runs on entering any
                // other screen.
                PRIDALINAdManager.ShowAds(true);
			}	
			else
            {
                PRIDALINAdManager.ShowAds(false);
            }
		}

        // The collider name under the press is remembered. A release counts as a click only when
        // it lands on a collider with the same name, so dragging off a button cancels it.
        if (Input.GetMouseButtonDown(0))
        {
            // The press side only records the name and applies the tint; no action runs until the
            // release.
            RaycastHit hit;
            Ray ray = cam.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            // Cleared first so a press on empty space cannot pair with a later release.
            MouseClickDownObject = null;
            if (Physics.Raycast(ray, out hit))
            {
                MouseClickDownObject = hit.collider.name;
                // Press tint applies only to "GUIButtons"-tagged colliders and only while input is
                // enabled.
                if (isAllGUIActive && hit.transform.tag == "GUIButtons")
                {
                    // Renderer.material returns this renderer's own material instance, so only the
                    // pressed button changes colour.
                    hit.collider.GetComponent<Renderer>().material.color = buttonPressEffectColor;
                }
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
          
            // The release casts a fresh ray. If it misses every collider, nothing below runs, not
            // even the button sound.
            RaycastHit hit;
            Ray ray = cam.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            
            if (Physics.Raycast(ray, out hit))
            {
                // Every branch below also checks MouseClickDownObject. For example, pressing
                // Button_Level_3, sliding to Button_Level_4 and releasing there matches neither
                // branch.
                MouseClickObjectName = hit.collider.name;
                // While isAllGUIActive is false (the 3.5 s after level completion), releases are
                // ignored, but the button sound below still plays on any hit.
                if (isAllGUIActive)
                {
                    // Only the branch for the current screen is checked, so hitting a button that
                    // belongs to another screen does nothing.
                    switch (current_ScreenNumber)
                    {
                        case 0:
                            // Taps on lock overlays stop all handling, so covered level buttons
                            // cannot start a locked level.
                            if (MouseClickObjectName.Contains("Lock") && MouseClickDownObject != null && MouseClickDownObject.Contains("Lock"))
                            {
                                // Returning here also skips the button sound at the end of the
                                // release block, so taps on locks are silent.
                                return;
                            }
                            // Switches to the 16-30 page without loading anything; the lock guard
                            // above has already run.
                            if (MouseClickObjectName == "Button_NextLevelScreen" && MouseClickDownObject == "Button_NextLevelScreen")
                            {
                                current_ScreenNumber = 4;
                                cam.transform.position = SecendaryCameraAt16_30LevelScreen.position;
                            }
                            else if (MouseClickObjectName == "Button_Home" && MouseClickDownObject == "Button_Home")
                            {

                                goToHomeScreenFromEpisodeLevels();

                            }
                            else if (MouseClickObjectName == "Button_Level_1" && MouseClickDownObject == "Button_Level_1")
                            {
                                // Each Button_Level_N maps to index N - 1, so Button_Level_1 loads
                                // index 0.
                                loadParticularSubLevel(0);
                            }
                            else if (MouseClickObjectName == "Button_Level_2" && MouseClickDownObject == "Button_Level_2")
                            {
                                loadParticularSubLevel(1);
                            }
                            else if (MouseClickObjectName == "Button_Level_3" && MouseClickDownObject == "Button_Level_3")
                            {
                                loadParticularSubLevel(2);
                            }
                            else if (MouseClickObjectName == "Button_Level_4" && MouseClickDownObject == "Button_Level_4")
                            {
                                loadParticularSubLevel(3);
                            }
                            else if (MouseClickObjectName == "Button_Level_5" && MouseClickDownObject == "Button_Level_5")
                            {
                                loadParticularSubLevel(4);
                            }
                            else if (MouseClickObjectName == "Button_Level_6" && MouseClickDownObject == "Button_Level_6")
                            {
                                loadParticularSubLevel(5);
                            }
                            else if (MouseClickObjectName == "Button_Level_7" && MouseClickDownObject == "Button_Level_7")
                            {
                                loadParticularSubLevel(6);
                            }
                            else if (MouseClickObjectName == "Button_Level_8" && MouseClickDownObject == "Button_Level_8")
                            {
                                loadParticularSubLevel(7);
                            }
                            else if (MouseClickObjectName == "Button_Level_9" && MouseClickDownObject == "Button_Level_9")
                            {
                                loadParticularSubLevel(8);
                            }
                            else if (MouseClickObjectName == "Button_Level_10" && MouseClickDownObject == "Button_Level_10")
                            {
                                loadParticularSubLevel(9);
                            }
                            else if (MouseClickObjectName == "Button_Level_11" && MouseClickDownObject == "Button_Level_11")
                            {
                                loadParticularSubLevel(10);
                            }
                            else if (MouseClickObjectName == "Button_Level_12" && MouseClickDownObject == "Button_Level_12")
                            {
                                loadParticularSubLevel(11);
                            }
                            else if (MouseClickObjectName == "Button_Level_13" && MouseClickDownObject == "Button_Level_13")
                            {
                                loadParticularSubLevel(12);
                            }
                            else if (MouseClickObjectName == "Button_Level_14" && MouseClickDownObject == "Button_Level_14")
                            {
                                loadParticularSubLevel(13);
                            }
                            else if (MouseClickObjectName == "Button_Level_15" && MouseClickDownObject == "Button_Level_15")
                            {
                                loadParticularSubLevel(14);
                            }

                            break;
                        case 1:
                            // Takes the same path as Escape while driving.
                            if (MouseClickObjectName == "Button_pause" && MouseClickDownObject == "Button_pause")
                            {
                                ShowPauseScreen();
                            }
                            else if (MouseClickObjectName == "Button_Camera_notMove" && MouseClickDownObject == "Button_Camera_notMove")
                            {
                                // Button_Camera_notMove clears the lock flag and shows
                                // CameraUnLoackButton. The flag is a static on
                                // CarControllSystem_WheelColliders, so it keeps its value across
                                // scene loads.
                                CarControllSystem_WheelColliders.isCameraLock = false;
                                CameraLoackButton.SetActive(false);
                                CameraUnLoackButton.SetActive(true);
                            }

                            else if (MouseClickObjectName == "Button_Camera_move" && MouseClickDownObject == "Button_Camera_move")
                            {
                                CarControllSystem_WheelColliders.isCameraLock = true;
                                CameraLoackButton.SetActive(true);
                                CameraUnLoackButton.SetActive(false);
                                // Locking also zeroes the follow target's local rotation, so any
                                // turn it had is dropped at once.
                                MainCameraTargetObject.localEulerAngles = new Vector3(0f, 0f, 0f);
                            }

                            break;
                        case 2:
                            // Resume restores the driving camera and sets screen 1. Update's
                            // change check then turns the banner on in the next frame.
                            if (MouseClickObjectName == "Button_Resume" && MouseClickDownObject == "Button_Resume")
                            {
                                cam.transform.position = SecendaryCameraAtCarControllingScreen.position;

                                current_ScreenNumber = 1;

                                iadShow();

                                Time.timeScale = 1f;
                            }

                            else if (MouseClickObjectName == "Button_GoHomeFrom_Episod_1" && MouseClickDownObject == "Button_GoHomeFrom_Episod_1")
                            {
                                // timeScale is restored before leaving pause, because the grid
                                // rebuild and every later screen expect time to run normally.
                                Time.timeScale = 1f;

                                // Recomputes locks and stars before showing the list, so progress
                                // saved since the last visit appears.
                                checkForAllLevelUnlockedOrNot();  

                                // The lock manager for this scene reloads saved progress into the
                                // level grid.
                                if (Application.loadedLevel == 1)
                                {
                                    lockManagerMathod_Episod_1();
                                }
                                else if (Application.loadedLevel == 2)
                                {
                                    lockManagerMathod_Episod_2();
                                }
                                // The list always reopens on the 1-15 page, even when the level
                                // was started from the 16-30 page.
                                current_ScreenNumber = 0;
                                cam.transform.position = SecendaryCameraAt1_15LevelScreen.position;
                            }

                            else if (MouseClickObjectName == "Button_Vibration_OFF" && MouseClickDownObject == "Button_Vibration_OFF")
                            {
                                // The visible button carries the name of the current state, and
                                // tapping it switches to the other. Tapping Button_Vibration_OFF
                                // turns vibration on.
                                EpisodManagerAtMainScreen.is_VibrationOn = true;
                                Vibration_OFF_Button.SetActive(false);
                                Vibration_ON_Button.SetActive(true);
                            }
                            else if (MouseClickObjectName == "Button_Vibration_ON" && MouseClickDownObject == "Button_Vibration_ON")
                            {
                                EpisodManagerAtMainScreen.is_VibrationOn = false;
                                Vibration_OFF_Button.SetActive(true);
                                Vibration_ON_Button.SetActive(true);
                            }
                            else if (MouseClickObjectName == "Button_Sound_OFF" && MouseClickDownObject == "Button_Sound_OFF")
                            {
                                // AudioListener.volume is global, so setting it to 1 or 0 here
                                // restores or mutes every sound in the scene, not just this
                                // screen's.
                                EpisodManagerAtMainScreen.is_SoundOn = true;
                                Sound_OFF_Button.SetActive(false);
                                Sound_ON_Button.SetActive(true);
                                AudioListener.volume = 1;
                            }
                            else if (MouseClickObjectName == "Button_Sound_ON" && MouseClickDownObject == "Button_Sound_ON")
                            {
                                EpisodManagerAtMainScreen.is_SoundOn = false;
                                Sound_OFF_Button.SetActive(true);
                                Sound_ON_Button.SetActive(true);
                                AudioListener.volume = 0;
                            }
                            else if (MouseClickObjectName == "Button_ReplayEpisod_1" && MouseClickDownObject == "Button_ReplayEpisod_1")
                            {
                                // Replays the level whose map is already built, using the stored
                                // index.
                                ReplaySubLevel(levelNumberCounter);
                            }
                            break;
                        case 3:
                            if (MouseClickObjectName == "Button_LevelSelection_fromLevelComplitionScreen" && MouseClickDownObject == "Button_LevelSelection_fromLevelComplitionScreen")
                            {
                                Time.timeScale = 1f;

                                // Recomputed here because levelComplitionProcess has just written
                                // new progress keys. Star counts come from the Theme_N_Star_level_
                                // keys, which this class only reads.
                                checkForAllLevelUnlockedOrNot();  

                                if (Application.loadedLevel == 1)
                                {
                                    lockManagerMathod_Episod_1();
                                }
                                else if (Application.loadedLevel == 2)
                                {
                                    lockManagerMathod_Episod_2();
                                }
                                current_ScreenNumber = 0;
                                cam.transform.position = SecendaryCameraAt1_15LevelScreen.position;
                            }
                            else if (MouseClickObjectName == "Button_Home_fromLevelComplitionScreen" && MouseClickDownObject == "Button_Home_fromLevelComplitionScreen")
                            {
                                goToHomeScreenFromEpisodeLevels();
                            }

                            else if (MouseClickObjectName == "Button_Replay_fromLevelComplitionScreen" && MouseClickDownObject == "Button_Replay_fromLevelComplitionScreen")
                            {
                                // The same replay call as from pause; the completion screen leaves
                                // levelNumberCounter unchanged.
                                ReplaySubLevel(levelNumberCounter);
                            }

                            else if (MouseClickObjectName == "Button_NextLevel" && MouseClickDownObject == "Button_NextLevel")
                            {
                                // levelNumberCounter is zero-based, so 29 is the last level and
                                // has no next one.
                                if (levelNumberCounter < 29)
                                {
                                    // Next loads index + 1 with a full map rebuild. Example: after
                                    // index 4 it loads index 5, which is shown as level 6.
                                    loadParticularSubLevel(levelNumberCounter + 1);
                                }
								else if(levelNumberCounter == 29 )
								{
									
								}
							}

                            break;
                        case 4:
                            // Same lock guard as the 1-15 screen.
                            if (MouseClickObjectName.Contains("Lock") && MouseClickDownObject != null && MouseClickDownObject.Contains("Lock"))
                            {
                                // As on the 1-15 page, the early return also skips the button
                                // sound.
                                return;
                            }

                            if (MouseClickObjectName == "Button_PreviousLevelScreen" && MouseClickDownObject == "Button_PreviousLevelScreen")
                            {
                                current_ScreenNumber = 0;
                                cam.transform.position = SecendaryCameraAt1_15LevelScreen.position;
                            }
                            else if (MouseClickObjectName == "Button_OK_UnLockAllLevelPopup_16_30" && MouseClickDownObject == "Button_OK_UnLockAllLevelPopup_16_30")
                            {
                                // A tap on the OK popup button returns early, with no sound and no
                                // screen change.
                                return;
                            }
                            // This starts a new if chain, so it is checked even after the Previous
                            // branch ran. A single release carries only one name, so at most one
                            // of these branches acts.
                            if (MouseClickObjectName == "Button_Home" && MouseClickDownObject == "Button_Home")
                            {

                                goToHomeScreenFromEpisodeLevels();

                            }
                            else if (MouseClickObjectName == "Button_Level_16" && MouseClickDownObject == "Button_Level_16")
                            {
                                // Button_Level_16 through Button_Level_30 map to indices 15
                                // through 29.
                                loadParticularSubLevel(15);
                            }
                            else if (MouseClickObjectName == "Button_Level_17" && MouseClickDownObject == "Button_Level_17")
                            {
                                loadParticularSubLevel(16);
                            }
                            else if (MouseClickObjectName == "Button_Level_18" && MouseClickDownObject == "Button_Level_18")
                            {
                                loadParticularSubLevel(17);
                            }
                            else if (MouseClickObjectName == "Button_Level_19" && MouseClickDownObject == "Button_Level_19")
                            {
                                loadParticularSubLevel(18);
                            }
                            else if (MouseClickObjectName == "Button_Level_20" && MouseClickDownObject == "Button_Level_20")
                            {
                                loadParticularSubLevel(19);
                            }
                            else if (MouseClickObjectName == "Button_Level_21" && MouseClickDownObject == "Button_Level_21")
                            {
                                loadParticularSubLevel(20);
                            }
                            else if (MouseClickObjectName == "Button_Level_22" && MouseClickDownObject == "Button_Level_22")
                            {
                                loadParticularSubLevel(21);
                            }
                            else if (MouseClickObjectName == "Button_Level_23" && MouseClickDownObject == "Button_Level_23")
                            {
                                loadParticularSubLevel(22);
                            }
                            else if (MouseClickObjectName == "Button_Level_24" && MouseClickDownObject == "Button_Level_24")
                            {
                                loadParticularSubLevel(23);
                            }
                            else if (MouseClickObjectName == "Button_Level_25" && MouseClickDownObject == "Button_Level_25")
                            {
                                loadParticularSubLevel(24);
                            }
                            else if (MouseClickObjectName == "Button_Level_26" && MouseClickDownObject == "Button_Level_26")
                            {
                                loadParticularSubLevel(25);
                            }
                            else if (MouseClickObjectName == "Button_Level_27" && MouseClickDownObject == "Button_Level_27")
                            {
                                loadParticularSubLevel(26);
                            }
                            else if (MouseClickObjectName == "Button_Level_28" && MouseClickDownObject == "Button_Level_28")
                            {
                                loadParticularSubLevel(27);
                            }
                            else if (MouseClickObjectName == "Button_Level_29" && MouseClickDownObject == "Button_Level_29")
                            {
                                loadParticularSubLevel(28);
                            }
                            else if (MouseClickObjectName == "Button_Level_30" && MouseClickDownObject == "Button_Level_30")
                            {
                                loadParticularSubLevel(29);
                            }
                            break;
                        case 5:
                            if (MouseClickObjectName == "Button_Replay_fromLevelFailedScreen" && MouseClickDownObject == "Button_Replay_fromLevelFailedScreen")
                            {
                                // A replay from the failed screen reuses the existing map.
                                ReplaySubLevel(levelNumberCounter);
                            }
                            else if (MouseClickObjectName == "Button_LevelSelectionScreen" && MouseClickDownObject == "Button_LevelSelectionScreen")
                            {
                                // The same rebuild as the other level-selection paths, so the grid
                                // reflects saved progress.
                                checkForAllLevelUnlockedOrNot();  

                                if (Application.loadedLevel == 1)
                                {
                                    lockManagerMathod_Episod_1();
                                }
                                else if (Application.loadedLevel == 2)
                                {
                                    lockManagerMathod_Episod_2();
                                }
                                current_ScreenNumber = 0;
                                cam.transform.position = SecendaryCameraAt1_15LevelScreen.position;
                            }
                            else if (MouseClickObjectName == "Button_Home_fromLevelFailedScreen" && MouseClickDownObject == "Button_Home_fromLevelFailedScreen")
                            {
                                goToHomeScreenFromEpisodeLevels();
                            }
                            break;
                    }
                }
                // Plays for every release that hits any collider, including non-button colliders
                // and taps that matched no branch.
                audioManagerScriptObj.playButtonPressSound();
            }
        }
    }

    /// <summary>
    /// Starts a level by its zero-based index (0..29); the label shows index + 1. It resets run
    /// state, rebuilds the map from that level's text file and switches to the driving screen (1).
    /// </summary>
    void loadParticularSubLevel(int levelToBeLoad_Number)
    {
        // The static flags on LifeManager, LevelComplitionScript and UnderBridgeConditioning keep
        // their values from the previous run, so this method resets each of them.
        LifeManager.checkCollision=true;
        
        // The timescale may still be 0 when arriving from the pause screen.
        Time.timeScale = 1f;
        isAllGUIActive = true;
        
        // The three 3D stars are hidden and moved back to their episode-specific start positions,
        // so the completion effect replays from the same place.
        for(int k=0;k<3;k++)
        {
            // The loop has a fixed count of three, so Star3DSmashObject needs at least three
            // entries.
            Star3DSmashObject[k].SetActive(false);    
        }
        // In scenes other than 1 and 2 the stars are hidden but keep their current positions.
        if(Application.loadedLevel == 1)
        {
            Star3DSmashObject[0].transform.localPosition = new Vector3(-9.898071f, 4.726553f, -1.341972f);
            Star3DSmashObject[1].transform.localPosition = new Vector3(0.02636719f,5.75601f,-2.214546f);
            Star3DSmashObject[2].transform.localPosition = new Vector3(10.0011f,5.024481f,-1.252708f);
        }
        else if (Application.loadedLevel == 2)
        {
            Star3DSmashObject[0].transform.localPosition = new Vector3(-9.742798f,4.519476f,-1.475708f);
            Star3DSmashObject[1].transform.localPosition = new Vector3(-0.06445313f,5.867203f,-3.074532f);
            Star3DSmashObject[2].transform.localPosition = new Vector3(9.511353f,4.70215f,-1.133667f);
            
        }   
        // Re-arms the completion cube that completion and failure switched off.
        LevelCompitionCube.SetActive(true);
        LoadingScreenToMainScreen.SetActive(false);
        
        iadShow();

        // All three counters are reset before the timer restarts, so the score later uses only
        // this run's seconds.
        second_Counter =0;minut_Counter =0; hour_Counter = 0;
        timerText.text="00:00:00"; 
        // Cancelled first so repeated loads never stack two one-second timers.
        CancelInvoke("timerUpdateText");
        // The first tick comes after one second and then every second, all on scaled time.
        InvokeRepeating("timerUpdateText", 1.0f, 1.0f);
        MainCameraTargetObject.eulerAngles=CarToBePark.eulerAngles;
        // Enabling the completion script and clearing is_Entered_once together allow one new
        // completion for this run.
        LevelComplitionScriptOBJ.enabled=true;
        LevelComplitionScript.is_Entered_once = false;
        // The car always starts outside a tunnel.
        UnderBridgeConditioning.is_car_inTunnel=false;
        // The follow camera's distance and height return to the same values on every load.
        MainCameraSmoothFollowScriptOBJ.distance =6f; 
        MainCameraSmoothFollowScriptOBJ.height =2.0f;
        
        TransperentMakerColiderCube.SetActive(true);       
        // Invoked with a delay of 0, so the car reset runs through Unity's message system instead
        // of a direct call.
        carControlScriptOBJ.Invoke("resettingCarCordinateAtLevelLoadOrLevelReplay",0f);
        // Every child of the map root is queued for destruction. Destroy takes effect at the end
        // of the frame, after the new pieces have been added.
        foreach (Transform child in ParentOfAllObjectTomakeAllMapStatic.transform)
        {
            // Children are collected first and destroyed afterwards, rather than destroyed inside
            // the foreach over the transform.
            childsOfLevel.Add(child.gameObject);
        }
        childsOfLevel.ForEach(child => Destroy(child));
        // Every run starts with five lives, and the indicator is updated at once.
        LifeManager.Car_Life=5;
        LifeManager.isCollidOnceRecently=false;
        LifeIndicatorText.text="<color=black>"+LifeManager.Car_Life+"</color>";
        
        // The index is kept for replay, next level and progress saving.
        levelNumberCounter = levelToBeLoad_Number;
        // The goal box takes entry i of both pose arrays; for example, level index 3 uses
        // ParkingBoxPositionVector[3] and ParkingBoxRotationVector[3].
        ParkingBoxGeneral.position=ParkingBoxPositionVector[levelToBeLoad_Number];
        ParkingBoxGeneral.eulerAngles=ParkingBoxRotationVector[levelToBeLoad_Number];
        
        // Level 0 uses a fixed per-episode start pose. Every later level starts the car where the
        // previous level's parking box was.
        if(levelToBeLoad_Number == 0)
        {
            if(Application.loadedLevel == 1)
            {
                CarToBePark.position = new Vector3(0.2682381f,0.4851174f,-56.80628f);
                CarToBePark.eulerAngles = new Vector3(0f,0f,0f);
            
            
            }
            else if (Application.loadedLevel == 2)
            {
                CarToBePark.position = new Vector3(-58.99366f,0.5430207f,18.01041f);
                CarToBePark.eulerAngles = new Vector3(0f,90f,0f);
            }
            
            
        }
        else
        {
            // Example: index 3 starts the car on the pose of box 2, so each route continues from
            // the previous level's goal.
            CarToBePark.position=ParkingBoxPositionVector[levelToBeLoad_Number-1];
            CarToBePark.eulerAngles=ParkingBoxRotationVector[levelToBeLoad_Number-1];
        }
       
               
        // Maps prefab name to index. Two prefabs with the same name would make Add throw.
        PrefedNameInformation.Clear();
        
        // The dictionary is refilled on every load. The Clear above keeps Add from throwing on
        // names left over from the last load.
        for(int k=0;k<AllPrefebsList.Length;k++)
        {
            PrefedNameInformation.Add(AllPrefebsList[k].name,k);
        }
        
        // Each line is "name@px#py#pz@rx#ry#rz@sx#sy#sz": the prefab name, then position, Euler
        // rotation and local scale.
        string CurrentTextString=Level_text_file[levelToBeLoad_Number].text ;
        // The text is split on '\n' only. A '\r' from Windows line endings stays at the end of the
        // scale field, which float.Parse accepts as trailing white space.
        string[] AllLines = CurrentTextString.Split('\n');
        
        // The last split piece is skipped, so the file must end with a newline, or its final
        // object is dropped. A name missing from the prefab list, or a line with fewer fields,
        // throws.
        for(int k=0;k<AllLines.Length-1;k++)
        {
            string[] SubLine = AllLines[k].Split('@');
            
            string PrefebNameInFile = SubLine[0];
            string[] PositionParts = SubLine[1].Split('#');
            string[] RotationParts = SubLine[2].Split('#');
            string[] ScaleParts = SubLine[3].Split('#');
            
            // float.Parse uses the current culture's number format, so the decimal separator in
            // the files must match the culture the game runs under.
            Vector3 PiecePosition = new Vector3(float.Parse(PositionParts[0]),float.Parse(PositionParts[1]),float.Parse(PositionParts[2]));
            Vector3 PieceRotation = new Vector3(float.Parse(RotationParts[0]),float.Parse(RotationParts[1]),float.Parse(RotationParts[2]));
            Vector3 PieceScale = new Vector3(float.Parse(ScaleParts[0]),float.Parse(ScaleParts[1]),float.Parse(ScaleParts[2]));
            
            // The dictionary indexer throws KeyNotFoundException for a name missing from
            // AllPrefebsList, and the rest of the load does not run.
            int IndexForPrefedObject = PrefedNameInformation[PrefebNameInFile];
            
            // Instantiate clones the prefab, and the as-cast turns the returned Object into the
            // new GameObject.
            GameObject TmpGameObj = Instantiate(AllPrefebsList[IndexForPrefedObject]) as GameObject;
            TmpGameObj.transform.position =PiecePosition;
            TmpGameObj.transform.eulerAngles = PieceRotation;
            TmpGameObj.transform.localScale = PieceScale;
            // Position and rotation are set in world space first and the parent is set last.
            // Setting the parent keeps the world position and rotation, so the piece ends up where
            // the file says.
            TmpGameObj.transform.parent = ParentOfAllObjectTomakeAllMapStatic.transform;
            
        }      
        
       
        
        // Combined after every piece is parented under the root, so the new map is statically
        // batched together.
        StaticBatchingUtility.Combine(ParentOfAllObjectTomakeAllMapStatic);
        // The car's goal is the box position set above for this level.
        TargetPositionOfCar.targetPositionVector=ParkingBoxGeneral.position;
        // Switching to screen 1 here makes Update turn the banner on in the next frame.
        cam.transform.position = SecendaryCameraAtCarControllingScreen.position;
        current_ScreenNumber =1;                            

        // levelToBeLoad_Number + 1f is a float, and a whole-number float prints without decimals,
        // so index 6 shows as 7.
        LevelIndicatorText.text="<color=black>"+(levelToBeLoad_Number+1f)+"</color>";
		// Deferred by 0.1 s, after the screen and camera have switched.
		carControlScriptOBJ.Invoke("defineRectForControlling",0.1f);
		// Old button animations are stopped before the buttons are reset to their start positions
		// and animated again.
		stopCarControllScreenAnimationAtLeaveScreen();
		CarControllerScreenButtonAnimations();




    }

    /// <summary>
    /// Resets the run like loadParticularSubLevel but keeps the current map objects and parking
    /// box, so it only works for the level that is already built.
    /// </summary>
    void ReplaySubLevel(int levelToBeReplayed_Number)
    {
        // Runs the same steps as loadParticularSubLevel except destroying and rebuilding the map,
        // the prefab lookup and StaticBatchingUtility.Combine.
        Time.timeScale = 1f;
        isAllGUIActive = true;
        
        LifeManager.checkCollision=true;
        

        // The stars are reset exactly as on load, so the completion effect can play again.
        for(int k=0;k<3;k++)
        {
            Star3DSmashObject[k].SetActive(false);    
        }
        if(Application.loadedLevel == 1)
        {
            Star3DSmashObject[0].transform.localPosition = new Vector3(-9.898071f, 4.726553f, -1.341972f);
            Star3DSmashObject[1].transform.localPosition = new Vector3(0.02636719f,5.75601f,-2.214546f);
            Star3DSmashObject[2].transform.localPosition = new Vector3(10.0011f,5.024481f,-1.252708f);
        }
        else if (Application.loadedLevel == 2)
        {
            Star3DSmashObject[0].transform.localPosition = new Vector3(-9.742798f,4.519476f,-1.475708f);
            Star3DSmashObject[1].transform.localPosition = new Vector3(-0.06445313f,5.867203f,-3.074532f);
            Star3DSmashObject[2].transform.localPosition = new Vector3(9.511353f,4.70215f,-1.133667f);
        }   
        LevelCompitionCube.SetActive(true);
        LoadingScreenToMainScreen.SetActive(false);

        
        iadShow();

        // The timer restarts from zero, and the CancelInvoke before the restart keeps only one
        // repeating tick running.
        second_Counter =0;minut_Counter =0; hour_Counter = 0;
        timerText.text="00:00:00"; 
        CancelInvoke("timerUpdateText");
        InvokeRepeating("timerUpdateText", 1.0f, 1.0f);
        MainCameraTargetObject.eulerAngles=CarToBePark.eulerAngles;
        LevelComplitionScriptOBJ.enabled=true;
        LevelComplitionScript.is_Entered_once = false;
        UnderBridgeConditioning.is_car_inTunnel=false;
        MainCameraSmoothFollowScriptOBJ.distance =6f; 
        MainCameraSmoothFollowScriptOBJ.height =2.0f;
        
        TransperentMakerColiderCube.SetActive(true);       
        // The car reset is invoked by name with zero delay, as on load.
        carControlScriptOBJ.Invoke("resettingCarCordinateAtLevelLoadOrLevelReplay",0f);
        LifeManager.Car_Life=5;
        LifeManager.isCollidOnceRecently=false;
        LifeIndicatorText.text="<color=black>"+LifeManager.Car_Life+"</color>";
        
        // The camera and screen switch happen here, before the car is placed; all of it runs
        // within the same frame.
        cam.transform.position = SecendaryCameraAtCarControllingScreen.position;
        current_ScreenNumber =1; 
        
        // Uses the same start-pose rule as load: a fixed pose for index 0, and the previous box's
        // pose otherwise.
        if(levelToBeReplayed_Number == 0)
        {
            if(Application.loadedLevel == 1)
            {
                CarToBePark.position = new Vector3(0.2682381f,0.4851174f,-56.80628f);
                CarToBePark.eulerAngles = new Vector3(0f,0f,0f);
            
            
            }
            else if (Application.loadedLevel == 2)
            {
                CarToBePark.position = new Vector3(-58.99366f,0.5430207f,18.01041f);
                CarToBePark.eulerAngles = new Vector3(0f,90f,0f);
            }           
        }
        else
        {
            CarToBePark.position=ParkingBoxPositionVector[levelToBeReplayed_Number-1];
            CarToBePark.eulerAngles=ParkingBoxRotationVector[levelToBeReplayed_Number-1];
        }                           
        // Shows the replayed index + 1, in the same way as load.
        LevelIndicatorText.text="<color=black>"+(levelToBeReplayed_Number+1f)+"</color>";
        stopCarControllScreenAnimationAtLeaveScreen();
        CarControllerScreenButtonAnimations();
    }

    /// <summary>
    /// Target of the delayed Invoke in levelComplitionProcess. Invoke finds it by its name string,
    /// so renaming the method breaks the delay.
    /// </summary>
    void MakeAllGuiActiveVeriableTrueAfterSomeTime()
    {
        isAllGUIActive = true;
    }
    /// <summary>
    /// Shows the completion screen, scores the run, then saves progress for the current episode
    /// (chosen by scene index 1 or 2).
    /// </summary>
    void levelComplitionProcess()
    {
        // The completion cube goes off and the screen becomes 3; a later load or replay turns the
        // cube back on.
        LevelCompitionCube.SetActive(false);
        iadHide();

        // Input stays blocked for 3.5 s so taps during the star effect cannot hit the new screen's
        // buttons. The earlier pending re-enable is cancelled so the delay restarts.
        isAllGUIActive = false;
        
        CancelInvoke("MakeAllGuiActiveVeriableTrueAfterSomeTime");
        Invoke("MakeAllGuiActiveVeriableTrueAfterSomeTime",3.5f);
        
        
        current_ScreenNumber =3;
        cam.transform.position = SecendaryCameraAtLevelComplitionScreen.position;
        // Scores with the level index, the elapsed whole seconds and the remaining health.
        ScoreCalculationOBJ.TotalScoreCalculationMethod(levelNumberCounter,second_Counter,LifeManager.Car_Life);
        
        // The first completion creates the counter as 1. Each later completion adds 1.
        if(!(PlayerPrefs.HasKey("GS_CarParkingDominant") && PRIDALIN.PlayerPrefsX.GetInt("GS_CarParkingDominant", out prefs_IntData)))
        {
            // Counts completions across both episodes under one key. For example, a stored 7
            // becomes 8.
            PRIDALIN.PlayerPrefsX.SetInt("GS_CarParkingDominant", 1);
        }
        else if(PRIDALIN.PlayerPrefsX.GetInt("GS_CarParkingDominant", out prefs_IntData))
        {
            prefs_IntData++;
            PRIDALIN.PlayerPrefsX.SetInt("GS_CarParkingDominant", prefs_IntData);
        }
        
        // The two episode blocks are separate ifs, and the scene index selects at most one. Scenes
        // other than 1 and 2 save only the completion count above.
        if(Application.loadedLevel == 1)
        {
            
            // Index 29 is the last level, so the Next button is hidden and the parent of the
            // remaining buttons gets a different local position.
            if(levelNumberCounter == 29)
            {
                nextLevelButton_AtLevelComplitionScreen.SetActive(false);
                perentOfAllButtons_AtLevelComplitionScreen.localPosition = new Vector3(2.166504f, -4.345973f, 7.395798f);
            }    
            else
            {
                nextLevelButton_AtLevelComplitionScreen.SetActive(true);
                perentOfAllButtons_AtLevelComplitionScreen.localPosition = new Vector3(0.08972168f, -4.345973f, 7.395798f);
            }
            
            
            // Saves index + 1 as the number of levels cleared, and only raises it. Example:
            // clearing index 4 stores 5 unless a larger value exists.
            if(!(PlayerPrefs.HasKey("Theme_1_LastHigestLevelPlayed") && PRIDALIN.PlayerPrefsX.GetInt("Theme_1_LastHigestLevelPlayed", out prefs_IntData)))
            {
                // Example: a first clear of index 0 stores 1, which the lock manager reads as
                // unlocking indices 0 and 1.
                prefs_IntData = levelNumberCounter+1;
                PRIDALIN.PlayerPrefsX.SetInt("Theme_1_LastHigestLevelPlayed", prefs_IntData);
            }
            else if(PRIDALIN.PlayerPrefsX.GetInt("Theme_1_LastHigestLevelPlayed", out prefs_IntData) && prefs_IntData < levelNumberCounter+1)
            {
                prefs_IntData = levelNumberCounter+1;
                PRIDALIN.PlayerPrefsX.SetInt("Theme_1_LastHigestLevelPlayed", prefs_IntData);
            }
            
            
            // Adds (index + 1) * 10 to the episode points. Example: index 4 adds 50. The very
            // first write creates the key with those points.
            if(!(PlayerPrefs.HasKey("GS_UttermostParkingPoints_Episod_1") && PRIDALIN.PlayerPrefsX.GetInt("GS_UttermostParkingPoints_Episod_1", out prefs_IntData)))
            {
                // Example: the first save after clearing index 2 stores 30, and clearing index 2
                // again adds another 30, so replays keep adding points.
                PRIDALIN.PlayerPrefsX.SetInt("GS_UttermostParkingPoints_Episod_1", (levelNumberCounter+1)*10);
            }
            else if(PRIDALIN.PlayerPrefsX.GetInt("GS_UttermostParkingPoints_Episod_1", out prefs_IntData))
            {
                prefs_IntData=prefs_IntData+((levelNumberCounter+1)*10);
                PRIDALIN.PlayerPrefsX.SetInt("GS_UttermostParkingPoints_Episod_1", prefs_IntData);
            }



            // The health record uses one-based key k = index + 1 and keeps the best remaining
            // health. A first clear stores the run's health.
            for(int k=1;k<=30;k++)
            {
                // The loop acts only when k equals index + 1, so it touches a single key.
                if(k == levelNumberCounter+1)
                {
                    if(!(PlayerPrefs.HasKey("GS_MaxHealthRemaind_Episode_1_Level_" +k) && PRIDALIN.PlayerPrefsX.GetInt("GS_MaxHealthRemaind_Episode_1_Level_" +k, out prefs_IntData)))
                    {
                        PRIDALIN.PlayerPrefsX.SetInt("GS_MaxHealthRemaind_Episode_1_Level_" +k, LifeManager.Car_Life);
                    }
                    else if(PRIDALIN.PlayerPrefsX.GetInt("GS_MaxHealthRemaind_Episode_1_Level_" +k, out prefs_IntData))
                    {
                        // Only a strictly higher remaining life overwrites the record; an equal or
                        // lower value keeps the old best.
                        if(LifeManager.Car_Life > prefs_IntData) 
                        {
                            PRIDALIN.PlayerPrefsX.SetInt("GS_MaxHealthRemaind_Episode_1_Level_" +k, LifeManager.Car_Life); 
                        }
                    }
                    

                }
            }
            
            // Summed after the per-level write above, so this run's best is already included.
            // Example: bests of 5 and 3 on levels 1 and 2, with 0 everywhere else, give 8.
            int TotalMaxHealth_Ep1_PrefsVeriableSum = 0;

            // Sums all 30 per-level best healths, creating missing keys as 0, and stores the total
            // as the episode sum.
            for(int k=1;k<=30;k++)
            {
                if(!(PlayerPrefs.HasKey("GS_MaxHealthRemaind_Episode_1_Level_" +k) && PRIDALIN.PlayerPrefsX.GetInt("GS_MaxHealthRemaind_Episode_1_Level_" +k, out prefs_IntData)))
                {
                    PRIDALIN.PlayerPrefsX.SetInt("GS_MaxHealthRemaind_Episode_1_Level_" +k, 0);
                }
                else if(PRIDALIN.PlayerPrefsX.GetInt("GS_MaxHealthRemaind_Episode_1_Level_" +k, out prefs_IntData))
                {
                    TotalMaxHealth_Ep1_PrefsVeriableSum = TotalMaxHealth_Ep1_PrefsVeriableSum+prefs_IntData;
                }
            }
            
            // Both branches write the sum just computed, replacing any earlier total.
            if(!(PlayerPrefs.HasKey("GS_SumOfMaxHealth_Episode_1") && PRIDALIN.PlayerPrefsX.GetInt("GS_SumOfMaxHealth_Episode_1", out prefs_IntData)))
            {
                PRIDALIN.PlayerPrefsX.SetInt("GS_SumOfMaxHealth_Episode_1", TotalMaxHealth_Ep1_PrefsVeriableSum);
            }
            else
            {
                PRIDALIN.PlayerPrefsX.SetInt("GS_SumOfMaxHealth_Episode_1", TotalMaxHealth_Ep1_PrefsVeriableSum);
            }
            
            
        }
        // The same sequence for episode 2, using the Theme_2_ and Episode_2 keys and its own
        // button-group positions.
        if(Application.loadedLevel == 2)
        {
            
            if(levelNumberCounter == 29)
            {
                nextLevelButton_AtLevelComplitionScreen.SetActive(false);
                perentOfAllButtons_AtLevelComplitionScreen.localPosition = new Vector3(2.021362f, -4.415968f, 7.395798f);
            }    
            else
            {
                nextLevelButton_AtLevelComplitionScreen.SetActive(true);
                perentOfAllButtons_AtLevelComplitionScreen.localPosition = new Vector3(0.1439209f, -4.415968f, 7.395798f);
            }
            
            
            // The same raise-only rule as episode 1, under the Theme_2_ key.
            if(!(PlayerPrefs.HasKey("Theme_2_LastHigestLevelPlayed") && PRIDALIN.PlayerPrefsX.GetInt("Theme_2_LastHigestLevelPlayed", out prefs_IntData)))
            {
                prefs_IntData = levelNumberCounter+1;
                PRIDALIN.PlayerPrefsX.SetInt("Theme_2_LastHigestLevelPlayed", prefs_IntData);
            }
            else if(PRIDALIN.PlayerPrefsX.GetInt("Theme_2_LastHigestLevelPlayed", out prefs_IntData) && prefs_IntData < levelNumberCounter+1)
            {
                prefs_IntData = levelNumberCounter+1;
                PRIDALIN.PlayerPrefsX.SetInt("Theme_2_LastHigestLevelPlayed", prefs_IntData);
            }
            
            
            // Adds (index + 1) * 10 to the episode 2 points, as for episode 1.
            if(!(PlayerPrefs.HasKey("GS_UttermostParkingPoints_Episod_2") && PRIDALIN.PlayerPrefsX.GetInt("GS_UttermostParkingPoints_Episod_2", out prefs_IntData)))
            {
                PRIDALIN.PlayerPrefsX.SetInt("GS_UttermostParkingPoints_Episod_2", (levelNumberCounter+1)*10);
            }
            else if(PRIDALIN.PlayerPrefsX.GetInt("GS_UttermostParkingPoints_Episod_2", out prefs_IntData))
            {
                prefs_IntData=prefs_IntData+((levelNumberCounter+1)*10);
                PRIDALIN.PlayerPrefsX.SetInt("GS_UttermostParkingPoints_Episod_2", prefs_IntData);
            }



            // Keeps the best remaining life for this level under its one-based key.
            for(int k=1;k<=30;k++)
            {
                if(k == levelNumberCounter+1)
                {
                    if(!(PlayerPrefs.HasKey("GS_MaxHealthRemaind_Episode_2_Level_" +k) && PRIDALIN.PlayerPrefsX.GetInt("GS_MaxHealthRemaind_Episode_2_Level_" +k, out prefs_IntData)))
                    {
                        PRIDALIN.PlayerPrefsX.SetInt("GS_MaxHealthRemaind_Episode_2_Level_" +k, LifeManager.Car_Life);
                    }
                    else if(PRIDALIN.PlayerPrefsX.GetInt("GS_MaxHealthRemaind_Episode_2_Level_" +k, out prefs_IntData))
                    {
                        if(LifeManager.Car_Life > prefs_IntData) 
                        {
                            PRIDALIN.PlayerPrefsX.SetInt("GS_MaxHealthRemaind_Episode_2_Level_" +k, LifeManager.Car_Life); 
                        }
                    }
                    

                }
            }
            
            
            // Sums the thirty episode 2 bests and writes 0 for any missing key.
            int TotalMaxHealth_Ep2_PrefsVeriableSum = 0;
            for(int k=1;k<=30;k++)
            {
                if(!(PlayerPrefs.HasKey("GS_MaxHealthRemaind_Episode_2_Level_" +k) && PRIDALIN.PlayerPrefsX.GetInt("GS_MaxHealthRemaind_Episode_2_Level_" +k, out prefs_IntData)))
                {
                    PRIDALIN.PlayerPrefsX.SetInt("GS_MaxHealthRemaind_Episode_2_Level_" +k, 0);
                }
                else if(PRIDALIN.PlayerPrefsX.GetInt("GS_MaxHealthRemaind_Episode_2_Level_" +k, out prefs_IntData))
                {
                    TotalMaxHealth_Ep2_PrefsVeriableSum = TotalMaxHealth_Ep2_PrefsVeriableSum+prefs_IntData;
                }
            }
            
            if(!(PlayerPrefs.HasKey("GS_SumOfMaxHealth_Episode_2") && PRIDALIN.PlayerPrefsX.GetInt("GS_SumOfMaxHealth_Episode_2", out prefs_IntData)))
            {
                PRIDALIN.PlayerPrefsX.SetInt("GS_SumOfMaxHealth_Episode_2", TotalMaxHealth_Ep2_PrefsVeriableSum);
            }
            else
            {
                PRIDALIN.PlayerPrefsX.SetInt("GS_SumOfMaxHealth_Episode_2", TotalMaxHealth_Ep2_PrefsVeriableSum);
            }
        }

        // Flushes all keys written above in one save.
        PRIDALIN.PlayerPrefsX.Save();

        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
        }
    }

    /// <summary>
    /// Switches to the failed screen (5) and hides the completion trigger cube. The timer keeps
    /// running until the next load or replay.
    /// </summary>
    void levelFailedProcess()
    {	
        iadHide();
		current_ScreenNumber =5;
        cam.transform.position = SecendaryCameraAtLevelFailedScreen.position;
        LevelCompitionCube.SetActive(false);
    }

    /// <summary>
    /// Rebuilds the episode 1 level grid from saved progress. It does nothing when
    /// "Theme_1_LastHigestLevelPlayed" cannot be read, so the grid keeps its scene state until a
    /// first level is cleared.
    /// </summary>
    void lockManagerMathod_Episod_1()      
    {
        // On success, prefs_IntData holds the count of cleared levels and bounds every loop below.
        if(PRIDALIN.PlayerPrefsX.GetInt("Theme_1_LastHigestLevelPlayed",out prefs_IntData))
        {
            

            
            // All thirty counts go back to 0 before any read, so values from an earlier call
            // cannot carry into this one.
            for(int k=0;k<=29;k++)
            {
                starGainCounterEpisode_1[k]=0;
            }


            // Locking all thirty levels first makes the result depend only on the stored value,
            // not on what the grid showed before.
            for(int k=0;k<=29;k++)
            {
                locksOfEpisod_1[k].SetActive(true);
                StarPerentEpisod_1[k].SetActive(false);
            }
            // The stored value counts cleared levels, so indices 0..value are unlocked, which
            // includes the next playable level. Example: a stored 3 unlocks indices 0..3, levels 1
            // to 4. The k<=29 check stops a stored 30 from indexing past the 30 entries.
            for(int k=0;k<=prefs_IntData;k++)
            {
                if(k<=29)
                {
                    locksOfEpisod_1[k].SetActive(false); 
                    StarPerentEpisod_1[k].SetActive(true);
                }   
            }
            
            // Star counts are read only for cleared levels, using one-based keys
            // ("Theme_1_Star_level_1" for index 0). Levels without a key keep the 0 set above.
            for(int k=0;k<prefs_IntData;k++)
            {
                // Example: a stored count of 2 reads Theme_1_Star_level_1 and Theme_1_Star_level_2
                // into entries 0 and 1.
                if( PRIDALIN.PlayerPrefsX.GetInt("Theme_1_Star_level_"+(k+1),out prefs_IntData_1))
                {
                    starGainCounterEpisode_1[k]=prefs_IntData_1;
                }
                
            }
            
            
            // For each cleared level, the first N of its three star renderers get the highlighted
            // material and the rest get the unhighlighted one. A stored count above 3 would index
            // past a three-element array.
            for(int k=0;k<prefs_IntData;k++)
            {
                // The switch only picks which level's renderer array to paint, and every case runs
                // the same two loops. Unlocked levels that are not yet cleared lie outside this
                // loop, so their renderers keep their current materials.
                switch (k)
                {
                    case 0:
                        // Example: a count of 2 highlights renderers 0 and 1, and the second loop
                        // then unhighlights renderer 2. A count of 0 skips the first loop and
                        // unhighlights all three.
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_1[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_1[x].material =StarUnHighlighted;
                        }
                    break;
                    case 1:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_2[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_2[x].material =StarUnHighlighted;
                        }
                    break;
                    case 2:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_3[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_3[x].material =StarUnHighlighted;
                        }
                    break;
                    case 3:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_4[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_4[x].material =StarUnHighlighted;
                        }
                    break;
                    case 4:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_5[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_5[x].material =StarUnHighlighted;
                        }
                    break;
                    case 5:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_6[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_6[x].material =StarUnHighlighted;
                        }
                    break;
                    case 6:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_7[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_7[x].material =StarUnHighlighted;
                        }
                    break;
                    case 7:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_8[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_8[x].material =StarUnHighlighted;
                        }
                    break;
                    case 8:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_9[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_9[x].material =StarUnHighlighted;
                        }
                    break;
                    case 9:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_10[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_10[x].material =StarUnHighlighted;
                        }
                    break;
                    case 10:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_11[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_11[x].material =StarUnHighlighted;
                        }
                    break;
                    case 11:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_12[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_12[x].material =StarUnHighlighted;
                        }
                    break;
                    case 12:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_13[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_13[x].material =StarUnHighlighted;
                        }
                    break;
                    case 13:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_14[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_14[x].material =StarUnHighlighted;
                        }
                    break;
                    case 14:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_15[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_15[x].material =StarUnHighlighted;
                        }
                    break;
                    case 15:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_16[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_16[x].material =StarUnHighlighted;
                        }
                    break;
                    case 16:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_17[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_17[x].material =StarUnHighlighted;
                        }
                    break;
                    case 17:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_18[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_18[x].material =StarUnHighlighted;
                        }
                    break;
                    case 18:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_19[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_19[x].material =StarUnHighlighted;
                        }
                    break;
                    case 19:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_20[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_20[x].material =StarUnHighlighted;
                        }
                    break;
                    case 20:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_21[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_21[x].material =StarUnHighlighted;
                        }
                    break;
                    case 21:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_22[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_22[x].material =StarUnHighlighted;
                        }
                    break;
                    case 22:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_23[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_23[x].material =StarUnHighlighted;
                        }
                    break;
                    case 23:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_24[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_24[x].material =StarUnHighlighted;
                        }
                    break;
                    case 24:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_25[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_25[x].material =StarUnHighlighted;
                        }
                    break;
                    case 25:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_26[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_26[x].material =StarUnHighlighted;
                        }
                    break;
                    case 26:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_27[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_27[x].material =StarUnHighlighted;
                        }
                    break;
                    case 27:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_28[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_28[x].material =StarUnHighlighted;
                        }
                    break;
                    case 28:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_29[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_29[x].material =StarUnHighlighted;
                        }
                    break;
                    case 29:
                        for (int x = 0; x < starGainCounterEpisode_1[k]; x++)
                        {
                            stars_Theme_1_Level_30[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_1[k]; x < 3; x++)
                        {
                            stars_Theme_1_Level_30[x].material =StarUnHighlighted;
                        }
                    break;

                }
            }
        }
    }

    /// <summary>
    /// Episode 2 twin of lockManagerMathod_Episod_1, using the "Theme_2_" keys and the episode 2
    /// lists and renderers.
    /// </summary>
    void lockManagerMathod_Episod_2()      
    {
        // On success, prefs_IntData is the count of cleared episode 2 levels and bounds the loops
        // below.
        if(PRIDALIN.PlayerPrefsX.GetInt("Theme_2_LastHigestLevelPlayed",out prefs_IntData))
        {
            

            
            // Clears all thirty episode 2 counts before any read.
            for(int k=0;k<=29;k++)
            {
                starGainCounterEpisode_2[k]=0;
            }


            // Locks and hides every episode 2 level before the unlocked range is opened.
            for(int k=0;k<=29;k++)
            {
                locksOfEpisod_2[k].SetActive(true);
                StarPerentEpisod_2[k].SetActive(false);
            }
            // Same unlock rule as episode 1: indices 0..stored count, capped at 29.
            for(int k=0;k<=prefs_IntData;k++)
            {
                if(k<=29)
                {
                    locksOfEpisod_2[k].SetActive(false); 
                    StarPerentEpisod_2[k].SetActive(true);
                }   
            }
            
            // Reads Theme_2_Star_level_(k+1) into entry k for each cleared level; a missing key
            // leaves that entry at 0.
            for(int k=0;k<prefs_IntData;k++)
            {
                if( PRIDALIN.PlayerPrefsX.GetInt("Theme_2_Star_level_"+(k+1),out prefs_IntData_1))
                {
                    starGainCounterEpisode_2[k]=prefs_IntData_1;
                }
                
            }
            
            
            // Same star rule as episode 1: N highlighted, 3 - N unhighlighted.
            for(int k=0;k<prefs_IntData;k++)
            {
                // Each case paints the matching stars_Theme_2_Level_(k+1) array.
                switch (k)
                {
                    case 0:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_1[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_1[x].material =StarUnHighlighted;
                        }
                    break;
                    case 1:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_2[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_2[x].material =StarUnHighlighted;
                        }
                    break;
                    case 2:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_3[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_3[x].material =StarUnHighlighted;
                        }
                    break;
                    case 3:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_4[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_4[x].material =StarUnHighlighted;
                        }
                    break;
                    case 4:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_5[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_5[x].material =StarUnHighlighted;
                        }
                    break;
                    case 5:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_6[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_6[x].material =StarUnHighlighted;
                        }
                    break;
                    case 6:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_7[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_7[x].material =StarUnHighlighted;
                        }
                    break;
                    case 7:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_8[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_8[x].material =StarUnHighlighted;
                        }
                    break;
                    case 8:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_9[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_9[x].material =StarUnHighlighted;
                        }
                    break;
                    case 9:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_10[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_10[x].material =StarUnHighlighted;
                        }
                    break;
                    case 10:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_11[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_11[x].material =StarUnHighlighted;
                        }
                    break;
                    case 11:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_12[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_12[x].material =StarUnHighlighted;
                        }
                    break;
                    case 12:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_13[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_13[x].material =StarUnHighlighted;
                        }
                    break;
                    case 13:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_14[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_14[x].material =StarUnHighlighted;
                        }
                    break;
                    case 14:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_15[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_15[x].material =StarUnHighlighted;
                        }
                    break;
                    case 15:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_16[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_16[x].material =StarUnHighlighted;
                        }
                    break;
                    case 16:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_17[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_17[x].material =StarUnHighlighted;
                        }
                    break;
                    case 17:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_18[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_18[x].material =StarUnHighlighted;
                        }
                    break;
                    case 18:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_19[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_19[x].material =StarUnHighlighted;
                        }
                    break;
                    case 19:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_20[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_20[x].material =StarUnHighlighted;
                        }
                    break;
                    case 20:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_21[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_21[x].material =StarUnHighlighted;
                        }
                    break;
                    case 21:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_22[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_22[x].material =StarUnHighlighted;
                        }
                    break;
                    case 22:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_23[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_23[x].material =StarUnHighlighted;
                        }
                    break;
                    case 23:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_24[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_24[x].material =StarUnHighlighted;
                        }
                    break;
                    case 24:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_25[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_25[x].material =StarUnHighlighted;
                        }
                    break;
                    case 25:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_26[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_26[x].material =StarUnHighlighted;
                        }
                    break;
                    case 26:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_27[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_27[x].material =StarUnHighlighted;
                        }
                    break;
                    case 27:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_28[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_28[x].material =StarUnHighlighted;
                        }
                    break;
                    case 28:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_29[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_29[x].material =StarUnHighlighted;
                        }
                    break;
                    case 29:
                        for (int x = 0; x < starGainCounterEpisode_2[k]; x++)
                        {
                            stars_Theme_2_Level_30[x].material =StarHighlighted;
                        }
                        for (int x = starGainCounterEpisode_2[k]; x < 3; x++)
                        {
                            stars_Theme_2_Level_30[x].material =StarUnHighlighted;
                        }
                    break;

                }
            }
        }
    }

    /// <summary>
    /// Called once per scaled second. Minutes go up every 60 seconds. The display shows
    /// second_Counter % 60, but minutes and hours are not wrapped. Example: 75 s shows "00:01:15".
    /// </summary>
    void timerUpdateText()
    {
        second_Counter ++;
        // A minute is added each time the total reaches a multiple of 60 seconds: at 60 s
        // minut_Counter becomes 1, and at 120 s it becomes 2.
        if(second_Counter % 60 == 0)
        {
            minut_Counter++;
        }
        // The hour is added on the same tick that makes the minute count a non-zero multiple of
        // 60. At 3600 s the minutes reach 60 and the hours become 1.
        if(second_Counter % 60 == 0 && minut_Counter % 60 == 0 && minut_Counter != 0)
        {
            hour_Counter++;
        }
        // The eight branches only decide where a leading zero goes. Seconds are shown modulo 60,
        // while minutes and hours are shown as stored.
        if(second_Counter%60 < 10)
        {
            if(minut_Counter % 60 < 10)
            {   
                if(hour_Counter%60 < 10)
                {
                    // Example: at 125 s the counters are hour 0, minute 2 and second 5, and the
                    // text is 00:02:05.
                    timerText.text="0"+hour_Counter+":0"+minut_Counter+":0"+(second_Counter%60);
                }
                else
                {
                    timerText.text=""+hour_Counter+":0"+minut_Counter+":0"+(second_Counter%60);
                }
            }
            
            else 
            {
                if(hour_Counter%60 < 10)
                {
                    timerText.text="0"+hour_Counter+":"+minut_Counter+":0"+(second_Counter%60);
                }
                else
                {
                    timerText.text=""+hour_Counter+":"+minut_Counter+":0"+(second_Counter%60);
                }
            }
        }
        else
        {
            if(minut_Counter % 60 < 10)
            {
                if(hour_Counter%60 < 10)
                {
                    timerText.text="0"+hour_Counter+":0"+minut_Counter+":"+(second_Counter%60);
                }
                else
                {
                    timerText.text=""+hour_Counter+":0"+minut_Counter+":"+(second_Counter%60);
                }
            }
            else 
            {
                if(hour_Counter%60 < 10)
                {
                    timerText.text="0"+hour_Counter+":"+minut_Counter+":"+(second_Counter%60);
                }
                else
                {
                    // Example: when hours are 10 or more and minutes and seconds both have two
                    // digits, nothing is padded.
                    timerText.text=""+hour_Counter+":"+minut_Counter+":"+(second_Counter%60);
                }
            }
        }
    }
    
    /// <summary>
    /// Called before each new animation, so the three buttons do not keep motion from an earlier
    /// run.
    /// </summary>
    void stopCarControllScreenAnimationAtLeaveScreen() 
    {
        Animation2D.StopAndRemoveAllAnimations(CarControllScreenButtons[0].transform);
        Animation2D.StopAndRemoveAllAnimations(CarControllScreenButtons[1].transform);
        Animation2D.StopAndRemoveAllAnimations(CarControllScreenButtons[2].transform);
    }
    
    /// <summary>
    /// Puts the three control buttons at their start positions, then animates them to their targets
    /// after 0.2 s. A pending start is cancelled so only one runs.
    /// </summary>
    void CarControllerScreenButtonAnimations()
    {
        // Positions are set directly, and the animation starts from here 0.2 s later.
        CarControllScreenButtons[0].transform.localPosition = CarControllScreenButtons_SourcePosition[0];
        CarControllScreenButtons[1].transform.localPosition = CarControllScreenButtons_SourcePosition[1];
        CarControllScreenButtons[2].transform.localPosition = CarControllScreenButtons_SourcePosition[2];
        
        // Invoked by name, so renaming LevelIndicatorButton breaks this call.
        CancelInvoke("LevelIndicatorButton");
        Invoke("LevelIndicatorButton",0.2f);
    }
    
    /// <summary>
    /// Starts the three control-button animations toward their target positions. Each call passes
    /// 0.2f and 1f and its own axis vector: (0,1,0) for button 0, (1,0,0) for button 1 and
    /// (0.8,0,0) for button 2.
    /// </summary>
    void LevelIndicatorButton()
    {	
	    // Each call gets a new curve built from CarControll.Curve_X, so the three animations do
	    // not share one curve object.
	    Animation2D.DoAnimate(CarControllScreenButtons[0].transform,CarControllScreenButtons_TargetPosition[0],Animation2D. AnimationMode.ConstentVelocity, false,0.2f, new PRIDALINAnimationCurve(CarControll.Curve_X), 1f, new Vector3(0,1,0));
        Animation2D.DoAnimate(CarControllScreenButtons[1].transform,CarControllScreenButtons_TargetPosition[1],Animation2D. AnimationMode.ConstentVelocity, false,0.2f, new PRIDALINAnimationCurve(CarControll.Curve_X), 1f, new Vector3(1,0,0));
        Animation2D.DoAnimate(CarControllScreenButtons[2].transform,CarControllScreenButtons_TargetPosition[2],Animation2D. AnimationMode.ConstentVelocity, false,0.2f, new PRIDALINAnimationCurve(CarControll.Curve_X), 1f, new Vector3(0.8f,0,0));
    }

    /// <summary>
    /// A purchased unlock-all for the current episode hides both lock groups. Without a purchase
    /// nothing is changed here.
    /// </summary>
    void checkForAllLevelUnlockedOrNot()
    {
        // Only the purchase flag for the current scene counts; a purchase for the other episode
        // changes nothing here.
        if(Application.loadedLevel == 1 && StoreKitEventListener.is_UnlockAllLevels_1_purchased)
        {
            // Hiding the two parent groups is one-way, because no path in this class shows them
            // again.
            lockPerent_1_TO_15.SetActive(false);
            lockPerent_16_TO_30.SetActive(false);
        }
        else if(Application.loadedLevel == 2 && StoreKitEventListener.is_UnlockAllLevels_2_purchased)
        {
            lockPerent_1_TO_15.SetActive(false);
            lockPerent_16_TO_30.SetActive(false);
        }
    }

    void iadShow()
    {
        if (!StoreKitEventListener.is_iAdd_purchase)
        {
        }
    }

    void iadHide()
    {
    }


    /// <summary>
    /// Random.Range with ints excludes the upper bound, so the index is 0..6 and both tip arrays
    /// need at least 7 entries. Pause and failed screens always show the same tip.
    /// </summary>
    void settigUpRandomTipsAtLevelFailedAndLevelPausedScreen()
    {
        randomNumberForTipsAtPauseAndlevelfailedScreen = Random.Range(0,7);
        // After the loop exactly one index is active in both lists, and every other index is
        // inactive.
        for (int k=0; k<7;k++)
        {
            if(k == randomNumberForTipsAtPauseAndlevelfailedScreen)
            {
                TipsListAtPauseScreen[k].SetActive(true);
                TipsListAtLevelFailedScreen[k].SetActive(true);
            }
            else
            {
                TipsListAtPauseScreen[k].SetActive(false);
                TipsListAtLevelFailedScreen[k].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns to scene 0 asynchronously behind the loading overlay.
    /// </summary>
    void goToHomeScreenFromEpisodeLevels()
    {
        // The same two steps as Escape on the 1-15 list.
        LoadingScreenToMainScreen.SetActive(true);
        asyncLoad_SubScreen=Application.LoadLevelAsync(0);
    }
}
