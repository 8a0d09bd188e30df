/*
 * Drives a four-wheel car from on-screen touch controls. defineRectForControlling projects the
 * steering wheel, accelerator, brake, gear toggle and camera swipe objects through sec_Camera into
 * screen rectangles, and Update tests every touch against them each frame. Touches set a throttle
 * factor, brake torques, a drive/reverse flag, a steering wheel position and the camera target's
 * yaw. Each control records the finger id holding it, so sliding or lifting that finger releases
 * it. After the touch loop, Update returns the wheel toward centre when flagged, derives engine
 * RPM from the front wheels and lets ShiftGears pick a gear. It then applies motor torque to the
 * rear wheels and steer angle to the front ones, while
 * resettingCarCordinateAtLevelLoadOrLevelReplay puts car and controls back to their starting
 * state.
 */
using UnityEngine;

public class CarControllSystem_WheelColliders : MonoBehaviour {

	public AudioManager audioManagerScriptOBJ;

	//	collider of all wheels
	public WheelCollider	FrontLeftWheel;
	public WheelCollider	FrontRightWheel;
	public WheelCollider	BackLeftWheel;
	public WheelCollider	BackRightWheel;
	
	/// <summary>
	/// Rear motor torque is EngineTorque divided by the current gear's ratio times the throttle
	/// factor, so with a ratio of 3 and full forward throttle of 1.2 each rear wheel gets 600 / 3 *
	/// 1.2 = 240.
	/// </summary>
	public float EngineTorque = 600.0f ;
	/// <summary>
	/// ShiftGears looks for another gear when the computed engine RPM reaches MaxEngineRPM or falls
	/// to MinEngineRPM.
	/// </summary>
	public float MaxEngineRPM = 3000.0f;
	public float MinEngineRPM = 1000.0f;
	/// <summary>
	/// Average front wheel rpm times the current gear ratio; negative while the front wheels roll
	/// backward with positive ratios.
	/// </summary>
	private float EngineRPM = 0.0f;
	
	/// <summary>
	/// Indexed by CurrentGear every frame, so it must hold at least one entry; a zero ratio makes
	/// the torque division infinite.
	/// </summary>
	public float[] GearRatio;
	/// <summary>
	/// Update reads GearRatio at this index before ShiftGears can change it, so a value outside the
	/// array's range throws.
	/// </summary>
	public int CurrentGear =0 ;
	
	private int AppropriateGear =0;

	private Vector3 tempVector = Vector3.zero;
	/// <summary>
	/// True while a finger is turning the wheel; cleared when that finger slides out of the
	/// steering rect.
	/// </summary>
	private bool steering_in_focus = false;
	/// <summary>
	/// While set, Update calls reset_steering each frame until the wheel position snaps back inside
	/// ±0.1.
	/// </summary>
	private bool reset_steering_phase = false;
	private bool is_acclarationRelesed = true;
	/// <summary>
	/// Chooses the throttle sign, +1.2 in drive and -1.0 in reverse; flipped by the gear toggle.
	/// </summary>
	private bool is_ReverseState = false;
	/// <summary>
	/// Latch that keeps a held gear toggle from flipping direction every frame; cleared when the
	/// toggling finger lifts.
	/// </summary>
	private bool is_togglePressedOnce = false;
	/// <summary>
	/// Throttle factor multiplied into rear motor torque: 0 when released, 1.2 forward, -1.0 in
	/// reverse.
	/// </summary>
	private float Car_currentSpeed = 0.0f;
	/// <summary>
	/// Virtual wheel rotation, about -1.2 to 1.2, changing one unit per second while steering; the
	/// steer angle is 30 times it, and inside ±0.03 the wheels are held straight.
	/// </summary>
	private float steeringWheelPosition = 0.0f;
	private float steering_rotate_angle =0.0f;
	/// <summary>
	/// Degrees per second the camera target yaws during a horizontal swipe.
	/// </summary>
	private float rotationFectorValue_MainCameraTarget_obj = 200.0f;
	/// <summary>
	/// Degrees per second the steering model turns while the position changes one unit per second,
	/// so one unit is 150 degrees of visible rotation; reset_steering uses three times this rate.
	/// </summary>
	private float rotationFectorValue = 150.0f;

	private Vector2 touchDeltaRelativeToScreen =new Vector2(0,0);
	/// <summary>
	/// Finger ids owning the steering, accelerator, brake and gear toggle; a released accelerator
	/// or brake is set to -1, and the toggle starts at -1.
	/// </summary>
	private int touch_id = 0;
	private int touch_id_acclarator = 0;
	private int touch_id_break = 0;
	private int touch_id_toggle = -1;

