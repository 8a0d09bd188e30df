/*
 * Tweens one property of a transform (world or local position, local scale, or world or local
 * Euler angles) from its current value toward To over timeLength seconds, with each axis shaped by
 * its own curve. InitAnimation builds scaled copies of the curves, disables the component and
 * schedules InitAnimationDelay after Delay. That method samples the start value, computes the step
 * and enables the component so Update runs. Each frame Update writes start plus step times curve
 * value; when a leg ends it reverses if Repeat is set, or returns the component to the pool.
 */
using UnityEngine;

/// <summary>
/// Every transform is animated using such TweenController
/// </summary>
public class TweenController : MonoBehaviour{	
	
	/// <summary>
	/// If you are creating this by hand - it is animated transform
	/// </summary>
	[HideInInspector]
	public Transform objTransform;
	
	/// <summary>
	/// To - A Value To Achieve
	/// </summary>
	[HideInInspector]
	public Vector3 To;
	
	
	/// <summary>
	/// Type of Animation 
	/// </summary>
	[HideInInspector]
	public PRIDALIN.Animation2D.AnimationMode animationMode;
	

	/// <summary>
	/// If True - Animation will repeat over and over
	/// </summary>
	[HideInInspector]
	public bool Repeat;	
	
	/// <summary>
	/// The Delay - Time In Seconds From The Start To Fire The Animation
	/// </summary>
	[HideInInspector]
	public float Delay;	
	
	
	/// <summary>
	/// Time Length of the Animation
	/// </summary>
	[HideInInspector]
	public float timeLength;
	

	/// <summary>
	/// Factor applied to the inner keyframe values of each coordinate's curve
	///</summary>
	[HideInInspector]
	public Vector3 DeviationOfEachCoordinate;
	
	/// <summary>
	/// Custom AnimationCurve for XYZ values
	/// </summary>	
	[HideInInspector]
	public PRIDALIN.PRIDALINAnimationCurve pridalinAnimationCurve;
	
	/// <summary>
	/// Deviation-scaled copies that Update evaluates; the public curve is only read as their
	/// source.
	/// </summary>
	private PRIDALIN.PRIDALINAnimationCurve _pridalinAnimationCurve;
	
	/// <summary>
	/// Returns New Curve with predefined speed deviation
	/// </summary>
	public AnimationCurve SpeedCurve( AnimationCurve curve , float deviation){		
		AnimationCurve newCurve = new AnimationCurve();
		Keyframe[] keyframes = curve.keys;
		Keyframe[] newKeyframes = new Keyframe[keyframes.Length];		
		// The first and last keys are copied unchanged and only inner values are scaled, so the
		// curve's endpoints stay put; values 0, 0.5, 1 with deviation 2 become 0, 1, 1.
		for(int i=0,j=keyframes.Length;i<j;i++){
			newKeyframes[i] = keyframes[i];
			if(i >= 1 && i < j -1){				
				newKeyframes[i].value = keyframes[i].value * deviation;
			}			
		}
		newCurve.keys = newKeyframes;
		return newCurve;
	}
	
	/// <summary>
	/// Initialize Animation
	/// </summary>
	public void InitAnimation(){
		
		// The check runs on roughly one call in five, but the flag below is read on every call and
		// stops initialisation before anything is scheduled.
		if( Random.Range(0,5) == 0){
			PRIDALIN.PRIDALINSecurity.CheckPRIDALINEditorMissing();
		}
		
		if( PRIDALIN.PRIDALINSecurity.IsEditorMissing ){			
			return;
		}
		
		// Kept disabled so Update cannot run before InitAnimationDelay has set the start and step.
		this.enabled = false;		
		if(_pridalinAnimationCurve == null){
			_pridalinAnimationCurve = new PRIDALIN.PRIDALINAnimationCurve();
		}
		
		_pridalinAnimationCurve.Curve_X = null;
		_pridalinAnimationCurve.Curve_Y = null;
		_pridalinAnimationCurve.Curve_Z = null;		
		
		_pridalinAnimationCurve.Curve_X = SpeedCurve( pridalinAnimationCurve.Curve_X , DeviationOfEachCoordinate.x );
		_pridalinAnimationCurve.Curve_Y = SpeedCurve( pridalinAnimationCurve.Curve_Y , DeviationOfEachCoordinate.y );
		_pridalinAnimationCurve.Curve_Z = SpeedCurve( pridalinAnimationCurve.Curve_Z , DeviationOfEachCoordinate.z );
				
				
		// Lets Update turn elapsed seconds into a fraction of one leg; timeLength 2 gives 0.5.
		Inverse_timeLength = 1f/timeLength;
		
		Invoke("InitAnimationDelay", Delay);
	}
	
