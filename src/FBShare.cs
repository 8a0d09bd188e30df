/*
 * Shares the player's result on Facebook through the Facebook SDK's FB calls. Start stores the
 * component in the static Instance and initialises the SDK. ShareScreenShot posts the feed at once
 * if the user is logged in, or else logs in first and lets LoginCallback post after a successful
 * login and show FBlogOutButton. CallFBFeed reads a saved high score into myScoreToShare and sends
 * a story built from the public Feed fields, with login and feed results appended to ErrorForFB
 * and lastResponse.
 */
using UnityEngine;
using System.Collections.Generic;

using PRIDALIN;

public class FBShare : MonoBehaviour {
	
	public GameObject FBlogOutButton;
	bool isInit;

	//	debug information for FB share calling
	string ErrorForFB;

	//int for play prefs
	private int myScoreToShare;
	private int prefs_IntData;

	/// <summary>
	/// When true, FeedProperties is passed to the feed call; otherwise null is sent.
	/// </summary>
	public bool IncludeFeedProperties;
	private Texture2D lastResponseTexture;
	
	/// <summary>
	/// Set in Start, so it refers to the most recently started instance.
	/// </summary>
	public static FBShare Instance;
	
	public string FeedToId = string.Empty;
	public string FeedLink = string.Empty;
	public string FeedLinkName = string.Empty;
	public string FeedLinkCaption = string.Empty;
	public string FeedLinkDescription = string.Empty;
	public string FeedPicture = string.Empty;
    public Texture2D tex;
	public string FeedMediaSource = string.Empty;
	public string FeedActionName = string.Empty;
	public string FeedActionLink = string.Empty;
	public string FeedReference = string.Empty;
	private Dictionary<string, string[]> FeedProperties = new Dictionary<string, string[]>();
	
	public string ApiQuery = string.Empty;
	string status = "Ready";
	string lastResponse = string.Empty;
	
	//	Initialise FB for communication with Server
	void CallFBInit()
	{
		FB.Init(OnInitComplete, OnHideUnity);
	}
	
	//	Notify when Initialization is Complete
	void OnInitComplete()
	{
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
		isInit = true;
	}
	
	//	When App minimize
	void OnHideUnity(bool isGameShown)
	{
		Debug.Log("Is game showing? " + isGameShown);
	}
	
	//	logIn to FB
	void CallFBLogin()
	{

		// Requests email and publishing permissions; LoginCallback receives the outcome.
		FB.Login("email,publish_actions", LoginCallback);

	}
	
	
	//	call when FB Login status is change
	void LoginCallback(FBResult result)
	{
		// With no network the result is dropped with no message and no post.
		if(Application.internetReachability == NetworkReachability.NotReachable)
			return;
		
		
		if (result.Error != null)
		{
			lastResponse = "Error Response:\n" + result.Error;
			ErrorForFB = ErrorForFB + "\n" +  lastResponse;
		}
		else if (!FB.IsLoggedIn)
		{
			lastResponse = "Login cancelled by Player";
			ErrorForFB = ErrorForFB + "\n" + lastResponse;
		}
		else
		{
			
			lastResponse = "Loagin Successfully";
			ErrorForFB = ErrorForFB  +"\n"+ lastResponse;
			FBlogOutButton.SetActive(true);
			PostFeed();

		}
	}
	
	
	//	logOut
	void CallFBLogout()
	{
		FB.Logout();
	}
	
	//	Publish the app install on FB
	void CallFBPublishInstall()
	{
		FB.PublishInstall(PublishComplete);
	}
	
	//	logs the publish response
	void PublishComplete(FBResult result)
	{
		Debug.Log("publish response: " + result.Text);
	}
	
	//	off to FB Feed
	void CallFBFeed()
	{
		Dictionary<string, string[]> feedProperties = null;
		if (IncludeFeedProperties)
		{
			feedProperties = FeedProperties;
		}
		// The score is 0 when the key is absent or the read reports failure; otherwise the key is
		// read a second time for the stored value.
		if(!PlayerPrefs.HasKey("GS_AggregateHighScore_Epi_2" )  || !PlayerPrefsX.GetInt("GS_AggregateHighScore_Epi_2",out prefs_IntData)  )
		{
			myScoreToShare = 0;
		}
		else if(PlayerPrefsX.GetInt("GS_AggregateHighScore_Epi_2",out prefs_IntData))
		{
			myScoreToShare = prefs_IntData;
		}

		try
		{
			// An exception thrown while starting the feed is recorded in lastResponse and
			// ErrorForFB; the outcome itself arrives later in Callback.
			FB.Feed(FeedToId, FeedLink, FeedLinkName, FeedLinkCaption, FeedLinkDescription, FeedPicture,FeedMediaSource, FeedActionName, FeedActionLink, FeedReference, feedProperties, Callback);

		}
		catch(System.Exception e)
		{
			lastResponse = "Error Response:\n" + e.Message;
			ErrorForFB = ErrorForFB + "\n" + lastResponse;
		}


	}
	
	//	call FB api
	void CallFBAPI()
	{
		FB.API(ApiQuery, Facebook.HttpMethod.GET, Callback);
	}
	
	//	call for operation fbrequest
	void Callback(FBResult result)
	{
		// Cleared first so a texture from an earlier picture request is not kept after a later
		// one.
		lastResponseTexture = null;
		
		// Queries containing /picture keep the returned texture; other successes keep the response
		// text.
		if (result.Error != null)
		{
			lastResponse = "Error Response:\n" + result.Error;
		}
		else if (!ApiQuery.Contains("/picture"))
		{
			lastResponse = "Success Response:\n" + result.Text;
		}
		else
		{
			lastResponseTexture = result.Texture;
			lastResponse = "Success Response:\n";
		}
	}
	
	//	post the feed story to FB
	private void PostFeed()
	{
		// Exceptions are swallowed here, so a failed share leaves only what CallFBFeed recorded.
		try{
			CallFBFeed();
		}catch{}
		
	}
	
	void Start()
	{
		Instance = this;
		
		CallFBInit();
	}

	
	//	call when user try to share score on FB
	public void ShareScreenShot()
	{
		if(FB.IsLoggedIn)
		{
			PostFeed();
		}
		else
		{
			CallFBLogin();
		}
	}

	//	call when user try to logout
	public void CallFBLogOut()
	{
		// Logout is skipped without a network, and any exception from it is discarded.
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			return;
		}
		
			try{
				FB.Logout();
			}catch{}
		
	}
	
}