	public GameObject sec_Camera;
	/// <summary>
	/// Holds 1/width and 1/height, so multiplying a pixel delta gives the movement as a fraction of
	/// the screen.
	/// </summary>
	private Vector2 screenResolution = new Vector2(0,0);
	
	public GameObject steering_obj = null;	
	public GameObject Acclaration_obj = null;
	public GameObject Break_obj = null;
	public GameObject GearToggle_obj = null;
	public GameObject DriveState;
	public GameObject ReverceState;
	public Transform MainCamera_lurp_Target_obj;
	public GameObject	CamSwipePlane_obj = null;
	
	/// <summary>
	/// Screen position of the steering wheel centre; steering compares the touch against it to tell
	/// which side of the wheel is being dragged.
	/// </summary>
	private Vector2 steering_2d_Coordinates = new Vector2(0,0);
	private Vector2 Acclaration_2d_Coordinates = new Vector2(0,0);
	private Vector2 Break_2d_Coordinates = new Vector2(0,0);
	private Vector2 GearToggle_2d_Coordinates = new Vector2(0,0);
	private Vector2 CamSwipePlane_2d_Coordinates = new Vector2(0,0);
	
	private Vector2 tempPositionForHeight_2d_Coordinates = new Vector2(0,0);
	private Vector2 tempPositionForWidth_2d_Coordinates = new Vector2(0,0);
	private Vector3 tempPositionForHeight = new Vector3(0,0);
	private Vector3 tempPositionForWidth = new Vector3(0,0);
	
	private Vector2 tempPosition_Acclaration_ForHeight_2d_Coordinates = new Vector2(0,0);
	private Vector2 tempPosition_Acclaration_ForWidth_2d_Coordinates = new Vector2(0,0);
	private Vector3 tempPositionForAcclarationHeight = new Vector3(0,0);
	private Vector3 tempPositionForAcclarationWidth = new Vector3(0,0);
	
	private Vector2 tempPosition_Break_ForHeight_2d_Coordinates = new Vector2(0,0);
	private Vector2 tempPosition_Break_ForWidth_2d_Coordinates = new Vector2(0,0);
	private Vector3 tempPositionForBreakHeight = new Vector3(0,0);
	private Vector3 tempPositionForBreakWidth = new Vector3(0,0);

	private Vector2 tempPosition_GearToggle_ForHeight_2d_Coordinates = new Vector2(0,0);
	private Vector2 tempPosition_GearToggle_ForWidth_2d_Coordinates = new Vector2(0,0);
	private Vector3 tempPositionForGearToggleHeight = new Vector3(0,0);
	private Vector3 tempPositionForGearToggleWidth = new Vector3(0,0);
	
	private Vector2 tempPosition_CamSwipePlane_ForHeight_2d_Coordinates = new Vector2(0,0);
	private Vector2 tempPosition_CamSwipePlane_ForWidth_2d_Coordinates = new Vector2(0,0);
	private Vector3 tempPositionForCamSwipePlaneHeight = new Vector3(0,0);
	private Vector3 tempPositionForCamSwipePlaneWidth = new Vector3(0,0);
	
	private float widthOfsteeringIn2dMeasurment = 0.0f;
	private float heightOfsteeringIn2dMeasurment =0.0f;
	
	private float widthOfAcclarationIn2dMeasurment = 0.0f;
	private float heightOfAcclarationIn2dMeasurment = 0.0f;
	
	private float widthOfBreakIn2dMeasurment = 0.0f;
	private float heightOfBreakIn2dMeasurment = 0.0f;
	
	private float widthOfGearToggleIn2dMeasurment = 0.0f;
	private float heightOfGearToggleIn2dMeasurment = 0.0f;
	
	private float widthOfCamSwipePlaneIn2dMeasurment = 0.0f;
	private float heightOfCamSwipePlaneIn2dMeasurment = 0.0f;

	/// <summary>
	/// Screen-space hit rectangles filled by defineRectForControlling; they stay zero-sized, and so
	/// match no touch, until it runs.
	/// </summary>
	[HideInInspector]
	public Rect steerinRect;
	[HideInInspector]
	public Rect AcclarationRect;
	[HideInInspector]
	public Rect BreakRect;
	[HideInInspector]
	public Rect GearToggleRect;
	[HideInInspector]
	public Rect CamSwipePlaneRect;
	
	
	
	/// <summary>
	/// Static, so one flag covers every instance; while true, camera swipes are ignored.
	/// </summary>
	public static bool isCameraLock = true;
	

