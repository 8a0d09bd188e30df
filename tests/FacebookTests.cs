/*
 * Checks the Facebook share and logout flow, through the main menu buttons and through an FBShare
 * component built by hand. A share while logged out only logs in and shows the logout button. A
 * share while logged in posts the aggregate score. With the network off, posting and logging out
 * are skipped and the no-internet popup appears, while the login still happens. The log is
 * searched for the FB.Feed and FB.Logout calls to tell whether a post or logout happened.
 */
using UnityEngine;
using Xunit;

public class FacebookTests : World
{
	[Fact]
	public void AShareLogsInFirstThenPostsBothEpisodesAggregateAndLogoutHidesTheButton()
	{
		// The two episode aggregates are summed for the post: 1200 + 800 = 2000.
		Run("pref GS_AggregateHighScore_Epi_1 1200", "pref GS_AggregateHighScore_Epi_2 800");
		Host.LoadScene(0);
		Run("wait 4");
		Assert.False(Shows("Button_LogOutFB"));
		Run("tap Button_GoFacebook");
		Assert.True(FB.IsLoggedIn);
		Assert.True(Shows("Button_LogOutFB"));
		Assert.DoesNotContain("FB.Feed", Log);
		Run("tap Button_GoFacebook");
		Assert.Contains("Beat My Aggregate High Score : 2000 ", Log);
		Assert.Contains("Shared Buy User Successfully", Log);
		Run("tap Button_GoSetting", "tap Button_LogOutFB");
		Assert.False(FB.IsLoggedIn);
		// The logout button hides only after a delay, so 2.1 s pass first.
		Run("wait 2.1");
		Assert.False(Shows("Button_LogOutFB"));
	}

	[Fact]
	public void OfflineAShareShowsTheNoInternetPopupAndLogoutIsSkipped()
	{
		Host.LoadScene(0);
		// The first tap logs in while online. The network goes off before the second tap, which
		// would otherwise post.
		Run("wait 4", "tap Button_GoFacebook", "net off", "tap Button_GoFacebook");
		Assert.True(Shows("NoInternetConnectionPopMessage"));
		Assert.DoesNotContain("FB.Feed", Log);
		Run("wait 0.3", "tap Button_OK_NoInterNet");
		Assert.False(Shows("NoInternetConnectionPopMessage"));
		Run("tap Button_GoSetting", "tap Button_LogOutFB", "wait 2.1");
		Assert.DoesNotContain("FB.Logout", Log);
		Assert.True(FB.IsLoggedIn);
		Assert.True(Shows("Button_LogOutFB"));
	}

	[Fact]
	public void FBShareLogsInAndPostsOnlineButDropsTheLoginOffline()
	{
		Host.LoadScene(0);
		// The component gets the scene's logout button so it can show and hide it like the menu
		// does.
		FBShare share = Scenes.Obj("FBShare", Vector3.zero).AddComponent<FBShare>();
		share.FBlogOutButton = Find("Button_LogOutFB");
		Run("step", "net off");
		// Offline, the share still logs in but does not post.
		share.ShareScreenShot();
		Assert.True(FB.IsLoggedIn);
		Assert.DoesNotContain("FB.Feed", Log);
		share.CallFBLogOut();
		Assert.True(FB.IsLoggedIn);
		Run("net on");
		share.CallFBLogOut();
		Assert.False(FB.IsLoggedIn);
		Assert.False(Shows("Button_LogOutFB"));
		// Online again, a share from the logged-out state logs in, shows the button and posts,
		// without any refusal in the log.
		share.ShareScreenShot();
		Assert.True(Shows("Button_LogOutFB"));
		Assert.Contains("FB.Feed", Log);
		Assert.DoesNotContain("refused", Log);
	}
}
