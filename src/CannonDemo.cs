using UnityEngine;
 
public class CannonDemo : MonoBehaviour {
    // Public Variables
    public float speedToRotate; // this is the speed which we will rotate
    public float constantForce; // fire power for projectile
    public Rigidbody projectile; // projectile object, here it is Rigidbody
 
    void Start() {}
    
    /// <summary>
    /// Rotation is about the local Z axis in degrees, so speedToRotate is degrees per second while
    /// an arrow key is held.
    /// </summary>
    void Update() {
        #region Key Controlls
        // rotate the cannon when keys are pressed independent of frame rate with Time.deltaTime, 
        // rotate upwards if UpArrow pressed, 
        if (Input.GetKey(KeyCode.UpArrow)){                
            // OverTime rotation in Frame not FPS - Time.deltaTime
            transform.Rotate(Vector3.forward * Time.deltaTime * speedToRotate);
        }
 
        // rotate downwards if DownArrow pressed
        if (Input.GetKey(KeyCode.DownArrow)){
            // OverTime rotation in Frame not FPS - Time.deltaTime
            transform.Rotate(Vector3.back * Time.deltaTime * speedToRotate);
        }
 
        // instantiate the projectile when space hit
        if (Input.GetKeyDown(KeyCode.Space)){
            Rigidbody _instantiatedProjectile = Instantiate(projectile, transform.position, transform.rotation) as Rigidbody;
            // Launch speed is the fire power in units per second along the cannon's local forward,
            // turned into world space.
            _instantiatedProjectile.velocity = transform.TransformDirection(Vector3.forward * constantForce);
        }
         
        #endregion
    }
}
