/*
 * Plays levels of episode 1, from the level button through the timer, pause, replay and home, and
 * checks the camera anchor, the map built from the level file, and the indicator and timer texts.
 * Episode loads the main menu first, so its first frame has written the save defaults before the
 * episode scene reads them. Map lists the map's children in hierarchy order, so indexes follow the
 * order in which the level file spawned them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayLevelTests : World
{
	static Transform[] Map() { return Find("Map").transform.Cast<Transform>().ToArray(); }

	[Fact]
	public void LevelButtonBuildsTheLevelFromItsFileAndStartsTheRun()
	{
		Run("pref Theme_1_LastHigestLevelPlayed 1");
		Episode(1);
		Run("tap Button_Level_1", "step 1");
		Assert.True(At("CameraAtCarControllingScreen"));
		Assert.True(PRIDALINAdManager.BannerShown);
		Assert.Equal(new[] { "Tunnel(Clone)", "Cube_collider(Clone)", "Parked_Car_1(Clone)" }, Map().Select(t => t.name).ToArray());
		// Unity's Vector3 == is an approximate comparison, so small float noise in the spawned
		// transforms does not fail it.
		Assert.True(Map()[1].position == new Vector3(3, 0, 15) && Map()[1].eulerAngles == new Vector3(0, 45, 0));
		Assert.True(Find("ParkingBox").transform.position == new Vector3(0, 0, 20));
		Assert.True(Find("PlayerCar").transform.position == new Vector3(0.2682381f, 0.4851174f, -56.80628f));
		Assert.Equal("<color=black>5</color>", Text("LifeIndicatorText"));
		Assert.Equal("<color=black>1</color>", Text("LevelIndicatorText"));
		MapInformationSave m = Get<MapInformationSave>("MapManager");
		// The timer text starts at slot 2 of the source positions and has slid to slot 2 of the
		// target positions by the end of the 75 s wait.
		Assert.True(Find("TimerText").transform.localPosition == m.CarControllScreenButtons_SourcePosition[2]);
		Run("wait 75");
		// The timer reads hours, minutes and seconds: 75 s shows as 00:01:15.
		Assert.Equal("00:01:15", Text("TimerText"));
		Assert.True(Find("TimerText").transform.localPosition == m.CarControllScreenButtons_TargetPosition[2]);

		// Home from the pause screen; the next level replaces the old map.
		Run("tap Button_pause", "tap Button_GoHomeFrom_Episod_1");
		Assert.True(At("CameraAt1_15LevelScreen"));
		Run("tap Button_Level_2", "step 1");
		// The second level's three objects replace the first level's, and its timer starts again
		// at zero.
		Assert.Equal(3, Map().Length);
		Assert.True(Map()[0].position == new Vector3(0, 0, 30));
		Assert.True(Find("PlayerCar").transform.position == new Vector3(0, 0, 20));
		Assert.Equal("00:00:00", Text("TimerText"));
	}

	[Fact]
	public void PauseFreezesTheTimerAndReplayKeepsTheMap()
	{
		Episode(1);
		// Escape opens the same pause screen as the pause button.
		Run("tap Button_Level_1", "wait 3", "key Escape");
		Assert.True(At("CameraAtPauseScreen"));
		Assert.False(PRIDALINAdManager.BannerShown);
		Run("wait 5");
		// Three seconds of play and five of pause leave the timer at 3 s, because the pause stops
		// it.
		Assert.Equal("00:00:03", Text("TimerText"));
		Run("tap Button_Sound_ON", "tap Button_Vibration_ON");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Shows("Button_Sound_OFF"));
		Assert.False(EpisodManagerAtMainScreen.is_VibrationOn);
		Run("tap Button_Resume", "wait 1");
		Assert.True(At("CameraAtCarControllingScreen"));
		Assert.Equal("00:00:04", Text("TimerText"));

		Transform[] map = Map();
		// Map keeps the current map objects, so the replay can be checked to reuse them and not
		// rebuild them.
		Run("enter PlayerCar Cube_collider(Clone)", "key Escape");
		Assert.True(At("CameraAtPauseScreen"));
		Run("tap Button_ReplayEpisod_1", "step 1");
		Assert.True(At("CameraAtCarControllingScreen"));
		Assert.Equal(map, Map());
		Assert.Equal("<color=black>5</color>", Text("LifeIndicatorText"));
		Assert.Equal("00:00:00", Text("TimerText"));
		// Two presses pause and resume again, so the following second counts: the timer reads 1.
		Run("key Escape", "key Escape", "wait 1");
		Assert.Equal("00:00:01", Text("TimerText"));
	}
}
