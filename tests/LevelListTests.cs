/*
 * Checks the level list screens. A level opens one past the highest played, capped at 30, or all
 * open when the episode's unlock-all purchase key is set. Stars are drawn only on open levels,
 * with highlighted materials up to the saved count. The tests also cover paging between the 1-15
 * and 16-30 screens, the random pause and failed tips, taps blocked by locks, and going home
 * through the loading screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelListTests : World
{
	/// <summary>
	/// Returns the shared material name of star k in a level's list entry, which tells whether it
	/// is highlighted.
	/// </summary>
	static string Star(int level, int k) { return Get<Renderer>("Star_Level_" + level + "_" + k).sharedMaterial.name; }

	[Fact]
	public void ListUnlocksOnePastTheHighestWithItsStarsAndPagesAndGoesHome()
	{
		// Highest 2 opens level 3 and locks 4. Level 2 with 1 star has star 1 highlighted and star
		// 2 not.
		Run("pref Theme_1_LastHigestLevelPlayed 2", "pref Theme_1_Star_level_1 3", "pref Theme_1_Star_level_2 1");
		Episode(1);
		Assert.True(At("CameraAt1_15LevelScreen"));
		Assert.Contains("AdManager: show interstitial", Log);
		Assert.False(Shows("Lock_Level_3"));
		Assert.True(Shows("Lock_Level_4"));
		Assert.True(Shows("Stars_Level_3"));
		Assert.False(Shows("Stars_Level_4"));
		Assert.Equal("StarHighlighted", Star(1, 3));
		Assert.Equal("StarHighlighted", Star(2, 1));
		Assert.Equal("StarUnHighlighted", Star(2, 2));
		// Exactly one pause tip shows, and the failed tip with the same number shows with it.
		int[] pause = Enumerable.Range(1, 7).Where(k => Shows("Tip_Pause_" + k)).ToArray();
		Assert.Single(pause);
		Assert.Equal(pause, Enumerable.Range(1, 7).Where(k => Shows("Tip_Failed_" + k)).ToArray());

		Run("tap Button_NextLevelScreen");
		Assert.True(At("CameraAt16_30LevelScreen"));
		Run("tap Button_PreviousLevelScreen");
		Assert.True(At("CameraAt1_15LevelScreen"));
		Run("tap Button_Home");
		Assert.True(Shows("LoadingScreenToMainScreen"));
		Run("step 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(Find("EpisodManager"));
	}

	[Fact]
	public void UnlockRuleStopsAtTheThirtiethLevel()
	{
		// Highest 30 would open a level 31, which does not exist. The rule stops at 30 without
		// logging an error.
		Run("pref Theme_1_LastHigestLevelPlayed 30", "pref Theme_1_Star_level_30 2");
		Episode(1);
		Assert.DoesNotContain("Error", Log);
		Assert.All(Enumerable.Range(1, 30), k => Assert.False(Shows("Lock_Level_" + k)));
		Assert.Equal("StarHighlighted", Star(30, 2));
		Assert.Equal("StarUnHighlighted", Star(30, 3));
		Run("tap Button_NextLevelScreen", "tap Button_Level_30", "step 1");
		Assert.Equal("<color=black>30</color>", Text("LevelIndicatorText"));
	}

	[Fact]
	public void UnlockAllPurchaseHidesTheLocksOfItsOwnEpisodeOnly()
	{
		// An episode 1 purchase leaves the episode 2 list locked and opens every level of episode
		// 1.
		PRIDALIN.PlayerPrefsX.SetInt("Is_Purchased_AllLevels_Episode_1", 1);
		Episode(2);
		Assert.True(Shows("Lock_Level_2"));
		Host.LoadScene(1);
		Run("step 1");
		Assert.False(Shows("Lock_Level_2"));
		Assert.False(Shows("Lock_Level_30"));
		Run("tap Button_Level_2", "step 1");
		Assert.True(At("CameraAtCarControllingScreen"));
		Assert.Equal("<color=black>2</color>", Text("LevelIndicatorText"));
	}

	[Fact]
	public void TapOnALockDoesNothingAndEscapeGoesBack()
	{
		Episode(1);
		Run("tap Button_Level_2", "step 1");
		// A tap on a lock plays no sound and loads no map.
		Assert.Contains("Button_Level_2 is covered by Lock_Level_2", Log);
		Assert.DoesNotContain("Sound: ButtonPressed", Log);
		Assert.True(At("CameraAt1_15LevelScreen"));
		Assert.Equal(0, Find("Map").transform.childCount);
		Run("tap Button_NextLevelScreen", "key Escape");
		Assert.True(At("CameraAt1_15LevelScreen"));
		// Escape on the first page starts the loading screen on key down. The main scene loads on
		// key up.
		Run("keydown Escape");
		Assert.True(Shows("LoadingScreenToMainScreen"));
		Run("keyup Escape");
		Assert.Equal(0, Application.loadedLevel);
	}
}
