/*
 * Completes levels by holding the car in the goal trigger, or by calling
 * TotalScoreCalculationMethod directly. Each test then checks the score texts, the shown 3D stars
 * and the saved records read back with Pref. Records and the highest-level key only rise, and
 * aggregate keys add up the best results of each level. Scores use whole-number division
 * throughout, which the worked examples depend on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelCompleteTests : World
{
	/// <summary>
	/// Counts how many of the three complete-screen stars are visible.
	/// </summary>
	static int StarsShown() { return Enumerable.Range(1, 3).Count(k => Shows("Star_3d_" + k)); }

	[Fact]
	public void TwoSecondsInTheGoalCompletesScoresSavesAndNextLoadsTheNextLevel()
	{
		Run("pref Theme_1_LastHigestLevelPlayed 5");
		Episode(1);
		Run("tap Button_Level_2", "step 1", "enter LevelCompitionCube CAR_Tunnel_CheckCollider", "wait 2.2");
		Assert.True(At("CameraAtLevelComplitionScreen"));
		// 2 s taken, 5 lives, the example's idle time 60, parking score 1000, idle total 8000:
		// time score 1000*60/2 = 30000, time bonus 30000*60*0.1 = 180000, health bonus 60*5 = 300.
		Assert.Equal(new[] { "1000", "180000", "300", "181300" }, new[] { "ParkingScoreText", "TimeBonusText", "HealthBonusText", "TotalScoreText" }.Select(Text).ToArray());
		Assert.Equal(3, StarsShown());
		Assert.Equal(3, Pref("Theme_1_Star_level_2"));
		Assert.Equal(181300, Pref("GS_HigestScore_Epi_1_lvl_2"));
		Assert.Equal(30000, Pref("GS_FastestParkingPoint_Epi_1_lvl_2"));
		// The highest level stays 5 because completing level 2 does not lower it.
		Assert.Equal(5, Pref("Theme_1_LastHigestLevelPlayed"));
		// This key is 10 after level 1 in the next test and 20 after level 2 here.
		Assert.Equal(20, Pref("GS_UttermostParkingPoints_Episod_1"));
		Assert.Equal(5, Pref("GS_MaxHealthRemaind_Episode_1_Level_2"));
		Assert.Equal(5, Pref("GS_SumOfMaxHealth_Episode_1"));
		Assert.True(Shows("Button_NextLevel"));
		Run("wait 2");
		Assert.Contains("Sound: ThirdStar", Log);

		// Next Level loads level 3, as the indicator shows, with that level's parking box
		// position.
		Run("wait 1.5", "tap Button_NextLevel", "step 1");
		Assert.True(At("CameraAtCarControllingScreen"));
		Assert.Equal("<color=black>3</color>", Text("LevelIndicatorText"));
		Assert.True(Find("ParkingBox").transform.position == new Vector3(10, 0, 60));
	}

	[Fact]
	public void AFirstCompletionWithNoSavedRecordsStoresThisRun()
	{
		// Straight into the episode, not through the menu: no record key exists yet.
		Run("pref Theme_1_LastHigestLevelPlayed 0");
		Host.LoadScene(1);
		Run("step 2", "tap Button_Level_1", "step 1", "enter LevelCompitionCube CAR_Tunnel_CheckCollider", "wait 2.2");
		// Reads the total from the screen so the records can be compared with it whatever the run
		// time.
		int total = int.Parse(Text("TotalScoreText"));
		Assert.Equal(3, Pref("Theme_1_Star_level_1"));
		Assert.Equal(total, Pref("GS_HigestScore_Epi_1_lvl_1"));
		Assert.Equal(total, Pref("GS_AggregateHighScore_Epi_1"));
		// 1000 * 60 / 2 = 30000, the time score without the bonus.
		Assert.Equal(30000, Pref("GS_FastestParkingPoint_Epi_1_lvl_1"));
		Assert.Equal(30000, Pref("GS_FastestTimeScoreToUpload_Epi_1"));
		Assert.Equal(5, Pref("GS_MaxHealthRemaind_Episode_1_Level_1"));
		Assert.Equal(5, Pref("GS_SumOfMaxHealth_Episode_1"));
		Assert.Equal(10, Pref("GS_UttermostParkingPoints_Episod_1"));
		Assert.Equal(1, Pref("GS_CarParkingDominant"));
	}

	[Fact]
	public void LeavingTheGoalBeforeTwoSecondsCancels()
	{
		Episode(1);
		// Out after 1.5 s, back in 0.2 s later: the first entry's 2 s pass with the car inside again.
		Run("tap Button_Level_1", "step 1", "enter LevelCompitionCube CAR_Tunnel_CheckCollider", "wait 1.5",
			"exit LevelCompitionCube CAR_Tunnel_CheckCollider", "wait 0.2", "enter LevelCompitionCube CAR_Tunnel_CheckCollider", "wait 1.5");
		Assert.True(At("CameraAtCarControllingScreen"));
		Run("wait 0.7");
		Assert.True(At("CameraAtLevelComplitionScreen"));
		// Completing level 1 from highest 0 raises the highest to 1.
		Assert.Equal(1, Pref("Theme_1_LastHigestLevelPlayed"));
	}

	[Fact]
	public void LevelThirtyHasNoNext()
	{
		Run("pref Theme_1_LastHigestLevelPlayed 29");
		Episode(1);
		// Highest 29 unlocks level 30 on the second page. Completing it sets 30, and no Next Level
		// button is offered.
		Run("tap Button_NextLevelScreen", "tap Button_Level_30", "step 1", "enter LevelCompitionCube CAR_Tunnel_CheckCollider", "wait 2.2");
		Assert.True(At("CameraAtLevelComplitionScreen"));
		Assert.False(Shows("Button_NextLevel"));
		Assert.Equal(30, Pref("Theme_1_LastHigestLevelPlayed"));
	}

	[Fact]
	public void ScoresAndStarsFollowTheFormulasAndRecordsOnlyRise()
	{
		Episode(1);
		TotalScoreCalculation sc = Get<TotalScoreCalculation>("ScoreCalculation");
		// (seconds, time bonus, total, stars) with 1 life left: time score = 1000*60/t (whole),
		// time bonus = time score*6, total = 1000 + bonus + 60; per cent of 8000, whole:
		// 56 -> 1 star, 57 and 84 -> 2, 85 -> 3.
		int[][] runs = { new[] { 103, 3492, 4552, 1 }, new[] { 102, 3528, 4588, 2 }, new[] { 63, 5712, 6772, 2 }, new[] { 62, 5802, 6862, 3 } };
		foreach (int[] r in runs)
		{
			// The first argument 0 writes the level_1 keys. For 103 s: 60000 / 103 = 582, 582 * 6
			// = 3492, 1000 + 3492 + 60 = 4552, and 4552 * 100 / 8000 = 56.9, which becomes 56, so
			// 1 star.
			sc.TotalScoreCalculationMethod(0, r[0], 1);
			Assert.Equal(new[] { "1000", r[1].ToString(), "60", r[2].ToString() }, new[] { "ParkingScoreText", "TimeBonusText", "HealthBonusText", "TotalScoreText" }.Select(Text).ToArray());
			Assert.Equal(r[3], StarsShown());
			Assert.Equal(r[3], Pref("Theme_1_Star_level_1"));
		}
		// A worse run keeps the records; another level adds to the aggregates (100 s, 5 lives: 4900).
		sc.TotalScoreCalculationMethod(0, 103, 1);
		// Level index 1 at 100 s with 5 lives: 60000 / 100 = 600, 600 * 6 = 3600, and 1000 + 3600
		// + 300 = 4900.
		sc.TotalScoreCalculationMethod(1, 100, 5);
		Assert.Equal(3, Pref("Theme_1_Star_level_1"));
		Assert.Equal(6862, Pref("GS_HigestScore_Epi_1_lvl_1"));
		Assert.Equal(967, Pref("GS_FastestParkingPoint_Epi_1_lvl_1"));
		Assert.Equal(6862 + 4900, Pref("GS_AggregateHighScore_Epi_1"));
		Assert.Equal(967 + 600, Pref("GS_FastestTimeScoreToUpload_Epi_1"));
	}
}
