/*
 * Checks lives during driving. A hit on an obstacle or parked car costs one life, shakes the
 * camera and vibrates, while the tunnel costs nothing. Hits within a second of the last are
 * ignored, and a hit at zero lives fails the level. The vibration setting comes from the pause
 * menu, and vibrations are counted from log lines.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LivesTests : World
{
	/// <summary>
	/// Multiline anchoring counts only lines that begin with Vibrate.
	/// </summary>
	int Vibrations() { return Regex.Matches(Log, "^Vibrate", RegexOptions.Multiline).Count; }

	[Fact]
	public void ObstacleOrCarHitCostsALifeShakesAndVibrates()
	{
		Episode(1);
		Run("tap Button_Level_1", "step 1", "enter PlayerCar Cube_collider(Clone)");
		Assert.Equal("<color=black>4</color>", Text("LifeIndicatorText"));
		Assert.NotNull(Get<iTweenShake>("MainCamera"));
		Assert.Equal(1, Vibrations());
		Run("wait 1.1", "enter PlayerCar Tunnel(Clone)");
		Assert.Equal("<color=black>4</color>", Text("LifeIndicatorText"));
		Run("enter PlayerCar Parked_Car_1(Clone)");
		Assert.Equal("<color=black>3</color>", Text("LifeIndicatorText"));
		Assert.Equal(2, Vibrations());
	}

	[Fact]
	public void LivesGoOncePerSecondAndTheHitAtZeroFails()
	{
		Episode(1);
		// Tapping the vibration ON button in the pause menu switches vibration off for the rest of
		// the test.
		Run("tap Button_Level_1", "key Escape", "tap Button_Vibration_ON", "key Escape");
		// The second hit comes 0.9 s after the first and is ignored, so 5 lives drop only to 4.
		Run("enter PlayerCar Cube_collider(Clone)", "wait 0.9", "enter PlayerCar Cube_collider(Clone)");
		Assert.Equal("<color=black>4</color>", Text("LifeIndicatorText"));
		for (int i = 0; i < 4; i++) Run("wait 1.05", "enter PlayerCar Cube_collider(Clone)");
		Assert.Equal("<color=black>0</color>", Text("LifeIndicatorText"));
		Assert.True(At("CameraAtCarControllingScreen"));
		Assert.Equal(0, Vibrations());
		// A hit at zero lives fails the level and switches off the goal cube, so the car cannot
		// complete it afterwards.
		Run("wait 1.05", "enter PlayerCar Cube_collider(Clone)", "wait 0.2");
		Assert.True(At("CameraAtLevelFailedScreen"));
		Assert.False(Find("LevelCompitionCube").activeSelf);
		// Replay starts again with 5 lives, so the first hit shows 4.
		Run("tap Button_Replay_fromLevelFailedScreen", "step 1", "enter PlayerCar Cube_collider(Clone)");
		Assert.True(At("CameraAtCarControllingScreen"));
		Assert.Equal("<color=black>4</color>", Text("LifeIndicatorText"));
	}
}
