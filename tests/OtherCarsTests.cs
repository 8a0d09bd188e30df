using UnityEngine;
using Xunit;

public class OtherCarsTests : World
{
	static float Z(string name) { return Find(name).transform.position.z; }

	[Fact]
	public void OtherCarsDriveFromArrowAxesAndSpaceAndWheelsFollow()
	{
		Host.LoadScene(4);
		Run("step 1", "keydown UpArrow", "wait 1");
		float held = Z("SimpleCar");
		Assert.True(held > 0.3f, "moved " + held);
		Run("keyup UpArrow", "wait 0.5");
		float coasting = Z("SimpleCar");
		Assert.True(coasting > held + 0.1f);
		Run("wait 1");
		float stopped = Z("SimpleCar");
		Run("wait 0.5");
		Assert.Equal(stopped, Z("SimpleCar"));

		PlayerCar_Script_CS p = Get<PlayerCar_Script_CS>("PlayerCar_CS");
		Run("axis Vertical 1", "axis Horizontal 1");
		Assert.Equal(600 / 4.31, p.FrontLeftWheel.motorTorque, 3);
		Assert.Equal(10, p.FrontRightWheel.steerAngle);
		Run("keydown Space");
		Assert.Equal(0, p.FrontLeftWheel.motorTorque);
		Assert.Equal(500, p.FrontRightWheel.brakeTorque);
		Run("keyup Space");
		Assert.Equal(0, p.FrontRightWheel.brakeTorque);
		// 1000 rpm * 4.31 is over 3000: the first gear under it is 2.71.
		Run("rpm 1000");
		Assert.Equal(1, p.CurrentGear);
		Run("step 1");
		Assert.Equal(600 / 2.71, p.FrontLeftWheel.motorTorque, 3);
		Run("wait 0.1");
		// The mesh spins about its axle; the axle turns with the steer angle.
		Vector3 axle = Find("WheelMesh_FrontLeftWheel").transform.right;
		Assert.Equal(10, System.Math.Atan2(-axle.z, axle.x) * Mathf.Rad2Deg, 3);
	}

	[Fact]
	public void SimpleCarTouchAcceleratesAndSteers()
	{
		Host.LoadScene(4);
		Run("step 1", "touch down 1 Accelerator", "wait 1");
		Assert.True(Z("SimpleCar") > 0.3f);
		Run("touch up 1", "touch down 2 Steering -30 40", "touch move 2 8 0", "touch move 2 8 0");
		Assert.Equal(6, Find("Steering").transform.localEulerAngles.z, 3);
		// A finger that slides off the pedal and lifts there releases it too: the car coasts to a stop.
		Run("touch up 2", "touch down 3 Accelerator", "wait 0.5", "touch move 3 -200 0", "touch up 3", "wait 3");
		float stopped = Z("SimpleCar");
		Run("wait 0.5");
		Assert.Equal(stopped, Z("SimpleCar"));
	}
}