   void Start ()
	{

		touchDeltaRelativeToScreen =new Vector2(0,0);
		
		// Computed once here, so a later change of screen size keeps the old scale.
		screenResolution.x = 1 / (float)Screen.width ;
	    screenResolution.y = 1 / (float)Screen.height ;
		
		
		//	setting center of gravity of Car
		tempVector = rigidbody.centerOfMass;
		// A local y of -1.5 lowers the centre of mass; the reset method repeats this.
		tempVector.y = -1.5f;
		rigidbody.centerOfMass = tempVector;
			
		
		steering_rotate_angle = 0.0f;
		FrontLeftWheel.steerAngle = 0.0f;
		FrontRightWheel.steerAngle = 0.0f;
		
		steeringWheelPosition = 0.0f;
		
		is_ReverseState = false;
		is_togglePressedOnce =false;
		// Start in drive: the drive indicator is shown and the reverse indicator hidden.
		DriveState.SetActive(true);
		ReverceState.SetActive(false);
	}

	
	
	
	//	Multi_Touch Implementation
	void Update ()
	{
		//	check if any touch phase is operational except TouchPhase.Begin state
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				
				// Only the finger recorded as the steering owner starts the return to centre, and
				// only if it lifts inside the steering rect.
				if(touch.fingerId == touch_id && steerinRect.Contains(touch.position))
				{

					reset_steering_phase = true;


				}
				// Any finger lifting inside the accelerator rect cuts the throttle and restores
				// the accelerator graphic to its released scale, not only the finger that pressed
				// it.
				if(AcclarationRect.Contains(touch.position))
				{
					Car_currentSpeed = 0.0f;
					Acclaration_obj.transform.localScale = new Vector3(1.516053f,2.918116f, 2.918116f);

				}
				if(BreakRect.Contains(touch.position))
				{
					// Clearing all four brake torques releases whichever pair the brake press set.
					FrontLeftWheel.brakeTorque = 0.0f;
					FrontRightWheel.brakeTorque = 0.0f;
					BackLeftWheel.brakeTorque = 0.0f;
					BackRightWheel.brakeTorque = 0.0f;
					Break_obj.transform.localScale = new Vector3(1.580488f,1.580488f, 1.580488f);
				}
				
				// The toggle's own finger lifting re-arms the gear toggle, so holding the toggle
				// switches gear only once.
				if(touch.fingerId == touch_id_toggle)
					is_togglePressedOnce = false;

			}
			
			//touch began in side the rect area and try to move the steeering
		if (touch.phase == TouchPhase.Moved)
			{
				// Sliding out of a control releases it, but only for the finger recorded as its
				// owner.
				if(!steerinRect.Contains(touch.position))
				{
					if(touch.fingerId == touch_id && steering_in_focus)
					{
						
						steering_in_focus = false;
						reset_steering_phase = true;

					}
						
				}
				
				if(!AcclarationRect.Contains(touch.position))
				{
					if(touch.fingerId == touch_id_acclarator)
					{
					Car_currentSpeed = 0.0f;
						// Forgets the owner so later moves outside the rect do nothing until a
						// finger presses again.
						touch_id_acclarator =-1;
					Acclaration_obj.transform.localScale = new Vector3(1.516053f,2.918116f, 2.918116f);

					}
				}

				if(!BreakRect.Contains(touch.position))
				{
					if(touch.fingerId == touch_id_break)
					{
						
						FrontLeftWheel.brakeTorque = 0.0f;
						FrontRightWheel.brakeTorque = 0.0f;
						BackLeftWheel.brakeTorque = 0.0f;
						BackRightWheel.brakeTorque = 0.0f;
						touch_id_break =-1;
						Break_obj.transform.localScale = new Vector3(1.580488f,1.580488f, 1.580488f);
						
					}
				}

			
			}