	bool isAnimationGoingReverse = false;
	/// <summary>
	/// Number of finished legs; subtracting it from the elapsed fraction gives progress within the
	/// current leg.
	/// </summary>
	float Loops = 0;
	
	/// <summary>
	/// The first start and target, kept so Repeat can swing between them.
	/// </summary>
	Vector3 StartPosition;
	Vector3 ActualTo;
	
	Vector3 animationStepXYZ = Vector3.zero;
	
	/// <summary>
	/// Sets the origin of the next leg and the per-axis distance; Update adds step times curve
	/// value to that origin.
	/// </summary>
	void FindAnimationStep(Vector3 _from, Vector3 _to){		
		ActualFrom = _from;
		
		_TheStartPos = ActualFrom;
		
		animationStepXYZ.x =_to.x - _from.x;
		animationStepXYZ.y =_to.y - _from.y;
		animationStepXYZ.z =_to.z - _from.z;
	}
	
	float Inverse_timeLength;
	
	float timeAnimationStarted;
	
	Vector3 _TheStartPos;
	
	Vector3 ActualFrom; 
	
	/// <summary>
	/// Values above 180.9 are shifted by -360, so 270 becomes -90 while 180.5 is kept, putting
	/// start and target in one signed range before their difference is taken.
	/// </summary>
	float ChangeToMyFormatFloat(float angleOnly){		
		if( angleOnly > 180.9f ){
			angleOnly-=360f;
		}
		return angleOnly;
	}
	
	Vector3 ChangeToMyFormat(Vector3 angleOnly){
		angleOnly.x = ChangeToMyFormatFloat(angleOnly.x);
		angleOnly.y = ChangeToMyFormatFloat(angleOnly.y);
		angleOnly.z = ChangeToMyFormatFloat(angleOnly.z);
		
		return angleOnly;
	}
	
	void InitAnimationDelay(){
		// A destroyed or unassigned transform ends the tween and returns this component to the
		// pool.
		if(!objTransform){
			PRIDALIN.Animation2D.DeactivateAndAddToPool(this);
			return;
		}
		
		Vector3 _from = Vector3.zero;
		
		Loops = 0;
		isAnimationGoingReverse = false;
		
		switch(animationMode){
			case PRIDALIN.Animation2D.AnimationMode.EulerAngles:
				_from = ChangeToMyFormat(objTransform.eulerAngles);
			break;
			case PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles:
				_from = ChangeToMyFormat(objTransform.localEulerAngles);
			break;
			case PRIDALIN.Animation2D.AnimationMode.Position:
				_from = objTransform.position;
			break;
			case PRIDALIN.Animation2D.AnimationMode.LocalPosition:
				_from = objTransform.localPosition;
			break;
			case PRIDALIN.Animation2D.AnimationMode.LocalScale:
				_from = objTransform.localScale;
			break;
		}
		switch(animationMode){
			case PRIDALIN.Animation2D.AnimationMode.EulerAngles:
			case PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles:
				To = ChangeToMyFormat( To );
			break;
		}
		
		StartPosition = _from;
		ActualTo = To;
				
		FindAnimationStep(_from, To);
		
		// The start time is taken only now, so Delay does not count toward progress.
		this.enabled = true;
		
		timeAnimationStarted = Time.time;			
	}
	
