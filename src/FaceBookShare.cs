using UnityEngine;
using System;
using System.Collections.Generic;

using Facebook;
using PRIDALIN;

/// <summary>
/// Shares the player's combined high score to the feed. If the player is not logged in, it starts a
/// login instead.
/// </summary>
public class FaceBookShare:MonoBehaviour {

	public GameObject logOutButton;

	private string lastResponse = string.Empty;
	public string ApiQuery = string.Empty;

	private int myScoreToShare;
	private int prefs_IntData;

	// For FB Feed
	public string FeedToId = string.Empty;
	public string FeedLink = string.Empty;
	public string FeedLinkName = string.Empty;
	public string FeedLinkCaption = string.Empty;
	public string FeedLinkDescription = string.Empty;
	public string FeedPicture = string.Empty;
	public string FeedMediaSource = string.Empty;
	public string FeedActionName = string.Empty;
	public string FeedActionLink = string.Empty;
	public string FeedReference = string.Empty;
	public bool IncludeFeedProperties = false;
	private Dictionary<string,string[]> FeedProperties = new Dictionary<string, string[]>();
	
	// Texture Data Resposnce
	private Texture2D lastResponseTexture;

	/// <summary>
	/// Set in Start, so it stays null until this object's Start has run.
	/// </summary>
	public static FaceBookShare Instance;

	private bool isInit;

	private void Start(){

		Instance = this;

		// calling FBInit
		CallFBInit();

	}


	/// <summary>
	/// Initializing FB !! 
	/// Called by onStart()
	/// </summary>
	private void CallFBInit() {
		// When init completes, OnInitComplete marks isInit and asks the main-screen manager to
		// refresh the login status. OnHideUnity only logs.
		FB.Init(this.OnInitComplete, this.OnHideUnity, null);
	}
		
	private void OnInitComplete()
	{
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
		isInit = true;
		
		// If For Condition:: To Inform The User About The Current Connectivity Status of Facebook & User!!!
		EpisodManagerAtMainScreen ref_For_EpisodManagerAtMainScreen = GameObject.FindObjectOfType(typeof(EpisodManagerAtMainScreen)) as EpisodManagerAtMainScreen;
		// The manager is absent outside the main screen, and then the status refresh is skipped.
		if(ref_For_EpisodManagerAtMainScreen)
		{
			ref_For_EpisodManagerAtMainScreen.checkForFbLoogOut();
		}
	}

	private void OnHideUnity(bool isGameShown) {
		Debug.Log("Is game showing? " + isGameShown);
	}

	/// <summary>
	/// FB Login Here!!
	/// </summary>
	private void CallFBLogin() { 
		// Asks for email and publishing permissions. LoginCallback shows the logout button only on
		// a successful login.
		FB.Login("email,publish_actions", LoginCallback); 
	}

	private void LoginCallback(FBResult result){
		if(result.Error != null){
			lastResponse = "Error Response:\n" + result.Error;
			Debug.Log("OOps!! Some Thing GoseWrong!! Error Occured!!");
		}
		else if(!FB.IsLoggedIn){
			Debug.Log("Loging Cancled By User..Please Try Again Later!!");
			lastResponse = "Login cancelled by Player";
		}else{
			logOutButton.SetActive(true);
			Debug.Log("Log-in Successfull !! You Are Ready To Share Your Post!! ");
		}
	}

	/// <summary>
	/// Calls the Facebook LogOut.
	/// </summary>
	public void CallFBLogOut() { 
		// Without network the logout is skipped. Any exception from FB.Logout is swallowed.
		if(Application.internetReachability == NetworkReachability.NotReachable){
			// No Net Hence Not Posting Anything on facebook!!
			return;
		}
		try{
			FB.Logout();
		}
		catch{}
	}

