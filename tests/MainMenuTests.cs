/*
 * Drives the main menu scene, scene 0, through its buttons and the Escape key, after a 4 s wait
 * for the menu to settle. Screen changes are checked by camera position with At. Sound and
 * vibration switches are checked through the static flags on EpisodManagerAtMainScreen and
 * AudioListener.volume, which carry over into the next load of the scene. Launch counting for the
 * rate popup, episode locks and loading, and save-key defaults are checked through Pref and the
 * saved PlayerPrefs file.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests : World
{
	/// <summary>
	/// Counts whole log lines equal to the button sound, so other sound names are not included.
	/// </summary>
	int Sounds { get { return Log.Split('\n').Count(l => l.Trim() == "Sound: ButtonPressed"); } }

	[Fact]
	public void PlaySettingsAndShopOpenTheirScreensAndBackOrEscapeReturns()
	{
		Host.LoadScene(0);
		Run("wait 4");
		Assert.True(At("CameraAtMainScreen"), "CameraAtMainScreen");
		foreach (string popup in new[] { "InAppProcessingBG", "InAppPopMessage", "NoInternetConnectionPopMessage", "RateMyAppPopUpMessage", "Episode2NotUnlockedPopMessage", "LoadingScreenPopMessage" })
			Assert.False(Shows(popup), popup);
		Run("tap Button_GoToPlay");
		Assert.True(At("CameraAtEpisodSelectionScreen"), "CameraAtEpisodSelectionScreen");
		Run("key Escape");
		Assert.True(At("CameraAtMainScreen"), "CameraAtMainScreen");
		Run("tap Button_GoSetting");
		Assert.True(At("CameraAtSettingScreen"), "CameraAtSettingScreen");
		Run("key Escape", "tap Button_GoSetting", "tap Button_GoBackToMainScreen");
		Assert.True(At("CameraAtMainScreen"), "CameraAtMainScreen");
		Run("tap Button_ShopScreen");
		Assert.True(At("CameraAtShopScreen"), "CameraAtShopScreen");
		// Escape on the shop screen does not leave it. Only the back button does.
		Run("key Escape");
		Assert.True(At("CameraAtShopScreen"), "CameraAtShopScreen");
		Run("tap Button_GoBackToMainScreen", "tap Button_GoToPlay", "tap Button_GoBackToMainScreen");
		Assert.True(At("CameraAtMainScreen"), "CameraAtMainScreen");
		Assert.Equal(8, Sounds);
	}

	[Fact]
	public void EscapeOnTheMainScreenAsksToExitNoStaysYesQuits()
	{
		Host.LoadScene(0);
		Run("wait 4", "key Escape");
		Assert.Equal("Are you sure you want to exit?", AndroidDialog.Current.message);
		Run("answer NO");
		Assert.Null(AndroidDialog.Current);
		Assert.DoesNotContain("Quit", Log);
		Run("tap Button_GoToPlay");
		Assert.True(At("CameraAtEpisodSelectionScreen"), "CameraAtEpisodSelectionScreen");
		// From episode selection the first Escape returns to the main screen. The second asks to
		// exit, and YES logs Quit.
		Run("key Escape", "key Escape", "answer YES");
		Assert.Contains("\nQuit", Log);
	}

	[Fact]
	public void SettingsSwitchSoundAndVibrationAndOpenMoreGames()
	{
		Host.LoadScene(0);
		// Tapping the ON button turns sound off and mutes the listener.
		Run("wait 4", "tap Button_GoSetting", "tap Button_Sound_ON");
		Assert.False(EpisodManagerAtMainScreen.is_SoundOn);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Shows("Button_Sound_OFF"));
		int before = Sounds;
		// With sound already off this tap adds no button sound.
		Run("tap Button_Vibrate_ON");
		Assert.False(EpisodManagerAtMainScreen.is_VibrationOn);
		Assert.True(Shows("Button_Vibrate_OFF"));
		Assert.Equal(before, Sounds);
		// Searching only the text after this mark ties the OpenURL entry to this tap.
		int mark = Log.Length;
		Run("tap Button_MoreGames");
		Assert.Contains("OpenURL: http", Log.Substring(mark));

		// The statics outlive the scene: a new main menu starts with both off.
		Host.LoadScene(0);
		Run("wait 4", "tap Button_GoSetting");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Shows("Button_Sound_OFF"));
		Assert.True(Shows("Button_Vibrate_OFF"));
		Run("tap Button_Sound_OFF", "tap Button_Vibrate_OFF");
		Assert.True(EpisodManagerAtMainScreen.is_SoundOn);
		Assert.True(EpisodManagerAtMainScreen.is_VibrationOn);
		Assert.Equal(1, AudioListener.volume);
		Assert.False(Shows("Button_Sound_OFF"));
		Assert.False(Shows("Button_Vibrate_OFF"));
		Assert.Equal(before + 2, Sounds);
	}

	[Fact]
	public void TheTenthLaunchShowsTheRatePopupWhoseButtonsCloseIt()
	{
		Host.LoadScene(0);
		Run("step");
		// Each launch of the main menu adds one to the counter.
		Assert.Equal(1, Pref("RateUsCounter"));
		Run("pref RateUsCounter 8");
		Host.LoadScene(0);
		Run("wait 4");
		Assert.Equal(9, Pref("RateUsCounter"));
		Assert.False(Shows("RateMyAppPopUpMessage"));
		Host.LoadScene(0);
		// At the tenth launch the popup comes after 2.9 s but before 3.1 s. The tests see it at
		// counts 10, 20 and 30 and not at 9.
		Run("wait 2.9");
		Assert.Equal(10, Pref("RateUsCounter"));
		Assert.False(Shows("RateMyAppPopUpMessage"));
		Run("wait 0.2");
		Assert.True(Shows("RateMyAppPopUpMessage"));
		Run("wait 1", "tap Button_Rate");
		Assert.Contains("OpenURL: market://details?id=", Log);
		Assert.False(Shows("RateMyAppPopUpMessage"));

		Run("pref RateUsCounter 19");
		Host.LoadScene(0);
		Run("wait 4", "tap Button_NotNow");
		Assert.False(Shows("RateMyAppPopUpMessage"));
		// Not Now closes the popup and leaves the allow flag at 0.
		Assert.Equal(0, Pref("CanShowRateUsPopUp"));

		Run("pref RateUsCounter 29");
		Host.LoadScene(0);
		Run("wait 4", "tap Button_Never");
		Assert.False(Shows("RateMyAppPopUpMessage"));
		// Never sets the flag to 1.
		Assert.Equal(1, Pref("CanShowRateUsPopUp"));

		// Never: no launch is counted and the popup no longer comes.
		Run("pref RateUsCounter 39");
		Host.LoadScene(0);
		Run("wait 4");
		Assert.Equal(39, Pref("RateUsCounter"));
		Assert.False(Shows("RateMyAppPopUpMessage"));
	}

	[Fact]
	public void AnEpisodeButtonShowsTheLoadingPopupAndLoadsItsSceneUnlessItsLockShows()
	{
		// Episode 2 not bought: the lock takes the tap; the commands cannot buy it or load it.
		Host.LoadScene(0);
		// The pref and load commands come after the locked tap. The assertions show neither took
		// effect, so the purchase key stays 0 and the scene stays 0.
		Run("wait 4", "tap Button_GoToPlay", "tap Button_Episod_2", "pref Is_Purchased_Episode_2 1", "load 2");
		Assert.True(Shows("Lock_Episode_2"));
		Assert.False(Shows("LoadingScreenPopMessage"));
		Assert.Equal(0, Pref("Is_Purchased_Episode_2"));
		Run("step");
		Assert.Equal(0, Application.loadedLevel);

		PRIDALIN.PlayerPrefsX.SetInt("Is_Purchased_Episode_2", 1);
		Host.LoadScene(0);
		Run("wait 4", "tap Button_GoToPlay", "tap Button_Episod_2");
		Assert.False(Shows("Lock_Episode_2"));
		// A bought episode shows the loading popup with its number in both texts. The scene loads
		// one step later.
		Assert.True(Shows("LoadingScreenPopMessage"));
		Assert.Equal("<color=red>2</color>", Text("LoadingEpisodText_1"));
		Assert.Equal("<color=yellow>2</color>", Text("LoadingEpisodText_2"));
		Assert.Equal(0, Application.loadedLevel);
		Run("step");
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotNull(Find("MapManager"));

		Host.LoadScene(0);
		Run("wait 4", "tap Button_GoToPlay", "tap Button_Episod_1");
		Assert.Equal("<color=red>1</color>", Text("LoadingEpisodText_1"));
		Run("step");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void AwakeResetsMissingOrUnreadableSaveKeysAndKeepsReadableOnes()
	{
		Run("pref Theme_1_Star_level_7 3", "pref GS_HigestScore_Epi_2_lvl_30 4500");
		PRIDALIN.PlayerPrefsX.SetInt("Is_Purchased_RemoveIADD", 1);
		// Non-int strings, and the empty string, count as unreadable and are reset to 0. Readable
		// values are kept.
		PlayerPrefs.SetString("GS_AggregateHighScore_Epi_1", "lots");
		PlayerPrefs.SetString("Theme_2_Star_level_30", "");
		PlayerPrefs.SetString("RateUsCounter", "x");
		Host.LoadScene(0);
		Assert.Equal(3, Pref("Theme_1_Star_level_7"));
		Assert.Equal(4500, Pref("GS_HigestScore_Epi_2_lvl_30"));
		Assert.Equal(1, Pref("Is_Purchased_RemoveIADD"));
		Assert.Equal(0, Pref("GS_AggregateHighScore_Epi_1"));
		Assert.Equal(0, Pref("Theme_2_Star_level_30"));
		foreach (string key in new[] { "CanShowRateUsPopUp", "Is_Purchased_FullVersion", "GS_MaxHealthRemaind_Episode_2_Level_30", "GS_FastestParkingPoint_Epi_1_lvl_1", "GS_HigestScore_Epi_1_lvl_0", "Theme_2_LastHigestLevelPlayed", "Theme_1_Star_level_1" })
			Assert.Equal(0, Pref(key));
		// The vibration support key is set to 1, unlike the other defaults.
		Assert.Equal(1, Pref("is_DeviceSupports_Vibration"));
		// Saved at once: the file holds the defaults before the first frame.
		string[] saved = File.ReadAllLines(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"));
		Assert.Contains("GS_AggregateHighScore_Epi_1\t0", saved);
		Assert.Contains("Theme_1_Star_level_7\t3", saved);
	}

	[Fact]
	public void ATapCountsOnlyWhenPressAndReleaseAreOnTheSameButton()
	{
		Host.LoadScene(0);
		Run("wait 4", "press Button_GoToPlay");
		// A pressed button is tinted 0.7 grey.
		Assert.Equal(new Color(0.7f, 0.7f, 0.7f, 1), Find("Button_GoToPlay").renderer.material.color);
		// Releasing over another button restores 0.5 grey and opens nothing.
		Run("release Button_GoSetting");
		Assert.True(At("CameraAtMainScreen"), "CameraAtMainScreen");
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), Find("Button_GoToPlay").renderer.material.color);
		// Pressing one button and releasing over another does not open either screen.
		Run("press Button_GoSetting", "release Button_ShopScreen");
		Assert.True(At("CameraAtMainScreen"), "CameraAtMainScreen");
		Run("tap Button_GoSetting");
		Assert.True(At("CameraAtSettingScreen"), "CameraAtSettingScreen");
	}
}
