/*
 * Each test loads scene 3 in the simulated host and drives it with script commands passed to Run
 * (single steps, waits, key presses, a gizmo pass). It then checks four things: the cut-scene
 * camera path and the hand-back to the race, the cannon's aiming and firing, the grid's gizmo
 * lines, and the Chartboost interstitial log.
 */
using System.Linq;
using Chartboost;
using UnityEngine;
using Xunit;

/// Scene 3: the cut scene, the cannon, the grid gizmo and the Chartboost interstitial.
public class DemoSceneTests : World
{
	[Fact]
	public void CutSceneFliesThePathThenBringsBackTheRaceThreeSecondsLater()
	{
		Host.LoadScene(3);
		Run("step");
		Transform cam = Find("DemoCamera").transform;
		CutScene cut = Get<CutScene>("CutScene");
		// The waypoints, and the Catmull-Rom point halfway between the first two (not on the straight line).
		Vector3[] points = cut.ListOfWayPoints.Concat(new[] { new Vector3(12.5f, 5, -12.5f) }).ToArray();
		float[] nearest = points.Select(p => float.MaxValue).ToArray();
		for (int frame = 0; cut.enabled && frame < 1000; frame++)
		{
			Assert.False(Shows("RaceElements"));
			Assert.False(Get<SmoothFollowCustom>("DemoCamera").enabled);
			Run("step");
			for (int i = 0; i < points.Length; i++) nearest[i] = System.Math.Min(nearest[i], (cam.position - points[i]).magnitude);
		}
		Assert.False(cut.enabled);
		// Every waypoint and the curve midpoint must have come within 1.5 units of the camera.
		Assert.All(nearest, d => Assert.InRange(d, 0f, 1.5f));
		// The race must reappear between 2.9 and 3.1 seconds after the cut scene ends.
		Run("wait 2.9");
		Assert.False(Shows("RaceElements"));
		Run("wait 0.2");
		Assert.True(Shows("RaceElements"));
		Assert.True(Get<SmoothFollowCustom>("DemoCamera").enabled);
	}

	[Fact]
	public void ArrowsTurnTheCannonAndSpaceFiresAProjectileAtSpeedTen()
	{
		Host.LoadScene(3);
		Transform cannon = Find("Cannon").transform;
		Run("keydown UpArrow", "wait 1", "keyup UpArrow");
		Assert.InRange(cannon.eulerAngles.z, 44f, 47f);   // 45 degrees a second
		Run("keydown DownArrow", "wait 0.5", "keyup DownArrow");
		// Turning down for 0.5 s at 45 degrees a second gives 45 - 22.5 = 22.5. The range leaves
		// room for frame rounding.
		Assert.InRange(cannon.eulerAngles.z, 21f, 24.5f);
		Run("key Space");
		GameObject shot = Find("Projectile(Clone)");
		Assert.True(shot.activeInHierarchy);
		Assert.Equal(cannon.position, shot.transform.position);
		Assert.Equal(cannon.forward * 10, shot.GetComponent<Rigidbody>().velocity);
		Assert.Single(Object.FindObjectsOfType<Rigidbody>());
	}

	[Fact]
	public void GridDrawsItsCellLinesAroundItsObject()
	{
		Host.LoadScene(3);
		Run("step", "gizmos");
		// Object at (5, 0, 5), cells 11: 19 lines on each axis from -99, every 11.
		Assert.Equal(38, Gizmos.lines.Count);
		// The first 19 lines run along x, with z going from -99 to -99 + 18 * 11 = 99. The next 19
		// run along z.
		Assert.Equal(new Vector3(-200, 0, -99), Gizmos.lines[0].from);
		Assert.Equal(new Vector3(200, 0, 99), Gizmos.lines[18].to);
		Assert.Equal(new Vector3(-99, 0, -200), Gizmos.lines[19].from);
		Assert.Equal(new Vector3(99, 0, 200), Gizmos.lines[37].to);
	}

	[Fact]
	public void ChartboostCachesTheDefaultInterstitialAndShowsItASecondLater()
	{
		Host.LoadScene(3);
		Run("step");
		Assert.Contains("Chartboost: cache interstitial \"default\"", Log);
		Run("wait 0.9");
		Assert.DoesNotContain("Chartboost: show", Log);
		Run("wait 0.2");
		Assert.Contains("Chartboost: show interstitial \"default\"\n", Log.Replace("\r", ""));
		// Showing the interstitial consumes the cached one.
		Assert.False(CBBinding.hasCachedInterstitial("default"));
	}
}
