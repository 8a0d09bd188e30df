/*
 * Drives a car from the vertical and horizontal input axes: the front wheels get motor torque and
 * steering, engine revs come from front wheel speed times the current gear ratio, and a shifter
 * picks a new gear when revs leave the MinEngineRPM to MaxEngineRPM band. Holding Space swaps
 * drive for front brakes.
 */
using UnityEngine;

public class PlayerCar_Script_CS : MonoBehaviour 
{

	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	
	public WheelCollider BackLeftWheel;
	public WheelCollider BackRightWheel;
	
	public float EngineTorque = 600f;
	public float MaxEngineRPM = 3000f;
	public float MinEngineRPM = 1000f;
	
	public float[] GearRatio;
	public int CurrentGear;
	
	private float EngineRPM;
	private int AppropriateGear;
	
	private int i;
	private int j;
	Vector3 tempVector = Vector3.zero;
	void Start() 
    {
		tempVector = rigidbody.centerOfMass;
		// Sets the local center of mass to y = -1.5, keeping x and z, so the body sits low and
		// resists rolling.
		tempVector.y = -1.5f; 
		rigidbody.centerOfMass = tempVector;
	}
	void Update() 
    {
		
		 rigidbody.drag = rigidbody.velocity.magnitude / 250;
		// Example: front wheels at 500 and 700 rpm with ratio 4 give 600 × 4 = 2400. CurrentGear
		// must be a valid GearRatio index.
		EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2f) * GearRatio[CurrentGear];
		ShiftGears();
		
		FrontLeftWheel.motorTorque = Input.GetAxis ("Vertical")*((EngineTorque)) /GearRatio[CurrentGear] ;
		FrontRightWheel.motorTorque = Input.GetAxis ("Vertical")*((EngineTorque)) / GearRatio[CurrentGear];
		FrontLeftWheel.steerAngle = 10f * Input.GetAxis ("Horizontal");
		FrontRightWheel.steerAngle = 10f * Input.GetAxis ("Horizontal");

        Debug.Log(FrontLeftWheel.steerAngle);

        if (Input.GetKey(KeyCode.Space))
        {

           
                FrontLeftWheel.motorTorque = 0f;
                FrontRightWheel.motorTorque = 0f;
            Debug.Log("Space!!");
                FrontLeftWheel.brakeTorque = 500f;
                FrontRightWheel.brakeTorque = 500f;
          
           
        }
            
        else
        {
            FrontLeftWheel.brakeTorque = 0f;
            FrontRightWheel.brakeTorque = 0f;
        }
	}
	
	
	void ShiftGears() {
		// The upshift scan starts at index 0 and keeps the first gear whose ratio times left-wheel
		// rpm falls below the maximum; if none does, the gear stays.
		if ( EngineRPM >= MaxEngineRPM ) {
			AppropriateGear = CurrentGear;
			
			for ( i = 0; i < GearRatio.Length; i++ ) {
				if ( (FrontLeftWheel.rpm * GearRatio[i]) < MaxEngineRPM ) {
					AppropriateGear = i;
					break;
				}
			}
			CurrentGear = AppropriateGear;
		}
		
		if ( EngineRPM <= MinEngineRPM ) {
			AppropriateGear = CurrentGear;
			
			for ( j = GearRatio.Length-1; j >= 0; j-- ) {
				if ( (FrontLeftWheel.rpm * GearRatio[j]) > MinEngineRPM ) {
					AppropriateGear = j;
					break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
		
	}
}