			// Began, Moved and Stationary touches hold controls down; since touches are handled in
			// order, a later touch still on the accelerator restores a throttle that an earlier
			// touch's release cleared.
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				
				//Acclaration Controll
				//touch began in side the rect area and try to do acclaration
				if(touch.position.x > Screen.width /2)
				{
					if(AcclarationRect.Contains(touch.position))
					{
						if(!is_ReverseState)
						{
							// Set again every frame the finger stays down, with the sign taken
							// from the drive/reverse state.
							Car_currentSpeed = 1.2f;
						}
						else
						{
							Car_currentSpeed = -1.0f;
						}
						
						if(touch_id_acclarator != touch.fingerId )
						{
							touch_id_acclarator = touch.fingerId;
						}
						
						
						// Shrinks the accelerator graphic to its pressed scale.
						Acclaration_obj.transform.localScale = new Vector3(1.202792f,2.315149f, 2.315149f);

					}
					
					if(BreakRect.Contains(touch.position))
					{
						

						// Pressing brake zeroes front motor torque, then picks which pair to brake
						// from the engine RPM sign.
						FrontLeftWheel.motorTorque =0.0f;
						FrontRightWheel.motorTorque =0.0f;
						
						// Positive RPM means the front wheels turn forward: the front pair brakes
						// with 400 below 200 RPM and 500 above; at zero or negative RPM, stopped
						// or rolling back, the rear pair brakes with 400 instead.
						if(EngineRPM > 0.0f)
						{

							if(EngineRPM < 200.0f)
							{
								FrontLeftWheel.brakeTorque = 400.0f;
								FrontRightWheel.brakeTorque = 400.0f;
							}
							else
							{
								FrontLeftWheel.brakeTorque = 500.0f;
								FrontRightWheel.brakeTorque = 500.0f;
							}
						}
						else
						{
							BackLeftWheel.brakeTorque = 400.0f;
							BackRightWheel.brakeTorque = 400.0f;
            			}
						
						
						if(touch_id_break != touch.fingerId )
						{
							touch_id_break = touch.fingerId;
						}
						
						
						Break_obj.transform.localScale = new Vector3(1.210533f,1.210533f, 1.210533f);
						
					}
				}
				
				
				
				
				
				
				
