using UnityEngine;

/// <summary>
/// Orbits behind the target on its yaw only. Pitch and roll of the target are ignored.
/// </summary>
public class SmoothFollowCustom : MonoBehaviour 
{
    public Transform target;
    /// <summary>
    /// UnderBridgeConditioning changes distance and height at runtime.
    /// </summary>
    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 2.0f;

    private float wantedRotationAngle, wantedHeight;
    private float currentRotationAngle, currentHeight;
    private Quaternion currentRotation;

    Vector3 tempVector;
    /// <summary>
    /// LateUpdate runs after the target has moved in Update, so the camera does not lag a frame.
    /// </summary>
    void LateUpdate()
    {

        if (!target)
            return;
            // Calculate the current rotation angles
                wantedRotationAngle = target.eulerAngles.y;
                wantedHeight = target.position.y + height;

                // Damping × deltaTime is the share of the gap closed per frame, e.g. 2 × 1/60 ≈
                // 3%. LerpAngle takes the short way across 360, e.g. 350 to 10 passes through 0.
                currentRotationAngle = transform.eulerAngles.y;
                currentHeight = transform.position.y;

                // Damp the rotation around the y-axis
                currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

                // Damp the height
                currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping *Time.deltaTime);

                // Convert the angle into a rotation
                currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

                // Set the position of the camera on the x-z plane to:
                // distance meters behind the target
                transform.position = target.position;
                transform.position -= currentRotation * Vector3.forward * distance;

                // Set the height of the camera
                tempVector = transform.position;
                // The damped height replaces the target's own y.
                tempVector.y = currentHeight;
                transform.position = tempVector;
                // Always look at the target
                transform.LookAt(target);
  
    }
}
