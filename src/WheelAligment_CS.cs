/*
 * Every 0.05 s, sets this wheel mesh to its collider's rotation, steer angle and accumulated spin;
 * 300 rpm adds 30 degrees a tick.
 */
using UnityEngine;

public class WheelAligment_CS : MonoBehaviour 
{
	
	public WheelCollider CorrespondingCollider;
	private float RotationValue;
	
	void Start() {
		CancelInvoke();
		InvokeRepeating("WheelAllignment", .5f, .05f);
	}
	
	void WheelAllignment() {
		transform.rotation = CorrespondingCollider.transform.rotation*Quaternion.Euler(RotationValue, CorrespondingCollider.steerAngle, 0);
		RotationValue += CorrespondingCollider.rpm*2* .05f;
	}
	
}