				if(touch.position.x < Screen.width /2)
				{
					if(GearToggleRect.Contains(touch.position))
					{
						// Flips direction once per press, swapping the drive and reverse
						// indicators and playing the gear sound through audioManagerScriptOBJ.
						if(!is_togglePressedOnce)
						{
						if(!is_ReverseState)
						{
							
							DriveState.SetActive(false);
							ReverceState.SetActive(true);
							is_ReverseState = true;
							
						}
						else if(is_ReverseState)
						{
							
							DriveState.SetActive(true);
							ReverceState.SetActive(false);
							is_ReverseState = false;
							
						}
						
						is_togglePressedOnce = true;
						// Remembering the finger lets the release check re-arm the toggle when
						// this finger lifts.
						touch_id_toggle = touch.fingerId;
						audioManagerScriptOBJ.playGearChangeSound();
						
							

						}

						
					}
                                                                                   
				}
				
				
				
			}
			
			
			
					//	Steering Controll
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				// Steering reacts only to moving fingers, so a finger resting on the wheel leaves
				// its position unchanged.
				if(touch.phase == TouchPhase.Moved) 
				{
					//	checking weather the point we touch at screen is located in given area or not
					if(touch.position.x < Screen.width /2)
					{
						if(steerinRect.Contains(touch.position))
						{
							// Steering also requires the lower half of the screen, so a steering
							// rect crossing the midline is active only below it.
							if(touch.position.y < Screen.height /2)
							{
								
								if(!steering_in_focus)
								{
									steering_in_focus = true;
								}
								
								if(touch_id != touch.fingerId )
								{
									touch_id = touch.fingerId ;
								}
								
								
								// Steering this frame cancels any pending return to centre.
								reset_steering_phase = false;
									
								
								// Normalising by screen size makes the 0.5 threshold below mean a
								// move of more than 0.5% of the screen per frame, whatever the
								// resolution.
								touchDeltaRelativeToScreen = touch.deltaPosition ;
								touchDeltaRelativeToScreen.x *= screenResolution.x ;
								touchDeltaRelativeToScreen.y *= screenResolution.y;
								
						//	steering will arotate to Right direction
						//	deltaposition is a X,Y screen position at given time
						if(Mathf.Abs(touchDeltaRelativeToScreen.x) > Mathf.Abs(touchDeltaRelativeToScreen.y))
						{
							
							// Mostly sideways drags turn the wheel as if circling it: rightward
							// above the centre is clockwise and below it anticlockwise, leftward
							// the reverse. On a 1000-pixel-wide screen a 10-pixel right drag gives
							// 0.01 * 100 = 1 > 0.5, so above the centre the wheel turns clockwise.
							// Equal x and y movement, or a touch exactly level with the centre,
							// turns nothing.
							if((touchDeltaRelativeToScreen.x * 100.0f) > 0.5f)
							{
								
								if(touch.position.y > steering_2d_Coordinates.y)
								{	
									RotateClockWise();
								}
								
								else if(touch.position.y < steering_2d_Coordinates.y)
								{
									RotateAntiClockWise();	
								}	
								
							}
							
							else if((touchDeltaRelativeToScreen.x * 100.0f) < -0.5f)		
							{
							
								if(touch.position.y > steering_2d_Coordinates.y)
								{	
									RotateAntiClockWise();
								}		
						
								else if(touch.position.y < steering_2d_Coordinates.y)
								{
									RotateClockWise();	
								}	

							}					
							
						}		
						
						
						
						
						else if(Mathf.Abs(touchDeltaRelativeToScreen.x) < Mathf.Abs(touchDeltaRelativeToScreen.y))
						{

							// Mostly vertical drags follow the same circular rule: upward right of
							// centre is anticlockwise, upward left of centre clockwise, and
							// downward the reverse.
							if((touchDeltaRelativeToScreen.y * 100.0f) > 0.5f)
							{
									if(touch.position.x > steering_2d_Coordinates.x)
									{	
										RotateAntiClockWise();
									}
									
									else if(touch.position.x < steering_2d_Coordinates.x)
									{
										RotateClockWise();	
									}
							}
							
							else if((touchDeltaRelativeToScreen.y * 100.0f) < -0.5f)		
							{
							
								
								if(touch.position.x > steering_2d_Coordinates.x)
								{	
									RotateClockWise();
								}
								
								else if(touch.position.x < steering_2d_Coordinates.x)
								{
									RotateAntiClockWise();	
								}
								
							}
							
							
						}	
							}
						}
					}
				
					// Camera swipes use the upper half of the screen and only when isCameraLock is
					// false; only the horizontal part of the drag yaws the camera target.
					if(touch.position.y > Screen.height /2)
					{
						if(CamSwipePlaneRect.Contains(touch.position) && !isCameraLock )
						{
							
							touchDeltaRelativeToScreen = touch.deltaPosition ;
							touchDeltaRelativeToScreen.x *= screenResolution.x ;
							touchDeltaRelativeToScreen.y *= screenResolution.y;
							
							//	camera will arotate to Right direction
							//	deltaposition is a X,Y screen position at given time
							if(Mathf.Abs(touchDeltaRelativeToScreen.x) > Mathf.Abs(touchDeltaRelativeToScreen.y))
							{
								
								if((touchDeltaRelativeToScreen.x * 100.0f) > 0.5f)
								{
									// Scaled by Time.deltaTime, so the target turns at a fixed
									// number of degrees per second while the swipe continues,
									// whatever the swipe speed.
									MainCamera_lurp_Target_obj.Rotate(Vector3.up * Time.deltaTime * rotationFectorValue_MainCameraTarget_obj );
								}
								
								else if((touchDeltaRelativeToScreen.x * 100.0f) < -0.5f)		
								{
									MainCamera_lurp_Target_obj.Rotate(Vector3.down * Time.deltaTime * rotationFectorValue_MainCameraTarget_obj );
								}
								
							}
						}
						
					}
				}
				
				
			}
			
			
			
			
			

 
		}
		
		// Runs once per frame after all touches, so the wheel returns gradually over several
		// frames.
		if(reset_steering_phase)
		{
			reset_steering();
		}
		
		// Drag grows with speed: at a speed of 25 it is 0.1.
		rigidbody.drag =   (rigidbody.velocity.magnitude / 250.0f);

		// Recomputed before ShiftGears so the gear choice and the torque below use this frame's
		// wheel speed.
		EngineRPM = ( FrontLeftWheel.rpm + FrontRightWheel.rpm)/2.0f * GearRatio[CurrentGear];
		ShiftGears();
		
		// Uses the gear ShiftGears may have just changed; a larger ratio gives less torque per
		// unit of throttle.
		BackLeftWheel.motorTorque = (EngineTorque/GearRatio[CurrentGear]) * Car_currentSpeed;
		BackRightWheel.motorTorque = (EngineTorque/GearRatio[CurrentGear]) * Car_currentSpeed;

		
		// Inside the ±0.03 dead zone the wheels point straight and yaw rotation is frozen so the
		// car does not turn about its vertical axis; outside it the constraints are cleared.
		// Assigning constraints replaces any other flags set on the rigidbody.
		if(steeringWheelPosition <= 0.03f && steeringWheelPosition >= -0.03f)
		{
			FrontLeftWheel.steerAngle =0.0f;
			FrontRightWheel.steerAngle =0.0f;
			
			rigidbody.constraints= RigidbodyConstraints.FreezeRotationY;
		}
		else{
			FrontLeftWheel.steerAngle =steering_rotate_angle;
			FrontRightWheel.steerAngle =steering_rotate_angle;
			rigidbody.constraints= RigidbodyConstraints.None;
		}
	}
	
	/// <summary>
	/// Tests candidate gears with FrontLeftWheel.rpm alone, while EngineRPM averages both front
	/// wheels; if no gear fits, the current gear stays.
	/// </summary>
	void ShiftGears ()
	{
		
		if(EngineRPM >= MaxEngineRPM)
		{
			
				AppropriateGear = CurrentGear;
				for(int i=0;i <GearRatio.Length;i++)
				{
					// First gear from index 0 that keeps RPM under the limit: for ratios {4, 3, 2}
					// and 800 wheel rpm in gear 0, EngineRPM is 3200 ≥ 3000; 800 * 4 = 3200 fails
					// and 800 * 3 = 2400 passes, so gear 1 is chosen.
					if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
					{
						AppropriateGear = i;
						break;
						
					}
				}
				CurrentGear = AppropriateGear;
		}

		
		
		
		
		if (EngineRPM <= MinEngineRPM)
		{
			
				AppropriateGear = CurrentGear;
				for (int i=GearRatio.Length-1; i >= 0; i--)
				{
					// Scans from the last index for the first gear above MinEngineRPM; rolling
					// backward with positive ratios makes every product negative, so the gear is
					// unchanged.
					if (FrontLeftWheel.rpm * GearRatio[i] > MinEngineRPM)
					{
						AppropriateGear = i;
						break;
					}
				}
				
				CurrentGear = AppropriateGear;
		
		}
		
	
	}
	

	
	/// <summary>
	/// Each call moves the wheel toward centre: inside ±0.1 it snaps to 0 and clears the flag;
	/// otherwise the position shrinks by 3 per second and the model turns back at three times the
	/// steering rate. The ±0.03 branches therefore only act above 0.1, and from 1.2 the snap zone
	/// is reached in about 0.37 seconds.
	/// </summary>
	void reset_steering()
	{

		if(steeringWheelPosition <= 0.1f && steeringWheelPosition >=-0.1f)
		{
			steeringWheelPosition = 0.0f;
			
			// Sets an absolute resting orientation instead of undoing the incremental Rotate
			// calls, so any accumulated difference in the model is cleared.
			steering_obj.transform.eulerAngles = new Vector3(0,180,0);
			
			reset_steering_phase = false;
			steering_rotate_angle = 0.0f;
		}
		else if(steeringWheelPosition > 0.03f)
		{
				steeringWheelPosition  = steeringWheelPosition -   (Time.deltaTime * 3.0f ); 
				steering_obj.transform.Rotate(Vector3.back * Time.deltaTime * rotationFectorValue * 3.0f );
			
				// Steer angle is 10 times the wheel position while returning to centre, less than the 30 times
				// used while steering, so the car straightens gently.
				steering_rotate_angle = 10.0f /(1.0f / steeringWheelPosition);
				
		}
		else if (steeringWheelPosition < -0.03f )
		{
				steeringWheelPosition  = steeringWheelPosition +   (Time.deltaTime * 3.0f );
				steering_obj.transform.Rotate(Vector3.forward * Time.deltaTime * rotationFectorValue * 3.0f );
			
				steering_rotate_angle = 10.0f /(1.0f / steeringWheelPosition);
		}
	
	}

	/// <summary>
	/// Turns the wheel by Time.deltaTime per frame up to the 1.2 limit; the check comes before the
	/// step, so the position can pass 1.2 by one frame's step. At 1.2 the steer angle is 36
	/// degrees, and at position 0 the expression is 30 / infinity, which is 0.
	/// </summary>
	void RotateClockWise()
	{
		if(steeringWheelPosition < 1.2)
		{
		
				steeringWheelPosition  = steeringWheelPosition +   Time.deltaTime; 
				steering_obj.transform.Rotate(Vector3.forward * Time.deltaTime * rotationFectorValue);

		
			// Same as 30 times the wheel position: at 0.5 the wheels turn 15 degrees.
			steering_rotate_angle = 30.0f /(1.0f / steeringWheelPosition);
		}

	}
	
	/// <summary>
	/// Mirror of RotateClockWise toward -1.2, turning the model the other way and giving a negative
	/// steer angle.
	/// </summary>
	void RotateAntiClockWise()
	{
		if(steeringWheelPosition > -1.2)
		{

				steeringWheelPosition  = steeringWheelPosition -   Time.deltaTime; 
				steering_obj.transform.Rotate(Vector3.back * Time.deltaTime * rotationFectorValue);
			
			steering_rotate_angle = 30.0f /(1.0f / steeringWheelPosition);
		}
	
	}
	
	/// <summary>
	/// Builds each hit rectangle centred on its object's screen position: the object's centre and a
	/// point offset by its scale along x and along y are projected through sec_Camera, and twice
	/// each difference is the width or height. A centre at x 200 with the offset point at 140 gives
	/// a rect from 140 to 260. Steering, accelerator and brake use lossyScale; the gear toggle and
	/// swipe plane use localScale. Touch controls stay inactive until this runs, and the rects go
	/// stale if the view or screen changes.
	/// </summary>
	public void defineRectForControlling()
	
	{
		
		steering_2d_Coordinates = sec_Camera.camera.WorldToScreenPoint(steering_obj.transform.position);
		tempPositionForWidth = steering_obj.transform.position ;
		tempPositionForHeight = steering_obj.transform.position ;
		tempPositionForWidth.x -= steering_obj.transform.lossyScale.x;
		tempPositionForHeight.y -= steering_obj.transform.lossyScale.y;
		
		tempPositionForWidth_2d_Coordinates = sec_Camera.camera.WorldToScreenPoint(tempPositionForWidth);
		tempPositionForHeight_2d_Coordinates = sec_Camera.camera.WorldToScreenPoint(tempPositionForHeight);
		
		widthOfsteeringIn2dMeasurment = (steering_2d_Coordinates.x - tempPositionForWidth_2d_Coordinates.x) * 2.0f;
		heightOfsteeringIn2dMeasurment = (steering_2d_Coordinates.y - tempPositionForHeight_2d_Coordinates.y) * 2.0f;
		
		steerinRect = new Rect(tempPositionForWidth_2d_Coordinates.x,tempPositionForHeight_2d_Coordinates.y,widthOfsteeringIn2dMeasurment,heightOfsteeringIn2dMeasurment);
		
		
		
		
		Acclaration_2d_Coordinates = sec_Camera.camera.WorldToScreenPoint(Acclaration_obj.transform.position);
		tempPositionForAcclarationWidth = Acclaration_obj.transform.position ;
		tempPositionForAcclarationHeight = Acclaration_obj.transform.position ;
		tempPositionForAcclarationWidth.x -= Acclaration_obj.transform.lossyScale.x;
		tempPositionForAcclarationHeight.y -= Acclaration_obj.transform.lossyScale.y;
		
		tempPosition_Acclaration_ForWidth_2d_Coordinates = sec_Camera.camera.WorldToScreenPoint(tempPositionForAcclarationWidth);
		tempPosition_Acclaration_ForHeight_2d_Coordinates = sec_Camera.camera.WorldToScreenPoint(tempPositionForAcclarationHeight);
		
		widthOfAcclarationIn2dMeasurment = (Acclaration_2d_Coordinates.x - tempPosition_Acclaration_ForWidth_2d_Coordinates.x) * 2.0f;
		heightOfAcclarationIn2dMeasurment = (Acclaration_2d_Coordinates.y - tempPosition_Acclaration_ForHeight_2d_Coordinates.y) * 2.0f;
		
		AcclarationRect = new Rect(tempPosition_Acclaration_ForWidth_2d_Coordinates.x,tempPosition_Acclaration_ForHeight_2d_Coordinates.y,widthOfAcclarationIn2dMeasurment,heightOfAcclarationIn2dMeasurment);
		
		
		
		

				
		Break_2d_Coordinates = sec_Camera.camera.WorldToScreenPoint(Break_obj.transform.position);
		tempPositionForBreakWidth = Break_obj.transform.position ;
		tempPositionForBreakHeight = Break_obj.transform.position ;
		tempPositionForBreakWidth.x -= Break_obj.transform.lossyScale.x;
		tempPositionForBreakHeight.y -= Break_obj.transform.lossyScale.y;
		
		tempPosition_Break_ForWidth_2d_Coordinates = sec_Camera.camera.WorldToScreenPoint(tempPositionForBreakWidth);
		tempPosition_Break_ForHeight_2d_Coordinates = sec_Camera.camera.WorldToScreenPoint(tempPositionForBreakHeight);
		
		widthOfBreakIn2dMeasurment = (Break_2d_Coordinates.x - tempPosition_Break_ForWidth_2d_Coordinates.x) * 2.0f;
		heightOfBreakIn2dMeasurment = (Break_2d_Coordinates.y - tempPosition_Break_ForHeight_2d_Coordinates.y) * 2.0f;
		
		BreakRect = new Rect(tempPosition_Break_ForWidth_2d_Coordinates.x,tempPosition_Break_ForHeight_2d_Coordinates.y,widthOfBreakIn2dMeasurment,heightOfBreakIn2dMeasurment);
		
		
		GearToggle_2d_Coordinates = sec_Camera.camera.WorldToScreenPoint(GearToggle_obj.transform.position);
		tempPositionForGearToggleWidth = GearToggle_obj.transform.position ;
		tempPositionForGearToggleHeight = GearToggle_obj.transform.position ;
		
		tempPositionForGearToggleWidth.x -= GearToggle_obj.transform.localScale.x;
		tempPositionForGearToggleHeight.y -= GearToggle_obj.transform.localScale.y;
		
		tempPosition_GearToggle_ForWidth_2d_Coordinates = sec_Camera.camera.WorldToScreenPoint(tempPositionForGearToggleWidth);
		tempPosition_GearToggle_ForHeight_2d_Coordinates = sec_Camera.camera.WorldToScreenPoint(tempPositionForGearToggleHeight);
		
		widthOfGearToggleIn2dMeasurment = (GearToggle_2d_Coordinates.x - tempPosition_GearToggle_ForWidth_2d_Coordinates.x) * 2.0f;
		heightOfGearToggleIn2dMeasurment = (GearToggle_2d_Coordinates.y - tempPosition_GearToggle_ForHeight_2d_Coordinates.y) * 2.0f;
		
		GearToggleRect = new Rect(tempPosition_GearToggle_ForWidth_2d_Coordinates.x,tempPosition_GearToggle_ForHeight_2d_Coordinates.y,widthOfGearToggleIn2dMeasurment,heightOfGearToggleIn2dMeasurment);
		
		
		CamSwipePlane_2d_Coordinates = sec_Camera.camera.WorldToScreenPoint(CamSwipePlane_obj.transform.position);
		tempPositionForCamSwipePlaneWidth = CamSwipePlane_obj.transform.position ;
		tempPositionForCamSwipePlaneHeight = CamSwipePlane_obj.transform.position ;
		tempPositionForCamSwipePlaneWidth.x -= CamSwipePlane_obj.transform.localScale.x;
		tempPositionForCamSwipePlaneHeight.y -= CamSwipePlane_obj.transform.localScale.y;
		
		tempPosition_CamSwipePlane_ForWidth_2d_Coordinates = sec_Camera.camera.WorldToScreenPoint(tempPositionForCamSwipePlaneWidth);
		tempPosition_CamSwipePlane_ForHeight_2d_Coordinates = sec_Camera.camera.WorldToScreenPoint(tempPositionForCamSwipePlaneHeight);
		
		widthOfCamSwipePlaneIn2dMeasurment = (CamSwipePlane_2d_Coordinates.x - tempPosition_CamSwipePlane_ForWidth_2d_Coordinates.x) *2.0f ;
		heightOfCamSwipePlaneIn2dMeasurment = (CamSwipePlane_2d_Coordinates.y - tempPosition_CamSwipePlane_ForHeight_2d_Coordinates.y)*2.0f ;
			
		CamSwipePlaneRect = new Rect(tempPosition_CamSwipePlane_ForWidth_2d_Coordinates.x,tempPosition_CamSwipePlane_ForHeight_2d_Coordinates.y,widthOfCamSwipePlaneIn2dMeasurment,heightOfCamSwipePlaneIn2dMeasurment);
		
		
	}
	
	
	
	/// <summary>
	/// Returns the car to the state Start sets and also stops it, zeroes RPM, selects gear 0 and
	/// restores the released scales of the brake and accelerator graphics.
	/// </summary>
	public void resettingCarCordinateAtLevelLoadOrLevelReplay()
	{
		touchDeltaRelativeToScreen =new Vector2(0,0);
		steering_rotate_angle = 0.0f;
		FrontLeftWheel.steerAngle = 0.0f;
		FrontRightWheel.steerAngle = 0.0f;
		
		Car_currentSpeed = 0.0f;
		EngineRPM =0.0f;
		
		CurrentGear =0;
		
		//	setting center of gravity of Car
		tempVector = rigidbody.centerOfMass;
		tempVector.y = -1.5f;
		rigidbody.centerOfMass = tempVector;
		
		rigidbody.velocity = Vector3.zero;
		
		steeringWheelPosition = 0.0f;
		
		is_ReverseState = false;
		is_togglePressedOnce =false;
		DriveState.SetActive(true);
		ReverceState.SetActive(false);
		Break_obj.transform.localScale = new Vector3(1.580488f,1.580488f, 1.580488f);
		Acclaration_obj.transform.localScale = new Vector3(1.516053f,2.918116f, 2.918116f);
	}
	
}
