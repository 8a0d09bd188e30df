/*
 * Animates a camera's orthographic size and x/y position toward targets at constant speeds over a
 * given time. DoZoom forwards to the lazily created singleton's Init, which enables the component,
 * derives per-second speeds from the distances and timeLength, and schedules StopScript. Update
 * then steps only orthographic cameras, scaling each step by Time.deltaTime and
 * TimeX.timeScale[0]. A perspective camera has its field of view read but is never moved. One
 * instance serves every camera, so a new call replaces the previous target.
 */
using UnityEngine;


/// <summary>
/// Zoom to camera, change camera's size and position using these classes
/// </summary>
namespace PRIDALIN
{
	public class PRIDALINZoom : MonoBehaviour
	{
        #region Variables

        /// <summary>
        /// Static and kept across scene loads by DontDestroyOnLoad, so all zooms share it.
        /// </summary>
        private static PRIDALINZoom instance;
        private Camera _camera;
        public  float toSizeTarget;
        public Vector3 ToWorldPosition;
        public float currentSize;
        private float SizeChangeLerpSpeed;
        private Vector3 PositionLerpSpeed;
        private Transform cameraTransform;

        #endregion

        #region Sigleton

        public static PRIDALINZoom Instance
        {
            get
            {
                if ( instance == null )
                {
                    GameObject zoom = new GameObject( "PRIDALINZoom" );
                    zoom.hideFlags = HideFlags.HideInHierarchy | HideFlags.HideInInspector;
                    DontDestroyOnLoad( zoom );
                    instance = zoom.AddComponent<PRIDALINZoom>();
                    // Created disabled because Update reads _camera, which stays null until Init
                    // assigns it.
                    instance.enabled = false;
                }

                return instance;
            }
        }

        #endregion

        #region Internal Functions

        private void StopScript(){ enabled = false; } // stops scripts whem animation is done

        #endregion

        #region External Functions

        public void Init( Camera cam, float toSize, Vector3 ToPosition, float timeLength )
        {
            enabled = true;
            this._camera = cam;
            this.toSizeTarget = toSize;
            this.cameraTransform = _camera.transform;
            this.ToWorldPosition = ToPosition;
            // Keeping the camera's own z makes the z speed zero, so the camera never moves in
            // depth.
            ToWorldPosition.z = cameraTransform.position.z;

            if( cam.isOrthoGraphic )
                currentSize = cam.orthographicSize;
            else
                currentSize = cam.fieldOfView;

            // Signed per-second change; for example, size 5 to 3 over 2 seconds gives -1, about
            // -0.0167 per frame at 60 fps with a time scale of 1.
            SizeChangeLerpSpeed = InverseFLerp( currentSize, toSize, timeLength );
            PositionLerpSpeed = InverseFlerpVector3( cameraTransform.position, ToWorldPosition, timeLength );
            // Invoke waits timeLength and then stops Update, whether or not the target has been
            // reached. An earlier zoom's pending stop is dropped so it cannot cut this one short.
            CancelInvoke( "StopScript" );
            Invoke( "StopScript", timeLength );
        }

        #endregion

        #region Unity Callbacks

        void Update()
        {
            if( _camera.isOrthoGraphic )
            {
                _camera.orthographicSize = FLerp( _camera.orthographicSize, toSizeTarget, Time.deltaTime * TimeX.timeScale[0] * SizeChangeLerpSpeed );
                // The speed vector times deltaTime and the time scale turns per-second speed into
                // this frame's step.
                cameraTransform.position = FlerpVector3ZRestricted( cameraTransform.position, ToWorldPosition, PositionLerpSpeed * Time.deltaTime * TimeX.timeScale[0] );
            }
        }

        #endregion

        #region Mathematic Functions

        /// <summary>
        /// Distance divided by time, keeping the sign so FLerp knows which way to move.
        /// </summary>
        private float InverseFLerp( float from, float to, float time ){ return ( to - from ) / time; }
        private float FLerp( float from, float to, float speed )
        {
            float value = 0;
            float dif = Mathf.Abs( from - to );
            float _speed = Mathf.Abs( speed );
            // Snaps to the target when the remaining gap is no larger than one step, so it never
            // overshoots; for example, from 3.01 toward 3 with a step of -0.0167 gives exactly 3.
            if( dif <= _speed ) value = to;
            else value = from + speed;
            return value;
        }

        private Vector2 InverseFlerpVector2( Vector2 from, Vector2 to, float time )
        {
            return new Vector2( InverseFLerp( from.x, to.x, time ), InverseFLerp( from.y, to.y, time ) );
        }

        private Vector2 FlerpVector2( Vector2 from, Vector2 to, Vector2 speed )
        {
            return new Vector2( FLerp( from.x, to.x, speed.x ), FLerp( from.y, to.y, speed.y ) );
        }

        private Vector3 InverseFlerpVector3( Vector3 from, Vector3 to, float time )
        {
            return new Vector3( InverseFLerp( from.x, to.x, time ), InverseFLerp( from.y, to.y, time ), InverseFLerp( from.z, to.z, time ) );
        }

        private Vector3 FlerpVector3( Vector3 from, Vector3 to, Vector3 speed )
        {
            return new Vector3( FLerp( from.x, to.x, speed.x ), FLerp( from.y, to.y, speed.y ), FLerp( from.z, to.z, speed.z ) );
        }

        private Vector3 FlerpVector3ZRestricted( Vector3 from, Vector3 to, Vector3 speed )
        {
            // z is copied from the current position, so only x and y move.
            return new Vector3( FLerp( from.x, to.x, speed.x ), FLerp( from.y, to.y, speed.y ), from.z );
        }

        #endregion

	}

    #region Extended Method

    public static class PRIDALINZoomExtended
    {
        public static void DoZoom( this Camera cam, float toSize, Vector3 ToWorldPosition, float timeLength )
        {
            // Uses the shared instance, so calling this while a zoom is running retargets that
            // zoom instead of starting a second one.
            PRIDALINZoom.Instance.Init( cam, toSize, ToWorldPosition, timeLength );
        }

    }

    #endregion

}
