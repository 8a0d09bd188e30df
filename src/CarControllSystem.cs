/*
 * Moves the car along its own forward axis at a speed that grows while the Up arrow or an
 * on-screen accelerator is held, and decays once released. Start projects the steering,
 * accelerator and brake objects through the second camera into screen-pixel rectangles. Update
 * tests each touch against those rectangles. Drags on the wheel turn the steering object clockwise
 * or anticlockwise, depending on drag direction and on which side of the wheel's centre the finger
 * is. Once the steering finger leaves or lifts, reset_steering turns the wheel back toward centre
 * a little each frame.
 */
using UnityEngine;
/// <summary>
/// documentation for this script.
/// if we want to this car controll script in our code then remember these points:
/// 
///  1. before, public GameObject sec_Camera; make a gameobject cam with  second_person_camera script
//   2. drap drop second cam from hierarchy tab to sec_Camera from inspector tab
//   3. make 3 gameobjects where gameobjects must be having edge colliders in them, we call them cntrl_ui_objects.
//   4. name them steering_obj, Acclaration_obj and Break_obj accordingly
//   5. drag drop steering, ac and break from hierarchy to there slot from inspector tab 
//   6. its done
   
/// </summary>
public class CarControllSystem: MonoBehaviour {
	
	/// <summary>
	/// Units per second along local forward; the car moves only while this is positive.
	/// </summary>
	private float Car_currentSpeed;
	/// <summary>
	/// Signed wheel turn, where 1 equals 150 degrees of rotation of the steering object because
	/// both change by the same deltaTime.
	/// </summary>
	private float steeringWheelPosition;
	/// <summary>
	/// Starts at 0, so finger 0 counts as the steering finger until a steering drag assigns one.
	/// </summary>
	private int touch_id;
	/// <summary>
	/// -1 means no finger holds the accelerator, since Unity finger ids are not negative.
	/// </summary>
	private int touch_id_acclarator = -1;
	public GameObject sec_Camera;
	/// <summary>
	/// Holds 1/width and 1/height, so Update turns pixel deltas into screen fractions by
	/// multiplying.
	/// </summary>
	private Vector2 screenResolution;
	public GameObject steering_obj;
	public GameObject Acclaration_obj;
	public GameObject Break_obj;
	private Vector2 steering_2d_Coordinates;
	private Vector2 Acclaration_2d_Coordinates;
	private Vector2 Break_2d_Coordinates;
	private Vector2 tempPositionForHeight_2d_Coordinates;
	private Vector2 tempPositionForWidth_2d_Coordinates;
	private Vector2 tempPosition_Acclaration_ForHeight_2d_Coordinates;
	private Vector2 tempPosition_Acclaration_ForWidth_2d_Coordinates;
	private Vector2 tempPosition_Break_ForHeight_2d_Coordinates;
	private Vector2 tempPosition_Break_ForWidth_2d_Coordinates;
	private float widthOfsteeringIn2dMeasurment;
	private float heightOfsteeringIn2dMeasurment;
	private float widthOfAcclarationIn2dMeasurment;
	private float heightOfAcclarationIn2dMeasurment;
	private float widthOfBreakIn2dMeasurment;
	private float heightOfBreakIn2dMeasurment;
	/// <summary>
	/// Rectangles are in screen pixels with a bottom-left origin, matching Touch.position.
	/// </summary>
	[HideInInspector]
	public Rect steerinRect;
	[HideInInspector]
	public Rect AcclarationRect;
	[HideInInspector]
	public Rect BreakRect;
	private bool steering_in_focus;
	/// <summary>
	/// While true, Update calls reset_steering every frame until the wheel is near centre.
	/// </summary>
	private bool reset_steering_phase;
	/// <summary>
	/// Starts true so that any speed decays unless acceleration is being applied.
	/// </summary>
	private bool is_acclarationRelesed = true;
	/// <summary>
	/// Degrees per second of wheel rotation; at the 3.6 limit the wheel has turned 540 degrees.
	/// </summary>
	private float rotationFectorValue = 150f;
	private Vector2 touchDeltaRelativeToScreen = Vector2.zero;
	private Vector3 tempPositionForHeight = Vector3.zero;
	private Vector3 tempPositionForWidth = Vector3.zero;
	private Vector3 tempPositionForAcclarationHeight = Vector3.zero;
	private Vector3 tempPositionForAcclarationWidth = Vector3.zero;
	private Vector3 tempPositionForBreakHeight = Vector3.zero;
	private Vector3 tempPositionForBreakWidth = Vector3.zero;
	
