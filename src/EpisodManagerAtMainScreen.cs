using UnityEngine;
using PRIDALIN;

public class EpisodManagerAtMainScreen : MonoBehaviour {
	private AsyncOperation asyncLoad;//for lodding
	public PRIDALINAnimationCurve ShopScreenAnimations;
	
	public TestAnimation MainScreenAnimationButtonScriptOBJ;
	public Transform[] ButtonToAnimate_ShopScreen;
	public Vector3[] DestinationPosition_ShopScreen;
	public Vector3[] SourcePosition_ShopScreen;
	
	public GameObject RateMyAppPopUpMessage;
	public GameObject InAppPopMessage;
	public GameObject NoInternetConnectionPopMessage;
	public GameObject Episode2NotUnlockedPopMessage;
	public GameObject LoadingScreenPopMessage;
	
	public TextMesh[] LevelIndicatorTextAtLoadingScreen;//2 values to hold episod and level value
	
	public GameObject backButtonFromShopScreen;
	public Transform SecondaryCameraAtMainScreenPositionScreen,SecondaryCameraAtEpisodSelectionScreen,SecondaryCameraAtSettingScreen,SecondaryCameraAtShopScreen;
	
	public FaceBookShare fbScript_Object;
	public GameObject logoutButton;
	
	public GameObject Vibration_OFF_Button,Vibration_ON_Button;
	public GameObject Sound_OFF_Button,Sound_ON_Button;
	
	public static bool is_VibrationSupported ;//to check if device support or not
	public static bool is_VibrationOn = true;
	public static bool is_SoundOn = true;
	
	private int prefs_IntData;//temp var from managing data from prevoius game if user till not exited any game else retain this value  and is storeKitevent is include in others like below
	
	private int current_ScreenNumber_AtMainScreen;
	// 0 = main screen ,1 = holds episod( GoTo play screen ) , 2= holds setting screen , 3 = shopscreen , 4 = webview
	private string MouseClickObjectName;
	private RaycastHit hit;
	private Ray ray;
	public GameObject cam;
	public AudioManager audioManagerScriptReference;
	
	private string MouseClickDownObject;
	private float timeEscPressed = -100.0f;//i for back button press
	private bool toShowMoreView = true;
	
	public GameObject[] PurchasedIndicationText;
	public GameObject[] PurchaseButtons;
	
	public GameObject LockOfEpisode_2,UnlockAllLevels_Episode_2_OBJ;
	public GameObject InAppProcessingBG;
	
	public WebViewTest webObjectTest;
	private bool currentlyShowing;
	
	private Color buttonPressEffectColor = new Color(0.7f,0.7f,0.7f,1.0f);
	
