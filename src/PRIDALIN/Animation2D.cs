/*
 * Runs 2D tweens through a pool of hidden TweenController components that survive scene loads. The
 * first call to CacheAnimation2D pre-creates up to 30 controllers and loads decoded curves from
 * Resources into predefinedCurves; later calls do nothing. DoAnimate takes a controller from the
 * pool, or creates one, records it as active and copies the tween settings onto it.
 * DeactivateAndAddToPool disables a controller, cancels its pending delayed start and returns it
 * to the pool. StopAndRemoveAllAnimations sends back every active controller that drives a given
 * Transform.
 */
using UnityEngine;
using System.Collections.Generic;


///
/// Animation2D Class is a dynamic way And dynamic animation system for 2D games in unity
/// GameObjects enter here and they don't have to play animation! That's it! 
///
namespace PRIDALIN
{
	public static class Animation2D
	{
        #region Variables

        /// <summary>
        /// Aliases take the value they name: GoTo, ConstentVelocity and Curve_CircularWise all
        /// equal LocalPosition, and Scale equals LocalScale, so a controller given GoTo sees
        /// exactly LocalPosition.
        /// </summary>
        public enum AnimationMode { Position, LocalPosition, EulerAngles, LocalEulerAngles, LocalScale, Scale = LocalScale, GoTo = LocalPosition, ConstentVelocity = LocalPosition, Curve_CircularWise = LocalPosition };
        /// <summary>
        /// Keyed by each TextAsset's name and filled only by Init, which runs on the first
        /// CacheAnimation2D call.
        /// </summary>
        private static Dictionary<string, PRIDALINAnimationCurve> predefinedCurves = new Dictionary<string, PRIDALINAnimationCurve>();

        private static bool tweenControllerPoolInitiated = false;
        private static List<TweenController> pool = new List<TweenController>();
        private static List<TweenController> activeAnimationsTweens = new List<TweenController>();

        #endregion

        #region Initialize

        private static void Init() // gets all animation data from a resource speace
		{
			TextAsset[] animationCurvesDatas = Resources.LoadAll<TextAsset>( "PRIDALINData/AnimationData" );
			for( int i = 0; i<animationCurvesDatas.Length; i++ )
			{
				string data = animationCurvesDatas[i].text;
				PRIDALINAnimationCurve curve = data.DecodePRIDALINCurve();
				// Dictionary.Add throws on a duplicate key, so two curve assets with the same name
				// in this folder stop the load at the second one.
				predefinedCurves.Add( animationCurvesDatas[i].name, curve );
				// The decoded curve is kept in predefinedCurves, so the text asset is released as
				// soon as it has been read.
				Resources.UnloadAsset( animationCurvesDatas[i] );
			}
		}

        #endregion

        #region TweenController

        private static int Counter = 0;
		private static TweenController CreateNew()
		{
			// Incremented before use, so the first controller is named TweenController_1 and no
			// name repeats while the program runs.
			Counter++;
			GameObject gObj = new GameObject( "TweenController_" + Counter );
            gObj.hideFlags = HideFlags.HideInHierarchy;
            GameObject.DontDestroyOnLoad( gObj );
			return gObj.AddComponent<TweenController>();
		}

		static private TweenController GetFromPool()
		{
			if( pool.Count > 0 )
			{
				// Takes the oldest pooled controller, since returned ones are appended at the end;
				// when the pool is empty a new controller is created instead of failing.
				TweenController tweenCntrl = pool[0];
				pool.RemoveAt( 0 );
				return tweenCntrl;
			}
			return CreateNew();
		}

        #region Internal Extended Methods
        // stops and deactivates all active animations
        public static void StopAndRemoveAllAnimations( this Transform transform )
        {
            // Walks backwards because DeactivateAndAddToPool removes the entry from
            // activeAnimationsTweens, and with a forward index that removal would shift the next
            // item past the loop.
            for(int i = activeAnimationsTweens.Count - 1; i >= 0; i--)
                if( activeAnimationsTweens[i].objTransform == transform )
                    activeAnimationsTweens[i].DeactivateAndAddToPool();
        }

        // put this controller into pool again for later use!
        public static void DeactivateAndAddToPool( this TweenController tweenCntrlr )
        {
            // Stops a controller from entering the pool twice, which would let GetFromPool hand
            // the same controller to two tweens.
            if( pool.Contains( tweenCntrlr ) ) return;
            tweenCntrlr.enabled = false;
            pool.Add( tweenCntrlr );
            // A tween started with a delay may still have InitAnimationDelay pending; cancelling
            // it keeps a pooled controller from starting again.
            tweenCntrlr.CancelInvoke( "InitAnimationDelay" );
            activeAnimationsTweens.Remove( tweenCntrlr );
        }

        #endregion

        #region External Functions

        private static void CheckIfTweenControllerInitated_IfNotThenInitiate( int size )
        {
            // Runs only once; later calls are ignored whatever size they pass, and the flag is set
            // even when size is zero or negative and no controller is created.
            if( !tweenControllerPoolInitiated )
            {
                tweenControllerPoolInitiated = true;
                for( int i = 0; i < size; i++ ) DeactivateAndAddToPool( CreateNew() );
                Init();
            }
        }

        // cache some animations to pool
        public static void CacheAnimation2D( int size )
        {
            // Caps pre-creation at 30; more controllers can still be created on demand by
            // GetFromPool.
            if( size > 30 ) size = 30;
            CheckIfTweenControllerInitated_IfNotThenInitiate(size);
        }

        // activate tween controller
        private static void ActivateTweenController(
							this TweenController tweenCntrl,
							Transform objTransform,
                            Vector3 to,
							Animation2D.AnimationMode animationMode,
							bool repeat,
							float delay,
							float timeLength,
							PRIDALINAnimationCurve pridalinAnimationCurve,
							Vector3 DeviationOfEachCoordinate)
		{
			// Overwrites each setting left from the controller's previous tween before
			// InitAnimation is called.
			tweenCntrl.objTransform = objTransform;
			tweenCntrl.To = to;
			tweenCntrl.animationMode = animationMode;
			tweenCntrl.Repeat = repeat;
			tweenCntrl.Delay = delay;
			tweenCntrl.timeLength = timeLength;
			tweenCntrl.pridalinAnimationCurve = pridalinAnimationCurve;
			tweenCntrl.DeviationOfEachCoordinate = DeviationOfEachCoordinate;
			tweenCntrl.InitAnimation();
		}

        #endregion
        #region ExternalMethods
        // do animation2d by using this method, it gets tween controller from pool then, it will put it back automatically to the pool again
        public static void DoAnimate(
							this Transform myTransform,
                            Vector3 to,
							AnimationMode animationMode,
							bool repeat,
							float delay,
							PRIDALINAnimationCurve pridalinAnimCurve,
							float LengthOfAnimation,
							Vector3 DeviationOfEachCoordinate )
		{
			TweenController tweenCntrl = GetFromPool();
            // Recorded as active before activation so StopAndRemoveAllAnimations can find it; the
            // argument order then changes, with LengthOfAnimation placed ahead of the curve.
            activeAnimationsTweens.Add( tweenCntrl );
			tweenCntrl.ActivateTweenController( myTransform, to, animationMode, repeat, delay, LengthOfAnimation, pridalinAnimCurve, DeviationOfEachCoordinate );
		}

        #endregion

        #endregion
    }
}
