/*
 * Copies the follow camera's local rotation onto this object every frame.
 */
using UnityEngine;

public class SkayBoxCameraRotate : MonoBehaviour 
{
    public Transform CarFollowingCamera;

    void Update() 
    {
        transform.localEulerAngles = CarFollowingCamera.localEulerAngles;
	}
	
	
}
