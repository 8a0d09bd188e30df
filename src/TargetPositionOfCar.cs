/*
 * Turns this object toward one static point every 0.08 s; each instance's Start overwrites that
 * shared point.
 */
using UnityEngine;

public class TargetPositionOfCar : MonoBehaviour 
{
	public Transform targetPosition;
	public static Vector3 targetPositionVector;
	// Use this for initialization
	void Start () 
    {
		targetPositionVector = targetPosition.position;
		InvokeRepeating("lookAtTargetPosition",0.0f,0.08f);
	}

	void lookAtTargetPosition()
	{
		transform.LookAt (targetPositionVector);
	}
}
