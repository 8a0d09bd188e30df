using UnityEngine;
using Xunit;

public class DrivingTests : World
{
	CarControllSystem_WheelColliders car;

	/// Level 1 of episode 1, driving, after the controls' screen rects are set (0.1 s after the load).
	void Drive()
	{
		Episode(1);
		Run("tap Button_Level_1", "wait 0.2");
		car = Get<CarControllSystem_WheelColliders>("PlayerCar");
	}

	static Vector3 Scale(string name) { return Find(name).transform.localScale; }

	[Fact]
	public void PedalTouchesDriveAndBrake()
	{
		Drive();
		Run("touch down 1 Accelerator");
		Assert.Equal(600 / 4.31 * 1.2, car.BackLeftWheel.motorTorque, 3);
		Assert.Equal(car.BackLeftWheel.motorTorque, car.BackRightWheel.motorTorque);
		Assert.True(Scale("Accelerator") == new Vector3(1.202792f, 2.315149f, 2.315149f));
		Run("touch up 1");
		Assert.Equal(0, car.BackLeftWheel.motorTorque);
		Assert.True(Scale("Accelerator") == new Vector3(1.516053f, 2.918116f, 2.918116f));

		// Standing still the back wheels brake; rolling forward (rpm 10 * 4.31 under 200) the front ones.
		Run("touch down 2 Brake");
		Assert.Equal(400, car.BackLeftWheel.brakeTorque);
		Assert.True(Scale("Brake") == new Vector3(1.210533f, 1.210533f, 1.210533f));
		Run("rpm 10", "step 1");
		Assert.Equal(400, car.FrontLeftWheel.brakeTorque);
		Run("rpm 100", "step 1");
		Assert.Equal(500, car.FrontRightWheel.brakeTorque);
		Run("touch up 2");
		Assert.Equal(0, car.FrontLeftWheel.brakeTorque);
		Assert.Equal(0, car.BackLeftWheel.brakeTorque);
		Assert.True(Scale("Brake") == new Vector3(1.580488f, 1.580488f, 1.580488f));
	}

	[Fact]
	public void GearToggleReversesOnceGearsShiftByRpmAndReplayResets()
	{
		Drive();
		Run("touch down 1 GearToggle", "step 3");
		Assert.True(Shows("Gear_Reverse"));
		Assert.False(Shows("Gear_Drive"));
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "Sound: GearChange"));
		Run("touch down 2 Accelerator");
		Assert.Equal(-600 / 4.31, car.BackLeftWheel.motorTorque, 3);
		Run("touch up 2", "touch up 1");

		// 1000 rpm * 4.31 is over 3000: the first gear under it is 2.71; 300 * 2.71 is under 1000: back to 4.31.
		Run("rpm 1000");
		Assert.Equal(1, car.CurrentGear);
		Run("rpm 300");
		Assert.Equal(0, car.CurrentGear);
		// A second press after lifting goes back to drive; a replay from reverse in gear 1 resets both.
		Run("rpm 1000", "rpm 0", "touch down 1 GearToggle", "touch up 1");
		Assert.True(Shows("Gear_Drive"));
		Run("touch down 1 GearToggle", "touch up 1", "key Escape", "tap Button_ReplayEpisod_1", "step 1");
		Assert.Equal(0, car.CurrentGear);
		Assert.True(Shows("Gear_Drive"));
		Assert.False(Shows("Gear_Reverse"));
	}

	[Fact]
	public void SteeringTurnsTheFrontWheelsAndSpringsBack()
	{
		Drive();
		// Rightward moves above the wheel's middle turn it clockwise: 0.02 s a frame, steer angle 30 * i.
		Run("touch down 1 Steering -50 40");
		for (int i = 0; i < 10; i++) Run("touch move 1 8 0");
		Assert.Equal(6, car.FrontLeftWheel.steerAngle, 3);
		Assert.Equal(6, car.FrontRightWheel.steerAngle, 3);
		Assert.Equal(RigidbodyConstraints.None, car.rigidbody.constraints);
		Run("touch up 1", "step 3");
		Assert.Equal(0, car.FrontLeftWheel.steerAngle);
		Assert.Equal(RigidbodyConstraints.FreezeRotationY, car.rigidbody.constraints);
		Assert.True(Find("Steering").transform.rotation == Quaternion.Euler(0, 180, 0));
	}

	[Fact]
	public void CameraSwipeTurnsTheTargetOnlyWhenUnlocked()
	{
		Drive();
		Transform target = Find("MainCameraTarget").transform;
		Run("touch down 1 512 600", "touch move 1 20 0", "touch up 1");
		Assert.True(target.localRotation == Quaternion.identity);
		Run("tap Button_Camera_notMove");
		Assert.False(CarControllSystem_WheelColliders.isCameraLock);
		Assert.True(Shows("Button_Camera_move"));
		Run("touch down 1 512 600", "touch move 1 20 0", "touch up 1");
		Assert.Equal(4, target.localEulerAngles.y, 3);
		Run("tap Button_Camera_move");
		Assert.True(CarControllSystem_WheelColliders.isCameraLock);
		Assert.True(Shows("Button_Camera_notMove"));
		Assert.True(target.localRotation == Quaternion.identity);
	}
}