	void Update () { 
		if(!objTransform){
			PRIDALIN.Animation2D.DeactivateAndAddToPool(this);
			return;
		}
		
		
		Vector3 _from = Vector3.zero;
		
		switch(animationMode){
			case PRIDALIN.Animation2D.AnimationMode.EulerAngles:
				_from = ChangeToMyFormat(objTransform.eulerAngles);
			break;
			case PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles:
				_from = ChangeToMyFormat(objTransform.localEulerAngles);
			break;
			case PRIDALIN.Animation2D.AnimationMode.Position:
				_from = objTransform.position;
			break;
			case PRIDALIN.Animation2D.AnimationMode.LocalPosition:
				_from = objTransform.localPosition;
			break;
			case PRIDALIN.Animation2D.AnimationMode.LocalScale:
				_from = objTransform.localScale;
			break;
		}
		
		// Elapsed time counted in legs; timeLength 2 and 3 seconds elapsed give 1.5.
		float _dif_time = (Time.time - timeAnimationStarted) * Inverse_timeLength;
		
		// Once the leg's fraction passes 1 the exact target is written; without Repeat that is the
		// final value, with Repeat it is overwritten below in the same frame.
		if(_dif_time - Loops > 1f){						
			switch(animationMode){
				case PRIDALIN.Animation2D.AnimationMode.EulerAngles:
					objTransform.eulerAngles = To;
				break;
				case PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles:
					objTransform.localEulerAngles = To;
				break;
				
				case PRIDALIN.Animation2D.AnimationMode.Position:
					objTransform.position = To;
				break;
				
				case PRIDALIN.Animation2D.AnimationMode.LocalPosition:
					objTransform.localPosition = To;
				break;
				
				case PRIDALIN.Animation2D.AnimationMode.LocalScale:
					objTransform.localScale = To;
				break;
			}			
			
			if(Repeat){				
				// The next leg starts from the last interpolated value and heads back to the
				// start, or to the original target on the leg after; at 1.5 Loops becomes 1 and
				// the new leg continues at 0.5.
				Loops++;
				if(!isAnimationGoingReverse){
					isAnimationGoingReverse = true;					
					To = StartPosition;
					FindAnimationStep(ActualFrom,To);
				}
				else{
					isAnimationGoingReverse = false;					
					To = ActualTo;
					FindAnimationStep(ActualFrom, To);
				}
			}
			else{
				PRIDALIN.Animation2D.DeactivateAndAddToPool(this);
				return;
			}
		}
		float TimeWithoutLoop = (_dif_time - Loops);
		
		// Each axis uses its own curve; the result is also kept in ActualFrom so a following leg
		// begins where this frame left the transform.
		ActualFrom.x = _from.x = _TheStartPos.x + (animationStepXYZ.x * _pridalinAnimationCurve.Curve_X.Evaluate(TimeWithoutLoop) );
		ActualFrom.y = _from.y = _TheStartPos.y + (animationStepXYZ.y * _pridalinAnimationCurve.Curve_Y.Evaluate(TimeWithoutLoop) );
		ActualFrom.z = _from.z = _TheStartPos.z + (animationStepXYZ.z * _pridalinAnimationCurve.Curve_Z.Evaluate(TimeWithoutLoop) );
		
		switch(animationMode){
			case PRIDALIN.Animation2D.AnimationMode.EulerAngles:
				objTransform.eulerAngles = _from;
			break;
			case PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles:
				objTransform.localEulerAngles = _from;
			break;
			case PRIDALIN.Animation2D.AnimationMode.Position:
				objTransform.position = _from;
			break;
			case PRIDALIN.Animation2D.AnimationMode.LocalPosition:
				objTransform.localPosition = _from;
			break;
			case PRIDALIN.Animation2D.AnimationMode.LocalScale:
				objTransform.localScale = _from;
			break;
		}
		
	}
}