	void Start () {
		touchDeltaRelativeToScreen = Vector2.zero;
		screenResolution.x = 1f / Screen.width;
		screenResolution.y = 1f / Screen.height;
		
		// The lossyScale offset is treated as half the object's extent. With the centre at screen
		// x 300 and the offset point at 250, the width is 100, and the rectangle spans x 250 to
		// 350.
		steering_2d_Coordinates = sec_Camera.camera.WorldToScreenPoint(steering_obj.transform.position);
		tempPositionForWidth = steering_obj.transform.position;
		tempPositionForHeight = steering_obj.transform.position;
		tempPositionForWidth.x -= steering_obj.transform.lossyScale.x;
		tempPositionForHeight.y -= steering_obj.transform.lossyScale.y;
		tempPositionForWidth_2d_Coordinates = sec_Camera.camera.WorldToScreenPoint(tempPositionForWidth);
		tempPositionForHeight_2d_Coordinates = sec_Camera.camera.WorldToScreenPoint(tempPositionForHeight);
		widthOfsteeringIn2dMeasurment = (steering_2d_Coordinates.x - tempPositionForWidth_2d_Coordinates.x) * 2f;
		heightOfsteeringIn2dMeasurment = (steering_2d_Coordinates.y - tempPositionForHeight_2d_Coordinates.y) * 2f;
		steerinRect = new Rect(tempPositionForWidth_2d_Coordinates.x, tempPositionForHeight_2d_Coordinates.y, widthOfsteeringIn2dMeasurment, heightOfsteeringIn2dMeasurment);
		
		// Same projection as for the steering object, giving the accelerator's rectangle.
		Acclaration_2d_Coordinates = sec_Camera.camera.WorldToScreenPoint(Acclaration_obj.transform.position);
		tempPositionForAcclarationWidth = Acclaration_obj.transform.position;
		tempPositionForAcclarationHeight = Acclaration_obj.transform.position;
		tempPositionForAcclarationWidth.x -= Acclaration_obj.transform.lossyScale.x;
		tempPositionForAcclarationHeight.y -= Acclaration_obj.transform.lossyScale.y;
		tempPosition_Acclaration_ForWidth_2d_Coordinates = sec_Camera.camera.WorldToScreenPoint(tempPositionForAcclarationWidth);
		tempPosition_Acclaration_ForHeight_2d_Coordinates = sec_Camera.camera.WorldToScreenPoint(tempPositionForAcclarationHeight);
		widthOfAcclarationIn2dMeasurment = (Acclaration_2d_Coordinates.x - tempPosition_Acclaration_ForWidth_2d_Coordinates.x) * 2f;
		heightOfAcclarationIn2dMeasurment = (Acclaration_2d_Coordinates.y - tempPosition_Acclaration_ForHeight_2d_Coordinates.y) * 2f;
		AcclarationRect = new Rect(tempPosition_Acclaration_ForWidth_2d_Coordinates.x, tempPosition_Acclaration_ForHeight_2d_Coordinates.y, widthOfAcclarationIn2dMeasurment, heightOfAcclarationIn2dMeasurment);
		
		// Same projection again for the brake rectangle, which Update never tests.
		Break_2d_Coordinates = sec_Camera.camera.WorldToScreenPoint(Break_obj.transform.position);
		tempPositionForBreakWidth = Break_obj.transform.position;
		tempPositionForBreakHeight = Break_obj.transform.position;
		tempPositionForBreakWidth.x -= Break_obj.transform.lossyScale.x;
		tempPositionForBreakHeight.y -= Break_obj.transform.lossyScale.y;
		tempPosition_Break_ForWidth_2d_Coordinates = sec_Camera.camera.WorldToScreenPoint(tempPositionForBreakWidth);
		tempPosition_Break_ForHeight_2d_Coordinates = sec_Camera.camera.WorldToScreenPoint(tempPositionForBreakHeight);
		widthOfBreakIn2dMeasurment = (Break_2d_Coordinates.x - tempPosition_Break_ForWidth_2d_Coordinates.x) * 2f;
		heightOfBreakIn2dMeasurment = (Break_2d_Coordinates.y - tempPosition_Break_ForHeight_2d_Coordinates.y) * 2f;
		BreakRect = new Rect(tempPosition_Break_ForWidth_2d_Coordinates.x, tempPosition_Break_ForHeight_2d_Coordinates.y, widthOfBreakIn2dMeasurment, heightOfBreakIn2dMeasurment);
		
		steeringWheelPosition = 0f;
	}

	
	void Update () {
		if(Car_currentSpeed>0)
		{
			// Space.Self makes the car move along its own facing, not along world Z.
			transform.Translate(Vector3.forward * Time.deltaTime * Car_currentSpeed , Space.Self);
		}
		if(is_acclarationRelesed && Car_currentSpeed>0)
		{
			// Losing 1 unit/s every second, a speed of 2 takes about 2 seconds to drop to zero.
			Car_currentSpeed-= Time.deltaTime;
		}
		

		if(Input.GetKey(KeyCode.UpArrow))
		{
			// Holding the key adds 1 unit/s for each second held.
			Car_currentSpeed+=Time.deltaTime;
			is_acclarationRelesed = false ;
			Debug.Log("Arrow Down");
		}
		if(Input.GetKeyUp(KeyCode.UpArrow))
		{
			is_acclarationRelesed = true ;
			Debug.Log("Arrow Up");
		}

		// Per touch, the checks below run in order: lift handling, drag-out handling, accelerator,
		// then steering.
		foreach(Touch touch in Input.touches)
		{
			
			// Spring-back on lift happens only when the steering finger ends inside the wheel.
			// Leaving the wheel while dragging is handled in the Moved branch. Any finger lifting
			// on the accelerator releases it, and so does the accelerator's finger lifting off it.
			if(touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
			{
				
				// The steering finger springs back only if it lifts while still inside the wheel
				// rectangle.
				if(touch.fingerId ==touch_id)
				{
					if(steerinRect.Contains(touch.position))
					{
						Debug.Log("Steering lost Controll at own position!!!");
						reset_steering_phase = true;
				
					}
				}
				if(AcclarationRect.Contains(touch.position) || touch.fingerId == touch_id_acclarator)
				{
					Debug.Log("Acclaration Realeased");
					is_acclarationRelesed=true;
					touch_id_acclarator = -1;
				}
				
			}
			if(touch.phase == TouchPhase.Moved)
			{
				
				// Dropping focus here makes the drag-out trigger fire only once per steering
				// session.
				if(!steerinRect.Contains(touch.position) && touch.fingerId ==touch_id && steering_in_focus)
				{
					steering_in_focus= false ;
					Debug.Log("Steering lost Controll at outer side!!!");
					reset_steering_phase = true;
				}
				
			}
			if(touch.phase != TouchPhase.Canceled && touch.phase != TouchPhase.Ended)
			{
				// Began, Moved and Stationary touches all count. A finger held still on the
				// accelerator keeps adding speed each frame and records its id for release.
				if(touch.position.x > Screen.width/2)
				{
					if(AcclarationRect.Contains(touch.position))
					{
						Debug.Log("Acclaration Pressed");
						Car_currentSpeed+=Time.deltaTime;
						is_acclarationRelesed = false ;
						touch_id_acclarator = touch.fingerId;
					}
				}
			}
			if(touch.phase != TouchPhase.Canceled && touch.phase != TouchPhase.Ended)
			{
				// Steering reacts only to moving touches on the left half that lie inside the
				// wheel rectangle.
				if(touch.phase == TouchPhase.Moved)
				{
					if(touch.position.x < Screen.width/2)
					{
						if(steerinRect.Contains(touch.position))
						{
							if(!steering_in_focus)
							{
								steering_in_focus= true;
							}
							if(touch_id!=touch.fingerId)
							{
								touch_id = touch.fingerId ;
							}
							// An active steering drag cancels any spring-back that is in progress.
							reset_steering_phase  = false ;
							// A 10 pixel move on a 1920 pixel wide screen becomes about 0.0052.
							// Times 100 that is 0.52, just above the 0.5 threshold, so the wheel
							// turns.
							touchDeltaRelativeToScreen = touch.deltaPosition ;
							touchDeltaRelativeToScreen.x *= screenResolution.x ;
							touchDeltaRelativeToScreen.y *= screenResolution.y;
							// The dominant drag axis picks the rule; equal magnitudes turn
							// nothing.
							if(Mathf.Abs(touchDeltaRelativeToScreen.x) > Mathf.Abs(touchDeltaRelativeToScreen.y))
							{
								
								if((touchDeltaRelativeToScreen.x *100 > 0.5f))
								{
									// Horizontal drags act like pushing the rim: rightward above
									// centre turns clockwise, rightward below turns anticlockwise,
									// and the centre row itself does nothing.
									if(touch.position.y > steering_2d_Coordinates.y)
									{ 
										RotateClockWise();
									
									
									}
									else if(touch.position.y < steering_2d_Coordinates.y)
									{
										RotateAntiClockWise();
									
									}
								}
								else if((touchDeltaRelativeToScreen.x*100 < -0.5f))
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
							
								// Vertical drags follow the same rim rule: upward right of centre
								// turns anticlockwise, upward left of centre turns clockwise.
								if((touchDeltaRelativeToScreen.y *100 > 0.5f))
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
								else if((touchDeltaRelativeToScreen.y*100 < -0.5f))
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
			
			}
		}
		// This runs after all touches are handled, so a steering drag in the same frame has
		// already cleared the flag.
		if(reset_steering_phase)
		{
			reset_steering();
		}
	}
	
	void reset_steering()
	{
		// Within a dead zone of plus or minus 0.02 the wheel counts as centred and spring-back
		// stops.
		if(steeringWheelPosition <=0.02f  && steeringWheelPosition>=-0.02f)
		{
			reset_steering_phase = false ;
			return;
		}
		if(steeringWheelPosition > 0.02f)
		{
			// Each frame moves one deltaTime toward zero and turns the wheel the opposite way.
			// From 1.0 the return takes about one second.
			steeringWheelPosition = steeringWheelPosition - Time.deltaTime ;
			steering_obj.transform.Rotate(Vector3.back * Time.deltaTime * rotationFectorValue);
		}
		else if(steeringWheelPosition < -0.02f)
		{
			steeringWheelPosition = steeringWheelPosition + Time.deltaTime ;
			steering_obj.transform.Rotate(Vector3.forward * Time.deltaTime * rotationFectorValue);
		}
	
	}
	void RotateClockWise()
	{
		// Turning stops at 3.6. The check comes before the step, so one frame can overshoot by a
		// single deltaTime.
		if(steeringWheelPosition < 3.6f)
		{
			steeringWheelPosition = steeringWheelPosition + Time.deltaTime ;
			steering_obj.transform.Rotate(Vector3.forward* Time.deltaTime * rotationFectorValue);
		}
	}
	
	void RotateAntiClockWise()
	{
		// Mirror of RotateClockWise, bounded at -3.6, that is 540 degrees the other way.
		if(steeringWheelPosition> -3.6f)
		{
			steeringWheelPosition = steeringWheelPosition - Time.deltaTime ;
			steering_obj.transform.Rotate(Vector3.back * Time.deltaTime * rotationFectorValue);
		}
	}
}