	/// <summary>
	/// Runs before Start. Every key that Start and the rest of the game read is written here with a
	/// default of 0 when it is missing. It is also rewritten when PlayerPrefsX cannot read it back
	/// as an int. Keys that already hold a readable value are left as they are, so saved progress
	/// survives a restart.
	/// </summary>
	void Awake()
	{
		//below if else for , shows rate pop up only once when gets the exact number of popup 
		if(!PlayerPrefs.HasKey("CanShowRateUsPopUp") || !PlayerPrefsX.GetInt("CanShowRateUsPopUp" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("CanShowRateUsPopUp" , 0);
		}
		
		if(!PlayerPrefs.HasKey("RateUsCounter") || !PlayerPrefsX.GetInt("RateUsCounter" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("RateUsCounter" , 0);
		}
		
		//below we are holding flags of state of in app purchase of user when he start the game for first time it is initialized as no of product purchaed ,so they will again retain after restarted the game  so , onbject of this script is defalt in all scenes
		if(!PlayerPrefs.HasKey("Is_Purchased_FullVersion") || !PlayerPrefsX.GetInt("Is_Purchased_FullVersion" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Is_Purchased_FullVersion" , 0);
		}
		
		if(!PlayerPrefs.HasKey("Is_Purchased_RemoveIADD") || !PlayerPrefsX.GetInt("Is_Purchased_RemoveIADD" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Is_Purchased_RemoveIADD" , 0);
		}
		
		if(!PlayerPrefs.HasKey("Is_Purchased_Episode_2") || !PlayerPrefsX.GetInt("Is_Purchased_Episode_2" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Is_Purchased_Episode_2" , 0);
		}
		
		if(!PlayerPrefs.HasKey("Is_Purchased_AllLevels_Episode_1") || !PlayerPrefsX.GetInt("Is_Purchased_AllLevels_Episode_1" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Is_Purchased_AllLevels_Episode_1" , 0);
		}
		
		if(!PlayerPrefs.HasKey("Is_Purchased_AllLevels_Episode_2") || !PlayerPrefsX.GetInt("Is_Purchased_AllLevels_Episode_2" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Is_Purchased_AllLevels_Episode_2" , 0);
		}
		
		if(!PlayerPrefs.HasKey("TotalInAppPurchased") || !PlayerPrefsX.GetInt("TotalInAppPurchased" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("TotalInAppPurchased" , 0);
		}
		
		
		//below uploading max health remain too 
		for(int i = 1 ;i<=30;i++ )
		{
			if(!PlayerPrefs.HasKey("GS_MaxHealthRemaind_Episode_1_Level_"+i) || !PlayerPrefsX.GetInt("GS_MaxHealthRemaind_Episode_1_Level_"+i , out prefs_IntData))
			{
				// no key is found or value can't be retreave then take default value
				PlayerPrefsX.SetInt("GS_MaxHealthRemaind_Episode_1_Level_"+i , 0);
			}
		}
		
		for(int i = 1 ;i<=30;i++ )
		{
			if(!PlayerPrefs.HasKey("GS_MaxHealthRemaind_Episode_2_Level_"+i) || !PlayerPrefsX.GetInt("GS_MaxHealthRemaind_Episode_2_Level_"+i , out prefs_IntData))
			{
				// no key is found or value can't be retreave then take default value
				PlayerPrefsX.SetInt("GS_MaxHealthRemaind_Episode_2_Level_"+i , 0);
			}
		}
		
		if(!PlayerPrefs.HasKey("GS_SumOfMaxHealth_Episode_1") || !PlayerPrefsX.GetInt("GS_SumOfMaxHealth_Episode_1" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("GS_SumOfMaxHealth_Episode_1" , 0);
		}
		
		if(!PlayerPrefs.HasKey("GS_SumOfMaxHealth_Episode_2") || !PlayerPrefsX.GetInt("GS_SumOfMaxHealth_Episode_2" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("GS_SumOfMaxHealth_Episode_2" , 0);
		}
		
		
		//below uploading time remains in score list too 
		for(int i = 1 ;i<=30;i++ )
		{
			if(!PlayerPrefs.HasKey("GS_FastestParkingPoint_Epi_1_lvl_"+i) || !PlayerPrefsX.GetInt("GS_FastestParkingPoint_Epi_1_lvl_"+i , out prefs_IntData))
			{
				// no key is found or value can't be retreave then take default value
				PlayerPrefsX.SetInt("GS_FastestParkingPoint_Epi_1_lvl_"+i , 0);
			}
		}
		
		for(int i = 1 ;i<=30;i++ )
		{
			if(!PlayerPrefs.HasKey("GS_FastestParkingPoint_Epi_2_lvl_"+i) || !PlayerPrefsX.GetInt("GS_FastestParkingPoint_Epi_2_lvl_"+i , out prefs_IntData))
			{
				// no key is found or value can't be retreave then take default value
				PlayerPrefsX.SetInt("GS_FastestParkingPoint_Epi_2_lvl_"+i , 0);
			}
		}
		
		if(!PlayerPrefs.HasKey("GS_FastestTimeScoreToUpload_Epi_1") || !PlayerPrefsX.GetInt("GS_FastestTimeScoreToUpload_Epi_1" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("GS_FastestTimeScoreToUpload_Epi_1" , 0);
		}
		
		if(!PlayerPrefs.HasKey("GS_FastestTimeScoreToUpload_Epi_2") || !PlayerPrefsX.GetInt("GS_FastestTimeScoreToUpload_Epi_2" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("GS_FastestTimeScoreToUpload_Epi_2" , 0);
		}
		
		
		//below uploading aggregarteScore list too 
		for(int i = 0 ;i<=30;i++ )
		{
			if(!PlayerPrefs.HasKey("GS_HigestScore_Epi_1_lvl_"+i) || !PlayerPrefsX.GetInt("GS_HigestScore_Epi_1_lvl_"+i , out prefs_IntData))
			{
				// no key is found or value can't be retreave then take default value
				PlayerPrefsX.SetInt("GS_HigestScore_Epi_1_lvl_"+i , 0);
			}
		}
		
		if(!PlayerPrefs.HasKey("GS_AggregateHighScore_Epi_1") || !PlayerPrefsX.GetInt("GS_AggregateHighScore_Epi_1" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("GS_AggregateHighScore_Epi_1" , 0);
		}
		
		for(int i = 0 ;i<=30;i++ )
		{
			if(!PlayerPrefs.HasKey("GS_HigestScore_Epi_2_lvl_"+i) || !PlayerPrefsX.GetInt("GS_HigestScore_Epi_2_lvl_"+i , out prefs_IntData))
			{
				// no key is found or value can't be retreave then take default value
				PlayerPrefsX.SetInt("GS_HigestScore_Epi_2_lvl_"+i , 0);
			}
		}
		
		if(!PlayerPrefs.HasKey("GS_AggregateHighScore_Epi_2") || !PlayerPrefsX.GetInt("GS_AggregateHighScore_Epi_2" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("GS_AggregateHighScore_Epi_2" , 0);
		}
		
		

		if(!PlayerPrefs.HasKey("GS_CarParkingDominant") || !PlayerPrefsX.GetInt("GS_CarParkingDominant" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("GS_CarParkingDominant" , 0);
		}
		
		if(!PlayerPrefs.HasKey("GS_UttermostParkingPoints_Episod_1") || !PlayerPrefsX.GetInt("GS_UttermostParkingPoints_Episod_1" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("GS_UttermostParkingPoints_Episod_1" , 0);
		}
		
		if(!PlayerPrefs.HasKey("GS_UttermostParkingPoints_Episod_2") || !PlayerPrefsX.GetInt("GS_UttermostParkingPoints_Episod_2" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("GS_UttermostParkingPoints_Episod_2" , 0);
		}
		
		//hold highest played level number in each theme
		if(!PlayerPrefs.HasKey("Theme_1_LastHigestLevelPlayed") || !PlayerPrefsX.GetInt("Theme_1_LastHigestLevelPlayed" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_LastHigestLevelPlayed" , 0);
		}
		
		if(!PlayerPrefs.HasKey("Theme_2_LastHigestLevelPlayed") || !PlayerPrefsX.GetInt("Theme_2_LastHigestLevelPlayed" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_LastHigestLevelPlayed" , 0);
		}
		
		
		// The support flag is measured once, on the first run, and stored. Later runs trust the
		// stored value, so hardware changes are not picked up. When support is missing, both
		// vibration buttons are hidden here. Start only shows them again when
		// is_VibrationSupported is true.
		if(!PlayerPrefs.HasKey("is_DeviceSupports_Vibration") || !PlayerPrefsX.GetInt("is_DeviceSupports_Vibration" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			if(SystemInfo.supportsVibration)
			{
				PlayerPrefsX.SetInt("is_DeviceSupports_Vibration" , 1);
				
				is_VibrationSupported = true;
			}
			else
			{
				PlayerPrefsX.SetInt("is_DeviceSupports_Vibration" , 0);
				
				is_VibrationSupported = false;
				
				Vibration_OFF_Button.SetActive(false);
				Vibration_ON_Button.SetActive(false);
			}
			
		}
		else if(PlayerPrefsX.GetInt("is_DeviceSupports_Vibration" , out prefs_IntData))
		{
			if(prefs_IntData == 1)
			{
				is_VibrationSupported = true;
			}
			else
			{
				is_VibrationSupported = false;
				
				Vibration_OFF_Button.SetActive(false);
				Vibration_ON_Button.SetActive(false);
			}
		}
		
		
		
		
		
		// The star keys are written one by one. Each name must match what the level scenes read,
		// so any renamed key starts again from 0.
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_1") || !PlayerPrefsX.GetInt("Theme_1_Star_level_1" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_1" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_2") || !PlayerPrefsX.GetInt("Theme_1_Star_level_2" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_2" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_3") || !PlayerPrefsX.GetInt("Theme_1_Star_level_3" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_3" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_4") || !PlayerPrefsX.GetInt("Theme_1_Star_level_4" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_4" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_5") || !PlayerPrefsX.GetInt("Theme_1_Star_level_5" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_5" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_6") || !PlayerPrefsX.GetInt("Theme_1_Star_level_6" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_6" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_7") || !PlayerPrefsX.GetInt("Theme_1_Star_level_7" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_7" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_8") || !PlayerPrefsX.GetInt("Theme_1_Star_level_8" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_8" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_9") || !PlayerPrefsX.GetInt("Theme_1_Star_level_9" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_9" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_10") || !PlayerPrefsX.GetInt("Theme_1_Star_level_10" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_10" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_11") || !PlayerPrefsX.GetInt("Theme_1_Star_level_11" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_11" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_12") || !PlayerPrefsX.GetInt("Theme_1_Star_level_12" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_12" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_13") || !PlayerPrefsX.GetInt("Theme_1_Star_level_13" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_13" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_14") || !PlayerPrefsX.GetInt("Theme_1_Star_level_14" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_14" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_15") || !PlayerPrefsX.GetInt("Theme_1_Star_level_15" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_15" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_16") || !PlayerPrefsX.GetInt("Theme_1_Star_level_16" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_16" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_17") || !PlayerPrefsX.GetInt("Theme_1_Star_level_17" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_17" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_18") || !PlayerPrefsX.GetInt("Theme_1_Star_level_18" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_18" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_19") || !PlayerPrefsX.GetInt("Theme_1_Star_level_19" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_19" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_20") || !PlayerPrefsX.GetInt("Theme_1_Star_level_20" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_20" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_21") || !PlayerPrefsX.GetInt("Theme_1_Star_level_21" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_21" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_22") || !PlayerPrefsX.GetInt("Theme_1_Star_level_22" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_22" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_23") || !PlayerPrefsX.GetInt("Theme_1_Star_level_23" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_23" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_24") || !PlayerPrefsX.GetInt("Theme_1_Star_level_24" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_24" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_25") || !PlayerPrefsX.GetInt("Theme_1_Star_level_25" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_25" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_26") || !PlayerPrefsX.GetInt("Theme_1_Star_level_26" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_26" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_27") || !PlayerPrefsX.GetInt("Theme_1_Star_level_27" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_27" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_28") || !PlayerPrefsX.GetInt("Theme_1_Star_level_28" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_28" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_29") || !PlayerPrefsX.GetInt("Theme_1_Star_level_29" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_29" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_1_Star_level_30") || !PlayerPrefsX.GetInt("Theme_1_Star_level_30" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_1_Star_level_30" , 0);
		}
		
		
		
		
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_1") || !PlayerPrefsX.GetInt("Theme_2_Star_level_1" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_1" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_2") || !PlayerPrefsX.GetInt("Theme_2_Star_level_2" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_2" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_3") || !PlayerPrefsX.GetInt("Theme_2_Star_level_3" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_3" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_4") || !PlayerPrefsX.GetInt("Theme_2_Star_level_4" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_4" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_5") || !PlayerPrefsX.GetInt("Theme_2_Star_level_5" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_5" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_6") || !PlayerPrefsX.GetInt("Theme_2_Star_level_6" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_6" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_7") || !PlayerPrefsX.GetInt("Theme_2_Star_level_7" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_7" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_8") || !PlayerPrefsX.GetInt("Theme_2_Star_level_8" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_8" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_9") || !PlayerPrefsX.GetInt("Theme_2_Star_level_9" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_9" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_10") || !PlayerPrefsX.GetInt("Theme_2_Star_level_10" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_10" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_11") || !PlayerPrefsX.GetInt("Theme_2_Star_level_11" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_11" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_12") || !PlayerPrefsX.GetInt("Theme_2_Star_level_12" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_12" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_13") || !PlayerPrefsX.GetInt("Theme_2_Star_level_13" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_13" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_14") || !PlayerPrefsX.GetInt("Theme_2_Star_level_14" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_14" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_15") || !PlayerPrefsX.GetInt("Theme_2_Star_level_15" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_15" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_16") || !PlayerPrefsX.GetInt("Theme_2_Star_level_16" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_16" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_17") || !PlayerPrefsX.GetInt("Theme_2_Star_level_17" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_17" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_18") || !PlayerPrefsX.GetInt("Theme_2_Star_level_18" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_18" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_19") || !PlayerPrefsX.GetInt("Theme_2_Star_level_19" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_19" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_20") || !PlayerPrefsX.GetInt("Theme_2_Star_level_20" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_20" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_21") || !PlayerPrefsX.GetInt("Theme_2_Star_level_21" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_21" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_22") || !PlayerPrefsX.GetInt("Theme_2_Star_level_22" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_22" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_23") || !PlayerPrefsX.GetInt("Theme_2_Star_level_23" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_23" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_24") || !PlayerPrefsX.GetInt("Theme_2_Star_level_24" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_24" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_25") || !PlayerPrefsX.GetInt("Theme_2_Star_level_25" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_25" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_26") || !PlayerPrefsX.GetInt("Theme_2_Star_level_26" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_26" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_27") || !PlayerPrefsX.GetInt("Theme_2_Star_level_27" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_27" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_28") || !PlayerPrefsX.GetInt("Theme_2_Star_level_28" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_28" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_29") || !PlayerPrefsX.GetInt("Theme_2_Star_level_29" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_29" , 0);
		}
		if(!PlayerPrefs.HasKey("Theme_2_Star_level_30") || !PlayerPrefsX.GetInt("Theme_2_Star_level_30" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Theme_2_Star_level_30" , 0);
		}
		
		
		// One save after all the defaults, so a first run writes everything in a single flush.
		PlayerPrefsX.Save();
		
	}
	
	
	/// <summary>
	/// Hides every popup before the first frame, so only the main screen is visible. Purchase flags
	/// are then turned into UI state, the camera is placed on the main screen, and the toggles are
	/// synced to the static sound and vibration settings. The statics outlive scene reloads, so
	/// returning from an episode restores the last choice.
	/// </summary>
	void Start()
	{
		
		int screenWidth = 1000;
		// Height follows the width and the aspect ratio, so the picture keeps its shape. For
		// example, with an aspect ratio of 1.6 the height is 1000 / 1.6 = 625, and the cast to int
		// drops any fraction.
		int screenHeight = (int)(screenWidth / PRIDALIN.UI.aspectRatio);
		// The true argument asks for full screen. The 30 is the preferred refresh rate.
		Screen.SetResolution(screenWidth, screenHeight, true, 30);

		backButtonFromShopScreen.SetActive(true);
		InAppProcessingBG.SetActive(false);
		InAppPopMessage.SetActive(false);
		NoInternetConnectionPopMessage.SetActive(false);
		RateMyAppPopUpMessage.SetActive(false);
		Episode2NotUnlockedPopMessage.SetActive(false);
		LoadingScreenPopMessage.SetActive(false);
		
		// The logout button state is checked after a delay, which gives the Facebook SDK time to
		// initialise. checkForFbLoogOut swallows any exception raised before then.
		Invoke("checkForFbLoogOut" , 2.0f);
		
		// This must run after Awake, which is where the purchase keys get their defaults.
		checkForAllInAppPerchasedOrNot();
		
		
		current_ScreenNumber_AtMainScreen = 0;
		cam.transform.position = SecondaryCameraAtMainScreenPositionScreen.position;
		
		if(is_VibrationSupported)
		{
			if(is_VibrationOn)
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
		
		if(is_SoundOn)
		{
			Sound_OFF_Button.SetActive(false);
			Sound_ON_Button.SetActive(true);
			
			// AudioListener.volume is global, so this mutes or unmutes every sound in the scene.
			AudioListener.volume = 1;
		}
		else
		{
			Sound_OFF_Button.SetActive(true);
			Sound_ON_Button.SetActive(true);
			AudioListener.volume = 0;
		}
	}
	
	/// <summary>
	/// Handles the yes/no exit dialog. The listener is removed first, so a dialog that is later
	/// reopened does not stack handlers and fire twice. YES quits the application. NO only resets
	/// toShowMoreView.
	/// </summary>
	private void OnDialogClose(CEvent e)
	{
		//To remove the listener when dialog is closed
		(e.dispatcher as AndroidDialog).removeEventListener("complete",new DataEventHandlerFunction(OnDialogClose));
		switch((AndroidDialogResult)e.data)
		{
		case AndroidDialogResult.YES:
			Application.Quit ();
			break;
		case AndroidDialogResult.NO:
			toShowMoreView = true;
			break;
		}
	}
	
	private void HideWebView()
	{
		print("HideWebView Called");
		this.currentlyShowing = false;
		this.webObjectTest.DeactivateWebView();
		
		// Closing the web view goes straight to the exit confirmation.
		AndroidDialog dialog = AndroidDialog.Create("Alert!!", "Are you sure you want to exit?");
		dialog.addEventListener("complete",new DataEventHandlerFunction(OnDialogClose));
	}
	
	
	
	/// <summary>
	/// Each frame does two things. The back key steps from the episode or settings screen back to
	/// the main screen, and on the main screen it asks to exit. A tap counts only when the same
	/// collider name is under the pointer on both press and release. That lets a user cancel a tap
	/// by dragging off a button.
	/// </summary>
	void Update()
	{
		if ( InputX.GetKeyDown( KeyCode.Escape ) ) 
		{
			// Screens 3 and 4 have no back-key branch, so Escape does nothing there.
			if( current_ScreenNumber_AtMainScreen == 0 )
			{
				//yes no box here if yes quit no do nothing or return
				AndroidDialog dialog = AndroidDialog.Create("Alert!!", "Are you sure you want to exit?");
				dialog.addEventListener("complete",new DataEventHandlerFunction(OnDialogClose));
			}
			else if(current_ScreenNumber_AtMainScreen == 1)
			{
				cam.transform.position = SecondaryCameraAtMainScreenPositionScreen.position;
				current_ScreenNumber_AtMainScreen = 0;
			}
			else if(current_ScreenNumber_AtMainScreen == 2)
			{
				cam.transform.position = SecondaryCameraAtMainScreenPositionScreen.position;
				current_ScreenNumber_AtMainScreen = 0;
			}
		}
		
		
		// While the web view is showing, presses are ignored. Because MouseClickDownObject is not
		// set, a later release cannot match any button.
		if(!currentlyShowing) //to disable mouse click for environment
		{
			if(Input.GetMouseButtonDown(0)) //for holding object name at mouse press
			{
				RaycastHit holdinghit;
				Ray holdingray = cam.camera.ScreenPointToRay(Input.mousePosition);
				// This is cleared before each raycast, so a press on empty space cannot reuse the
				// name from an earlier press.
				MouseClickDownObject = null;
				if(Physics.Raycast(holdingray, out holdinghit))
				{
					MouseClickDownObject = holdinghit.collider.name;
					
					if(holdinghit.transform.tag == "GUIButtons")
					{
						// Tints pressed GUI buttons grey. No code here restores the colour on
						// release.
						holdinghit.collider.renderer.material.color = buttonPressEffectColor;
					}
					
					
				}
			}
		}
		
		
		
		
		// Releases are handled even while the web view shows, but they need a down name recorded
		// outside that state to act.
		if(Input.GetMouseButtonUp(0))
		{
			ray = cam.camera.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit))
			{
				MouseClickObjectName = hit.collider.name;
				
				// The screen numbers are 0 main, 1 episodes, 2 settings and 3 shop. A button only
				// acts while its own screen is current, even when colliders from other screens are
				// hit.
				switch (current_ScreenNumber_AtMainScreen)
				{
				case 0://at main screen
					if(MouseClickObjectName == "Button_GoToPlay"  && MouseClickDownObject == "Button_GoToPlay")
					{
						cam.transform.position = SecondaryCameraAtEpisodSelectionScreen.position;
						current_ScreenNumber_AtMainScreen = 1;
						// Makes sure no loading popup left from an earlier visit covers the
						// episode screen.
						LoadingScreenPopMessage.SetActive(false);
						//below task for text to stop animation at button relesed
						MainScreenAnimationButtonScriptOBJ.stopAllAnimationOfMainScreenAtTimeOfLeave();
					}
					else if(MouseClickObjectName == "Button_GoSetting" && MouseClickDownObject == "Button_GoSetting")
					{
						cam.transform.position = SecondaryCameraAtSettingScreen.position;
						current_ScreenNumber_AtMainScreen = 2;
						//below task for text to stop animation at button relesed
						MainScreenAnimationButtonScriptOBJ.stopAllAnimationOfMainScreenAtTimeOfLeave();
					}
					else if(MouseClickObjectName == "Button_ShopScreen"  && MouseClickDownObject == "Button_ShopScreen")
					{
						cam.transform.position = SecondaryCameraAtShopScreen.position;
						current_ScreenNumber_AtMainScreen = 3;
						settingUpButtonReadyAtShopScreenAnimation();
						//below task for text to stop animation at button relesed
						MainScreenAnimationButtonScriptOBJ.stopAllAnimationOfMainScreenAtTimeOfLeave();
					}
					else if(MouseClickObjectName == "Button_GoGameCenter"  && MouseClickDownObject == "Button_GoGameCenter")
					{
						MainScreenAnimationButtonScriptOBJ.stopAllAnimationOfMainScreenAtTimeOfLeave();
					}
					else if(MouseClickObjectName == "Button_GoFacebook" && MouseClickDownObject == "Button_GoFacebook")
					{
						// Posting is tried only when some network is reachable. Any exception from
						// the Facebook call is swallowed, so a failed share leaves the menu
						// running.
						if(Application.internetReachability != NetworkReachability.NotReachable)
						{
							try
							{
								fbScript_Object.PostOnFb();
							}
							catch{}
						}
						else
						{
							NoInternetConnectionPopMessage.SetActive(true);
						}
						
						//below task for text to stop animation at button relesed
						MainScreenAnimationButtonScriptOBJ.stopAllAnimationOfMainScreenAtTimeOfLeave();
					}
					else if(MouseClickObjectName == "Button_OK_NoInterNet"  && MouseClickDownObject == "Button_OK_NoInterNet")
					{
						NoInternetConnectionPopMessage.SetActive(false);
					}
					else if(MouseClickObjectName == "Button_Rate"  && MouseClickDownObject == "Button_Rate")
					{
						Application.OpenURL ("market://details?id=com.eltetix.CrazyCarParking");
						RateMyAppPopUpMessage.SetActive(false);
					}
					else if(MouseClickObjectName == "Button_NotNow" && MouseClickDownObject == "Button_NotNow")
					{
						RateMyAppPopUpMessage.SetActive(false);
					}
					else if(MouseClickObjectName == "Button_Never"  && MouseClickDownObject == "Button_Never")
					{
						// A stored 1 marks the rate popup as declined for good, and it is saved at
						// once so the choice survives a crash.
						PlayerPrefsX.SetInt("CanShowRateUsPopUp" , 1);
						PlayerPrefsX.Save();
						RateMyAppPopUpMessage.SetActive(false);
					}
					break;
				case 1:// in episode screen
					// Loading starts on release, and the loading popup is shown before the async
					// load begins.
					if(MouseClickObjectName == "Button_Episod_1"  && MouseClickDownObject == "Button_Episod_1")
					{
						//loading episod_1
						loadingEpisode_1();
					}
					else if(MouseClickObjectName == "Button_Episod_2" && MouseClickDownObject == "Button_Episod_2"  )
					{
						//loading episod_2
						loadingEpisode_2();
					}
					else if(MouseClickObjectName == "Button_GoBackToMainScreen"  && MouseClickDownObject == "Button_GoBackToMainScreen")
					{
						cam.transform.position = SecondaryCameraAtMainScreenPositionScreen.position;
						current_ScreenNumber_AtMainScreen = 0;
					}
					break;
				case 2:// at settings
					if(MouseClickObjectName == "Button_GoBackToMainScreen"  && MouseClickDownObject == "Button_GoBackToMainScreen")
					{
						cam.transform.position = SecondaryCameraAtMainScreenPositionScreen.position;
						current_ScreenNumber_AtMainScreen = 0;
					}
					else if(MouseClickObjectName == "Button_Vibrate_OFF"  && MouseClickDownObject == "Button_Vibrate_OFF")
					{
						// The OFF button is the one visible while vibration is off, so pressing it
						// turns vibration on.
						is_VibrationOn = true;
						Vibration_OFF_Button.SetActive(false);
						Vibration_ON_Button.SetActive(true);
					}
					else if(MouseClickObjectName == "Button_Vibrate_ON"  && MouseClickDownObject == "Button_Vibrate_ON")
					{
						is_VibrationOn = false;
						Vibration_OFF_Button.SetActive(true);
						Vibration_ON_Button.SetActive(true);
					}
					else if(MouseClickObjectName == "Button_Sound_OFF"  && MouseClickDownObject == "Button_Sound_OFF")
					{
						is_SoundOn = true;
						Sound_OFF_Button.SetActive(false);
						Sound_ON_Button.SetActive(true);
						AudioListener.volume = 1;
					}
					else if(MouseClickObjectName == "Button_Sound_ON"  && MouseClickDownObject == "Button_Sound_ON")
					{
						is_SoundOn = false;
						Sound_OFF_Button.SetActive(true);
						Sound_ON_Button.SetActive(true);
						AudioListener.volume = 0;
					}
					else if(MouseClickObjectName == "Button_LogOutFB"  && MouseClickDownObject == "Button_LogOutFB")
					{
						fbScript_Object.CallFBLogOut();
						
						// Logout is not treated as instant. The button state is checked again
						// after the same delay as at startup.
						Invoke("checkForFbLoogOut" , 2.0f);
					}
					else if(MouseClickObjectName == "Button_MoreGames"  && MouseClickDownObject == "Button_MoreGames")
					{
						Application.OpenURL ("http://www.eltetix.com/");
					}
					break;
				case 3:
					if(MouseClickObjectName == "Button_GoBackToMainScreen"  && MouseClickDownObject == "Button_GoBackToMainScreen")
					{
						// Stops any pending shop animation, so it cannot start after the player
						// has left the shop.
						CancelInvoke("ShopScreenAnimation");
						
						cam.transform.position = SecondaryCameraAtMainScreenPositionScreen.position;
						current_ScreenNumber_AtMainScreen = 0;
					}
					else if(MouseClickObjectName == "Button_Buy_FullVirson"  && MouseClickDownObject == "Button_Buy_FullVirson")
					{
						// The number selects the product for StoreKitEventListener: 1 full
						// version, 2 remove ads, 3 episode 2, 4 all levels of episode 1, 5 all
						// levels of episode 2, 6 restore. The processing background stays up until
						// StoreKitEventListener hides it on the store's answer.
						StoreKitEventListener.productNumberCounter = 1;
						string[] productsKey = {"com.eltetix.CrazyCarParking.FullVersion"};
						InAppProcessingBG.SetActive(true);
						StoreKitBinding.purchaseProduct(productsKey[0], 1);
						
					}
					else if(MouseClickObjectName == "Button_Buy_RemoveIAd"  && MouseClickDownObject == "Button_Buy_RemoveIAd")
					{
						StoreKitEventListener.productNumberCounter = 2;
						string[] productsKey = {"com.eltetix.CrazyCarParking.RemoveAd"};
						InAppProcessingBG.SetActive(true);
						StoreKitBinding.purchaseProduct(productsKey[0], 1);
					}
					else if(MouseClickObjectName == "Button_Buy_Episod_2" && MouseClickDownObject == "Button_Buy_Episod_2")
					{
						StoreKitEventListener.productNumberCounter = 3;
						string[] productsKey = {"com.eltetix.CrazyCarParking.BuyEpisode2"};
						InAppProcessingBG.SetActive(true);
						StoreKitBinding.purchaseProduct(productsKey[0], 1);
					}
					else if(MouseClickObjectName == "Button_Buy_Episod_1_AllLevels"  && MouseClickDownObject == "Button_Buy_Episod_1_AllLevels")
					{
						StoreKitEventListener.productNumberCounter = 4;
						string[] productsKey = {"com.eltetix.CrazyCarParking.UnlockAllLevelEpisode1"};
						InAppProcessingBG.SetActive(true);
						StoreKitBinding.purchaseProduct(productsKey[0], 1);
					}
					else if(MouseClickObjectName == "Button_Buy_Episod_2_AllLevels"  && MouseClickDownObject == "Button_Buy_Episod_2_AllLevels")
					{
						StoreKitEventListener.productNumberCounter = 5;
						string[] productsKey = {"com.eltetix.CrazyCarParking.UnlockAllLevelEpisode2"};
						InAppProcessingBG.SetActive(true);
						StoreKitBinding.purchaseProduct(productsKey[0], 1);
					}
					else if(MouseClickObjectName == "Button_Buy_RestorePurchase"  && MouseClickDownObject == "Button_Buy_RestorePurchase")
					{
						StoreKitEventListener.productNumberCounter = 6;
						InAppProcessingBG.SetActive(true);
						StoreKitBinding.restoreCompletedTransactions();
					}
					else if(MouseClickObjectName == "Button_OK"  && MouseClickDownObject == "Button_OK")
					{
						InAppPopMessage.SetActive(false);
					}
					break;
				}
				//audio play at button clicked
				audioManagerScriptReference.playButtonPressSound();
			}
		}
	}
	
	/// <summary>
	/// Shows the logout button only while logged in to Facebook. Any exception, for example when
	/// the SDK is not yet initialised, leaves the button unchanged.
	/// </summary>
	public void checkForFbLoogOut()
	{
		
		try
		{
			if(FB.IsLoggedIn)
			{
				logoutButton.SetActive(true);
			}
			else
			{
				logoutButton.SetActive(false);
			}
		}
		catch{}
	}
	
	/// <summary>
	/// Both texts show the episode number, 1 in red and 1 in yellow. Scene index 1 in the build
	/// settings must be episode 1.
	/// </summary>
	private void loadingEpisode_1()
	{
		LevelIndicatorTextAtLoadingScreen[0].text = "<color=red>1</color>";
		LevelIndicatorTextAtLoadingScreen[1].text = "<color=yellow>1</color>";
		LoadingScreenPopMessage.SetActive(true);
		// The handle is kept in asyncLoad, and the scene switches once loading completes.
		asyncLoad = Application.LoadLevelAsync(1);
	}
	private void loadingEpisode_2()
	{
		LevelIndicatorTextAtLoadingScreen[0].text = "<color=red>2</color>";
		LevelIndicatorTextAtLoadingScreen[1].text = "<color=yellow>2</color>";
		LoadingScreenPopMessage.SetActive(true);
		// Scene index 2 in the build settings must be episode 2. No purchase check is made here.
		asyncLoad = Application.LoadLevelAsync(2);
	}
	
	/// <summary>
	/// Turns the stored purchase flags into StoreKitEventListener statics and shop UI state. The
	/// array indices are 0 full version, 1 remove ads, 2 episode 2, 3 all levels episode 1 and 4
	/// all levels episode 2. A missing or unreadable key is reset to 0 and saved, and its UI is
	/// left as the scene set it. Values other than 0 or 1 change nothing.
	/// </summary>
	private void checkForAllInAppPerchasedOrNot()
	{
		//checking for full version
		if(!PlayerPrefs.HasKey("Is_Purchased_FullVersion") || !PlayerPrefsX.GetInt("Is_Purchased_FullVersion" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Is_Purchased_FullVersion" , 0);
			PlayerPrefsX.Save();
		}
		else if(PlayerPrefsX.GetInt("Is_Purchased_FullVersion" , out prefs_IntData))
		{
			if(prefs_IntData == 0)
			{
				StoreKitEventListener.is_FullVersion_purchased = false;
				PurchasedIndicationText[0].SetActive(false);
				PurchaseButtons[0].SetActive(true);
			}
			else if(prefs_IntData == 1)
			{
				StoreKitEventListener.is_FullVersion_purchased = true;
				StoreKitEventListener.is_iAdd_purchase = true;
				StoreKitEventListener.is_UnlockEpisode_2_purchased = true;
				StoreKitEventListener.is_UnlockAllLevels_1_purchased = true;
				StoreKitEventListener.is_UnlockAllLevels_2_purchased = true;
				
				UnlockAllLevels_Episode_2_OBJ.SetActive(true);
				LockOfEpisode_2.SetActive(false);
				
				//indication text and button setting up
				PurchasedIndicationText[0].SetActive(true);
				PurchaseButtons[0].SetActive(false);
				
				
				PurchasedIndicationText[1].SetActive(true);
				PurchaseButtons[1].SetActive(false);
				
				PurchasedIndicationText[2].SetActive(true);
				PurchaseButtons[2].SetActive(false);
				
				PurchasedIndicationText[3].SetActive(true);
				PurchaseButtons[3].SetActive(false);
				
				PurchasedIndicationText[4].SetActive(true);
				PurchaseButtons[4].SetActive(false);
				
				
				
			}
		}
		
		
		if(!PlayerPrefs.HasKey("Is_Purchased_RemoveIADD") || !PlayerPrefsX.GetInt("Is_Purchased_RemoveIADD" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Is_Purchased_RemoveIADD" , 0);
			PlayerPrefsX.Save();
		}
		else if(PlayerPrefsX.GetInt("Is_Purchased_RemoveIADD" , out prefs_IntData))
		{
			if(prefs_IntData == 0)
			{
				StoreKitEventListener.is_iAdd_purchase = false;
				PurchasedIndicationText[1].SetActive(false);
				PurchaseButtons[1].SetActive(true);
			}
			else if(prefs_IntData == 1)
			{
				StoreKitEventListener.is_iAdd_purchase = true;
				PurchasedIndicationText[1].SetActive(true);
				PurchaseButtons[1].SetActive(false);
			}
		}
		
		//checking for episode 2
		if(!PlayerPrefs.HasKey("Is_Purchased_Episode_2") || !PlayerPrefsX.GetInt("Is_Purchased_Episode_2" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Is_Purchased_Episode_2" , 0);
			PlayerPrefsX.Save();
		}
		else if(PlayerPrefsX.GetInt("Is_Purchased_Episode_2" , out prefs_IntData))
		{
			if(prefs_IntData == 0)
			{
				StoreKitEventListener.is_UnlockEpisode_2_purchased = false;
				PurchasedIndicationText[2].SetActive(false);
				PurchaseButtons[2].SetActive(true);
				
				LockOfEpisode_2.SetActive(true);
				UnlockAllLevels_Episode_2_OBJ.SetActive(false);
			}
			else if(prefs_IntData == 1)
			{
				StoreKitEventListener.is_UnlockEpisode_2_purchased = true;
				PurchasedIndicationText[2].SetActive(true);
				PurchaseButtons[2].SetActive(false);
				
				LockOfEpisode_2.SetActive(false);
				UnlockAllLevels_Episode_2_OBJ.SetActive(true);
			}
		}
		
		if(!PlayerPrefs.HasKey("Is_Purchased_AllLevels_Episode_1") || !PlayerPrefsX.GetInt("Is_Purchased_AllLevels_Episode_1" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Is_Purchased_AllLevels_Episode_1" , 0);
			PlayerPrefsX.Save();
		}
		else if(PlayerPrefsX.GetInt("Is_Purchased_AllLevels_Episode_1" , out prefs_IntData))
		{
			if(prefs_IntData == 0)
			{
				StoreKitEventListener.is_UnlockAllLevels_1_purchased = false;
				PurchasedIndicationText[3].SetActive(false);
				PurchaseButtons[3].SetActive(true);
			}
			else if(prefs_IntData == 1)
			{
				StoreKitEventListener.is_UnlockAllLevels_1_purchased = true;
				PurchasedIndicationText[3].SetActive(true);
				PurchaseButtons[3].SetActive(false);
			}
		}
		
		if(!PlayerPrefs.HasKey("Is_Purchased_AllLevels_Episode_2") || !PlayerPrefsX.GetInt("Is_Purchased_AllLevels_Episode_2" , out prefs_IntData))
		{
			// no key is found or value can't be retreave then take default value
			PlayerPrefsX.SetInt("Is_Purchased_AllLevels_Episode_2" , 0);
			PlayerPrefsX.Save();
		}
		else if(PlayerPrefsX.GetInt("Is_Purchased_AllLevels_Episode_2" , out prefs_IntData))
		{
			if(prefs_IntData == 0)
			{
				StoreKitEventListener.is_UnlockAllLevels_2_purchased = false;
				PurchasedIndicationText[4].SetActive(false);
				PurchaseButtons[4].SetActive(true);
			}
			else if(prefs_IntData == 1)
			{
				StoreKitEventListener.is_UnlockAllLevels_2_purchased = true;
				PurchasedIndicationText[4].SetActive(true);
				PurchaseButtons[4].SetActive(false);
			}
		}
	}
	
	
	
	/// <summary>
	/// Stops any running bounce on the six shop buttons and puts each back at its source position.
	/// It then schedules the bounce 0.1 s later. The earlier invoke is cancelled first, so repeated
	/// calls do not queue several animations. All three arrays need at least six entries.
	/// </summary>
	private void settingUpButtonReadyAtShopScreenAnimation()  //call at 0.1f its reset all button for shopscreen
	{
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations(ButtonToAnimate_ShopScreen[0]);//shop button shifting
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations(ButtonToAnimate_ShopScreen[1]);
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations(ButtonToAnimate_ShopScreen[2]);
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations(ButtonToAnimate_ShopScreen[3]);
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations(ButtonToAnimate_ShopScreen[4]);
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations(ButtonToAnimate_ShopScreen[5]);
		
		ButtonToAnimate_ShopScreen[0].localPosition = SourcePosition_ShopScreen[0];
		ButtonToAnimate_ShopScreen[1].localPosition = SourcePosition_ShopScreen[1];
		ButtonToAnimate_ShopScreen[2].localPosition = SourcePosition_ShopScreen[2];
		ButtonToAnimate_ShopScreen[3].localPosition = SourcePosition_ShopScreen[3];
		ButtonToAnimate_ShopScreen[4].localPosition = SourcePosition_ShopScreen[4];
		ButtonToAnimate_ShopScreen[5].localPosition = SourcePosition_ShopScreen[5];
		
		//finally animation Start which bounces the buttons of the shop screen
		CancelInvoke("ShopScreenAnimation");

		Invoke("ShopScreenAnimation" , 0.1f);
	}
	
	
	
	/// <summary>
	/// Moves the six buttons to their destinations. The start delays are 0.1 s apart at first and
	/// then 0.3 s apart, from 0.1 s up to 1.6 s, so the buttons arrive one after another. Buttons 2
	/// and 3 get a vector weighted on y, and the others one weighted on x.
	/// </summary>
	private void ShopScreenAnimation()
	{
		
		PRIDALIN.Animation2D.DoAnimate(ButtonToAnimate_ShopScreen[0] , DestinationPosition_ShopScreen[0] ,PRIDALIN.Animation2D.AnimationMode.GoTo,false,0.1f , ShopScreenAnimations, 1.0f,new Vector3(10.0f,1.0f,0));
		PRIDALIN.Animation2D.DoAnimate(ButtonToAnimate_ShopScreen[1] , DestinationPosition_ShopScreen[1] ,PRIDALIN.Animation2D.AnimationMode.GoTo,false,0.4f , ShopScreenAnimations, 1.0f,new Vector3(10.0f,1.0f,0));
		PRIDALIN.Animation2D.DoAnimate(ButtonToAnimate_ShopScreen[2] , DestinationPosition_ShopScreen[2] ,PRIDALIN.Animation2D.AnimationMode.GoTo,false,0.7f , ShopScreenAnimations, 1.0f,new Vector3(1.0f,10.0f,0));
		PRIDALIN.Animation2D.DoAnimate(ButtonToAnimate_ShopScreen[3] , DestinationPosition_ShopScreen[3] ,PRIDALIN.Animation2D.AnimationMode.GoTo,false,1.0f , ShopScreenAnimations, 1.0f,new Vector3(1.0f,10.0f,0));
		PRIDALIN.Animation2D.DoAnimate(ButtonToAnimate_ShopScreen[4] , DestinationPosition_ShopScreen[4] ,PRIDALIN.Animation2D.AnimationMode.GoTo,false,1.3f , ShopScreenAnimations, 1.0f,new Vector3(10.0f,1.0f,0));
		PRIDALIN.Animation2D.DoAnimate(ButtonToAnimate_ShopScreen[5] , DestinationPosition_ShopScreen[5] ,PRIDALIN.Animation2D.AnimationMode.GoTo,false,1.6f , ShopScreenAnimations, 1.0f,new Vector3(10.0f,1.0f,0));
	}
	
	
	/// <summary>
	/// Each score is read only when the network is reachable, and only if the stored value is above
	/// 0. The default of 0 written in Awake therefore never passes.
	/// </summary>
	private void uploadScoreToGameCenterAtPressOfGameCenterButton()
	{
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			if(PlayerPrefsX.GetInt("GS_CarParkingDominant" , out prefs_IntData) && prefs_IntData > 0)
			{
			}
			
			if(PlayerPrefsX.GetInt("GS_UttermostParkingPoints_Episod_1" , out prefs_IntData) && prefs_IntData > 0)
			{
			}
			
			if(PlayerPrefsX.GetInt("GS_SumOfMaxHealth_Episode_1" , out prefs_IntData) && prefs_IntData > 0)
			{
			}
			
			if(PlayerPrefsX.GetInt("GS_FastestTimeScoreToUpload_Epi_1" , out prefs_IntData) && prefs_IntData > 0)
			{
			}
			
			if(PlayerPrefsX.GetInt("GS_AggregateHighScore_Epi_1" , out prefs_IntData) && prefs_IntData > 0)
			{
			}
			
			
			if(PlayerPrefsX.GetInt("GS_UttermostParkingPoints_Episod_2" , out prefs_IntData) && prefs_IntData > 0)
			{
			}
			
			if(PlayerPrefsX.GetInt("GS_SumOfMaxHealth_Episode_2" , out prefs_IntData) && prefs_IntData > 0)
			{
			}
			
			if(PlayerPrefsX.GetInt("GS_FastestTimeScoreToUpload_Epi_2" , out prefs_IntData) && prefs_IntData > 0)
			{
			}
			
			if(PlayerPrefsX.GetInt("GS_AggregateHighScore_Epi_2" , out prefs_IntData) && prefs_IntData > 0)
			{
			}
		}
		
	}
}