	/// <summary>
	/// Calls the FB Feed.
	/// </summary>
	private void CallFBFeed() { 
		// Extra feed properties go out only when IncludeFeedProperties is set; otherwise null is
		// passed.
		Dictionary<string,string[]> feedPropdic=null;
		if(IncludeFeedProperties){
			feedPropdic=FeedProperties;
		}


		// Reset on every call so repeated shares don't add up. Each episode adds its stored
		// aggregate only if the key exists and reads back, e.g. 1200 + 800 = 2000.
		myScoreToShare=0;
		
		// Level Wise Score Calculation and Managing
		// Current Episod 


		// ====================== LEVEL 1 ::::: Episod :::1
		if(!PlayerPrefs.HasKey("GS_AggregateHighScore_Epi_1") || !PlayerPrefsX.GetInt("GS_AggregateHighScore_Epi_1", out prefs_IntData)){
			// No Level and Hence No Condition Responsing.
		}
		else{
			// 1. Receiving LevelsCompletedPlayerPrefs Data::
			if(PlayerPrefsX.GetInt("GS_AggregateHighScore_Epi_1", out prefs_IntData)){
				// Totla Score Adding!!
				myScoreToShare+=prefs_IntData;
			}
		}
		// ====================== LEVEL 2 :::: Episod :::2
		if(!PlayerPrefs.HasKey("GS_AggregateHighScore_Epi_2") || !PlayerPrefsX.GetInt("GS_AggregateHighScore_Epi_2", out prefs_IntData)){
			// No Level and Hence No Condition Responsing.
		}
		else{
			// 1. Receiving LevelsCompletedPlayerPrefs Data::
			if(PlayerPrefsX.GetInt("GS_AggregateHighScore_Epi_2", out prefs_IntData)){
				// Totla Score Adding!!
				myScoreToShare+=prefs_IntData;
			}
		}

		// Rebuilt on every share from the total just computed, overwriting any inspector value.
		FeedLinkDescription = "Beat My Aggregate High Score : "+myScoreToShare+" \n Download 3d Crazy Car Parking. Its so Fun Game I had ever Seen and Its Free!! Enjoyed  alot. :-)";

		try{
			// Exceptions are swallowed here. The post's outcome arrives only in Callback.
			FB.Feed
				(
					FeedToId,
					FeedLink,
					FeedLinkName,
					FeedLinkCaption,
					FeedLinkDescription,
					FeedPicture,
					FeedMediaSource,
					FeedActionName,
					FeedActionLink,
					FeedReference,
					feedPropdic,
					this.Callback
					);
		}
		catch{}
	}



	/// <summary>
	/// Facebook Callback.
	/// </summary>
	/// <param name='result'>
	/// Result.
	/// </param>
	private void Callback(FBResult result) {
		lastResponseTexture = null;
		// Outcomes are told apart only by substring matches on the response text, and every branch
		// just logs.
		if (result.Error != null) {
			lastResponse = "Error Response: " + result.Error;
			Debug.Log("Last Responce: "+lastResponse);
			if(lastResponse.Contains("{\"cancelled\":true}")){
				// Cancle By user Hence Not Posted On his Wall!!
				Debug.Log("Sharing Was Terminated By User!!");
			}
			else if(lastResponse.Contains("{\"post_id\":\"100000000000001_")){
				// Posted and Shared bu user Facebook Wall
				Debug.Log("Shared Buy User Successfully By User An Tested By Coder:");
			}
		}
		else if (!ApiQuery.Contains("/picture")) {
			lastResponse = "Success Response: " + result.Text;
			// Logging The Responce
			Debug.Log("Last Responce: "+lastResponse);
			if(lastResponse.Contains("{\"cancelled\":true}")){
				// Cancle By user Hence Not Posted On his Wall!!
				Debug.Log("Sharing Was Terminated By User!!");
			}
			else if(lastResponse.Contains("{\"post_id\":\"100000000000001_")){
				// Posted and Shared bu user Facebook Wall
				Debug.Log("Shared Buy User Successfully By User An Tested By Coder:");
			}
		}
		else {
			// For picture queries only the texture is kept. lastResponse holds no response body
			// here.
			lastResponseTexture = result.Texture;
			lastResponse = "Success Response: ";
			// Logging The Responce
			Debug.Log("Last Responce: "+lastResponse);
			if(lastResponse.Contains("{\"cancelled\":true}")){
				// Cancle By user Hence Not Posted On his Wall!!
				Debug.Log("Sharing Was Terminated By User!!");
			}
			else if(lastResponse.Contains("{\"post_id\":\"100000000000001_")){
				// Posted and Shared bu user Facebook Wall
				Debug.Log("Shared Buy User Successfully By User An Tested By Coder:");
			}
		}
	}

	/// <summary>
	/// Post On Fb.
	/// </summary>
	public void PostOnFb() {
		// When logged out this only logs in, so the player must tap again to actually post.
		if (FB.IsLoggedIn) {
			// User is Logged In Feed Call Hit!!!
			// 1. Fallow This step Only when Your Logged in.
			// calling FB Feed if is Logged In!!
			try{
				CallFBFeed();
			}
			catch{}
		} else {
			// User is Not Logged in call login!!
			try{
				CallFBLogin();
			}
			catch{}
		}
		
	}
}
