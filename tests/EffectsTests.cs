/*
 * Runs a level and checks its visual, sound and ad effects. Each test drives a scene with World's
 * scripted commands, then reads back camera follow values, transforms, materials, the shared Log
 * text and static flags. Geometry checks compare directions with Off, ground distances with Flat
 * and wrapped angles with Signed, so they ignore height offsets and 0/360 wrap-around. Sound and
 * ad checks search or count entries in Log instead of inspecting components.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class EffectsTests : World
{
	/// Episode 1 with level 1 unlocked, level 1 started (its map has the tunnel and the parked car).
	void StartLevel1()
	{
		// Highest level 0 leaves only level 1 open. The two steps after the load come before the
		// tap, so the list is ready to take it.
		Run("pref Theme_1_LastHigestLevelPlayed 0");
		Host.LoadScene(1);
		Run("step 2", "tap Button_Level_1", "step");
	}

	/// <summary>
	/// Zeroing y makes a camera-to-target distance a ground-plane distance that ignores the height
	/// offset.
	/// </summary>
	static Vector3 Flat(Vector3 v) { return new Vector3(v.x, 0, v.z); }

	/// How far from 1 the cosine between the two directions is (0: same direction).
	static float Off(Vector3 a, Vector3 b) { Vector3 p = a.normalized, q = b.normalized; return 1 - (p.x * q.x + p.y * q.y + p.z * q.z); }

	/// <summary>
	/// Maps any angle into -180..180. Example: 350 becomes Repeat(530, 360) = 170, then 170 - 180 =
	/// -10. A difference that crosses 0/360 therefore stays small.
	/// </summary>
	static float Signed(float angle) { return Mathf.Repeat(angle + 180, 360) - 180; }

	/// <summary>
	/// Counts every logged sound of any kind, not just button presses.
	/// </summary>
	int Sounds { get { return Regex.Matches(Log, "Sound: ").Count; } }

	[Fact]
	public void TunnelClosesTheCameraInTenStepsAndOpensItAgain()
	{
		StartLevel1();
		SmoothFollowCustom follow = Get<SmoothFollowCustom>("MainCamera");
		Run("enter Tunnel(Clone) CAR_Tunnel_CheckCollider", "wait 0.3");
		Assert.False(Shows("TransperentMakerColiderCube"));
		// A step every 0.07 s: 5 steps by 0.3 s, 0.4 and 0.135 each.
		Assert.InRange(follow.distance, 3.55f, 4.45f);
		Assert.InRange(follow.height, 1.2f, 1.45f);
		Run("wait 0.5");
		// Ten steps reach the end values exactly: 6 - 10 * 0.4 = 2 and 2 - 10 * 0.135 = 0.65.
		Assert.Equal(2f, follow.distance);
		Assert.Equal(0.65f, follow.height);
		Assert.Equal(2f, Flat(Find("MainCamera").transform.position - Find("MainCameraTarget").transform.position).magnitude, 2);
		// Leaving the tunnel restores 6 and 2 within 0.8 s. The fade cube stays hidden until 2.1 s
		// after the exit.
		Run("exit Tunnel(Clone) CAR_Tunnel_CheckCollider", "wait 0.8");
		Assert.Equal(6f, follow.distance);
		Assert.Equal(2f, follow.height);
		Assert.False(Shows("TransperentMakerColiderCube"));
		Run("wait 1.3");
		Assert.True(Shows("TransperentMakerColiderCube"));
		// Out again before the shrink is done: the camera grows back all the way.
		Run("enter Tunnel(Clone) CAR_Tunnel_CheckCollider", "wait 0.2", "exit Tunnel(Clone) CAR_Tunnel_CheckCollider", "wait 1");
		Assert.Equal(6f, follow.distance);
		Assert.Equal(2f, follow.height);
	}

	[Fact]
	public void DrivingViewFollowsTheCarAndFadesWhatCoversIt()
	{
		StartLevel1();
		Run("wait 0.5");
		Transform cam = Find("MainCamera").transform, target = Find("MainCameraTarget").transform, arrow = Find("TargetArrow").transform;
		// Six matches the follow distance outside the tunnel.
		Assert.Equal(6f, Flat(cam.position - target.position).magnitude, 2);
		Assert.True(Off(cam.forward, target.position - cam.position) < 1e-4f);
		Assert.True(Off(cam.forward, Find("SkyBox").transform.forward) < 1e-4f);   // a frame behind
		Assert.True(Off(arrow.forward, Find("ParkingBox").transform.position - arrow.position) < 1e-4f);
		// The parking box's shine follows its curve (Linear 0..1, then back and forth) every 0.1 s while seen.
		Assert.InRange(Find("ParkingBox").renderer.material.GetFloat("_Shininess"), Time.time - 0.15f, Time.time);
		Run("wait 1");
		// After another second the back-and-forth part is falling as 2 - t. The lag therefore
		// shows up above that line, by up to 0.15.
		Assert.InRange(Find("ParkingBox").renderer.material.GetFloat("_Shininess"), 2 - Time.time, 2.15f - Time.time);

		// The camera swings round behind a turned car, damped.
		Find("PlayerCar").transform.eulerAngles = new Vector3(0, 90, 0);
		Run("step 5");
		// Yaw 90 points the car along +x, so behind it is -x. After 5 steps the camera is only
		// partway round, between 0.5 and 5 units back.
		Assert.InRange(cam.position.x, target.position.x - 5f, target.position.x - 0.5f);
		Run("wait 3");
		Assert.Equal(target.position.x - 6, cam.position.x, 0);

		// ZeroRotation takes a roll out of the arrow every frame (the arrow's look-at runs every 4th).
		for (int i = 0; i < 4; i++)
		{
			arrow.eulerAngles = new Vector3(0, 0, 30);
			Run("step");
			Assert.InRange(Signed(arrow.eulerAngles.z), -0.01f, 0.01f);
		}

		Renderer parked = Find("Parked_Car_1(Clone)").renderer, roof = Find("Road_TunnelAbove").renderer;
		Material before = parked.sharedMaterial, roofBefore = roof.sharedMaterial;
		// Only the parked car turns half-transparent. The tunnel roof keeps its very material, so
		// the fade skips it.
		Run("enter TransperentMakerColiderCube Parked_Car_1(Clone)", "enter TransperentMakerColiderCube Road_TunnelAbove");
		Assert.Equal(0.5f, parked.sharedMaterial.color.a);
		Assert.Equal("Transparent/Diffuse", parked.sharedMaterial.shader.name);
		Assert.Same(roofBefore, roof.sharedMaterial);
		// The exit puts back the same material object that was saved on entry, still opaque.
		Run("exit TransperentMakerColiderCube Parked_Car_1(Clone)");
		Assert.Same(before, parked.sharedMaterial);
		Assert.Equal(1f, before.color.a);
		// An exit with nothing saved for the object leaves it as it is.
		Run("exit TransperentMakerColiderCube Parked_Car_1(Clone)");
		Assert.Same(before, parked.sharedMaterial);
		Assert.DoesNotContain("Exception", Log);
	}

	[Fact]
	public void CompleteScreenSpinsTheRaysAndClearsTheStarParticles()
	{
		StartLevel1();
		Assert.False(Get<RotateRays>("Rays").enabled);   // not seen while driving
		// Staying 2.2 s in the goal completes the level and brings up the complete screen with the
		// rays.
		Run("enter LevelCompitionCube CAR_Tunnel_CheckCollider", "wait 2.2");
		Transform rays = Find("Rays").transform;
		float z = rays.eulerAngles.z;
		Run("wait 0.5");
		// 10 degrees in 0.5 s is 20 degrees a second. Signed keeps the difference right if z
		// crosses 0.
		Assert.Equal(10f, Signed(rays.eulerAngles.z - z), 0);
		Run("wait 1.5");
		// The three star particle objects still exist 4.2 s and 5.2 s after entry and are all
		// destroyed by 7.5 s.
		Assert.Equal(3, Object.FindObjectsOfType<StarParticalDistruction>().Length);
		Run("wait 1");
		Assert.Equal(3, Object.FindObjectsOfType<StarParticalDistruction>().Length);
		Run("wait 2.3");
		Assert.Empty(Object.FindObjectsOfType<StarParticalDistruction>());
	}

	[Fact]
	public void ButtonsTurnGreyAgainOnReleaseAndPopupsKeepTheirTint()
	{
		Host.LoadScene(0);
		Run("wait 4", "press Button_GoToPlay");
		Color grey = new Color(0.5f, 0.5f, 0.5f, 1);
		// A pressed button shows a non-grey tint.
		Assert.NotEqual(grey, Find("Button_GoToPlay").renderer.sharedMaterial.color);
		// Releasing over a different button still returns the pressed one to grey.
		Run("release Button_GoSetting");
		Assert.Equal(grey, Find("Button_GoToPlay").renderer.sharedMaterial.color);
		// With the network off the Facebook button opens the popup. The popup background keeps its
		// own colour instead of the grey button tint.
		Run("net off", "tap Button_GoFacebook");
		Assert.True(Shows("NoInternetConnectionPopMessage"));
		Assert.Equal(new Color(1, 0, 58f / 255, 138f / 255), Find("NoInternetConnectionPopMessage_BG").renderer.sharedMaterial.color);
	}

	[Fact]
	public void ListAsksForAFullScreenAdAndTheBannerShowsOnlyWhileDriving()
	{
		Run("pref Theme_1_LastHigestLevelPlayed 0");
		Host.LoadScene(1);
		// Opening the level list alone requests an interstitial while the banner stays hidden.
		Run("step");
		Assert.Contains("AdManager: show interstitial", Log);
		Assert.False(PRIDALINAdManager.BannerShown);
		Run("tap Button_Level_1", "step");
		Assert.True(PRIDALINAdManager.BannerShown);
		// The first Escape leaves driving and hides the banner. The second returns to driving and
		// shows it again.
		Run("key Escape");
		Assert.False(PRIDALINAdManager.BannerShown);
		Run("key Escape");
		Assert.True(PRIDALINAdManager.BannerShown);
	}

	[Fact]
	public void SoundsPlayOnlyWhileSoundIsOn()
	{
		StartLevel1();
		int n = Sounds;
		// Escape plays exactly one sound, the button press.
		Run("key Escape");
		Assert.Equal(n + 1, Sounds);
		Assert.Contains("Sound: ButtonPressed", Log);
		// Tapping the ON button switches sound off, so Resume and the next Escape log nothing.
		Run("tap Button_Sound_ON");
		n = Sounds;
		Run("tap Button_Resume", "key Escape");
		Assert.Equal(n, Sounds);
	}
}
