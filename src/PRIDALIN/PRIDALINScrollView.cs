using UnityEngine;

/// <summary>
/// This is scroll view you can have buttons with CustomButton Class and you can use that buttons with this class as well!
/// With this scroll you will be able to handle touch down and touch up events also handle press events seperately
/// with this PRIDALINScrollView Class plus others like lock and events for those locks. If you want to
/// Work in a grid way you can do that as well! 
/// </summary>
///
namespace PRIDALIN
{
	/// <summary>
	/// Moves AllElements toward TargetPoint each frame; dragging only shifts TargetPoint, so the
	/// list eases after the finger instead of following it exactly. SINGLE scrolls on x, BOX on y.
	/// </summary>
	public class PRIDALINScrollView : MonoBehaviour
	{
        #region Variables

		public enum Type { SINGLE, BOX }
		public enum Mode { HORIZONTAL = 0, VERTICAL = 1 }
		/// <summary>
		/// The x of -3.405421 equals the AllElements local x set in CreateScrollView, so the list
		/// starts at rest. The same value is the x clamp at the start of the list.
		/// </summary>
		private Vector3 TargetPoint = new Vector3( -3.405421f, 0, -0.07000577f );
        public Transform LastHittedIfBtnDown;
        public bool isBtnInDownState = false; // это можно сделать и 
        public int indexOfLastBtnDown = 0;    // используя eventsystem в юинити но так мне больше нравится
        [SerializeField]public Texture2D[] TexturesOfElements; //Textures that will be given to lock materials

		[HideInInspector][SerializeField]public GameObject[] ScrollElements; //Elements of Scroll
		[HideInInspector][SerializeField]public GameObject[] ScrollLocks; //Locks of Scroll, it blocks touching to an element it has way to message an individual event of a blocked elements
		[HideInInspector]public Texture2D textureOfLock; //This texture sets to lock element's material mainTexture
		[HideInInspector]public Material lockMaterial; // Mateial which given to all locks
        [HideInInspector]public string lastIndividual_DoGetButtonDownEventSaveData;
        [HideInInspector][SerializeField] public Texture2D[] IconOfElements; /*This icons are important for individual messages check
        these icons are the center of your characters which you are using for this class like CharacterManager*/

		[HideInInspector]public int LockSinceIndex = 1;
		[HideInInspector]public int tempLockSinceIndex = 1;

		[HideInInspector]public Material BackGroundMaterial; // Background Material
		[HideInInspector]public Renderer BGRenderer; // Background Renderer
		[HideInInspector]public float LockScale = 1f;
		[HideInInspector]public float tempLockScale = 1f;

		[HideInInspector]public float XYFactorOfScaleOfParentOfLock = 1f;
		[HideInInspector]public Vector2 LockLocalPosition = new Vector2( -0.5f, 0 );
		[HideInInspector]public Vector2 tempLockLocalPosition = new Vector2( -0.5f, 0 );

        [HideInInspector]public bool[] Individual_DoGetButtonDownEvent; // Individual control of buttons TouchDown events, So this is prototype by the way :)

		[HideInInspector]public float MinCarouselScale = 1; // When something is lock it must be scaled down This is min scale!
        [HideInInspector]public bool SortScrollByIndexNumber; // If you want to change order of scroll elements do this
		[HideInInspector]public string MethodName = "ScrollElement"; // неважно Action_ какой метод у ScrollView в PRIDALINScrollView но важно то что в кэллбэк калсса
		[HideInInspector]public string LastMethodName = "ScrollElement"; //  do your callback don't use your method name add Action_ prefix to start.
        [HideInInspector]public bool doGetTouchDownEvent = false; //if you do not want to send TouchDown Events at all use this 
		[HideInInspector]public bool lastdoGetTouchDownEvent = false; // this is for temp values event done or not (boolean value)
		[HideInInspector]public float HeightOfScrollView = 1.624954f; // Height of your all elements it is important how high is your elements area

        //for main usage
		[HideInInspector]public Type currentScrollViewType = Type.SINGLE; // CurrentScrollViewType --- switch (ScrollViewType)...
        public int BoxSize_X = 2;
        public int BoxSize_Y = 2;

		public Mode currentMode = Mode.HORIZONTAL; // Current Mode is horizontal you can change that in order to be scroll horizontal or vertical
		public Mode lastMode = Mode.HORIZONTAL; // Same things as CurrentMode 
        public GameObject LastHittedScrollElement; // Last Hitted Object, if you want to have last input data you can use that one as well!
        public Renderer LastHittedRenderer; // Last Hitted Renderer, if you need hitted renderer instead of last hitted object

        public MonoBehaviour EventDelegate; // this is your class derived from MonoBehaviour, it receives the events
        public Camera _UICamera; // UI camera component (attached camera)
        public float ScrollLowerLimitIfBoxType; //down border in Box Type
		public float ContentSize = 1f; // using that i controll mouse drag speed, also elements spaces between each other
		private float CenterXOfScrollLocal = 0;
		public Transform AllElements; //all elements transform
		[HideInInspector] public float endOfScrollX = 0;
		[HideInInspector] public float endScrollXGeneral = 0;
		[HideInInspector]
		public Transform ForeGround; //ForeGroundTransform that element which is enables us to drag easily (it is far away from camera view) and DO NOT accept ray cast events

		public Rect ScrollRect; // current rect of scroll
		private bool previousTouchExist = false;

		#endregion

        #region  Internal

		private void ButtonDownDone( int _indexOfLastBtnDown ) { isBtnInDownState = true; indexOfLastBtnDown = _indexOfLastBtnDown; }
		private void ButtonUpDone() { isBtnInDownState = false; }

		/// <summary>
		/// Only indices at or above LockSinceIndex can show a lock; lower ones are always hidden.
		/// ScrollElements must be at least as long as ScrollLocks.
		/// </summary>
		public void Locks( bool doEnable ) // lock function, enables and disables locks
		{
			for( int i = 0; i < ScrollLocks.Length; i++ )
			{
				if( i >= LockSinceIndex )
					ScrollLocks[i].SetActive( doEnable );
				else
					ScrollLocks[i].SetActive( false );
				// activeInHierarchy, not doEnable, decides the collider, so a lock hidden by an
				// inactive parent leaves its element touchable.
				ScrollElements[i].collider.enabled = !ScrollLocks[i].activeInHierarchy; // it does a disabling colider from button lock is currently characterized as a button
			}
		}
		/// <summary>
		/// Screen-space rectangle of the BG quad, used in ScrollProcess to decide whether a touch
		/// is still over the scroll. Assumes _UICamera is orthographic.
		/// </summary>
		private void FindRect()
		{
			Transform BGTrans = BGRenderer.transform;
			Vector3 _BGSca = BGTrans.lossyScale;
			float SizeOfCameraVertical = _UICamera.orthographicSize;
			Vector3 _ScrRect = _UICamera.WorldToScreenPoint( BGTrans.position );
			ScrollRect = new Rect( 0, 0, 0, 0 );
			ScrollRect.y = _ScrRect.y;
			// orthographicSize is half the visible world height, so 2*size world units span
			// UI.screenHeight, and the UI.screenWidth terms cancel. Example: size 5 and a BG x
			// scale of 7.13749 give 0.713749 × UI.screenHeight.
			ScrollRect.width = ( _BGSca.x / (2f * SizeOfCameraVertical) ) * UI.screenWidth * UI.screenHeight / UI.screenWidth;
			ScrollRect.height = _BGSca.y / (2f * SizeOfCameraVertical) * UI.screenHeight;
			ScrollRect.x = _ScrRect.x - ScrollRect.width * 0.5f;
			ScrollRect.y = _ScrRect.y - ScrollRect.height * 0.5f;
	        Vector3 _BGTransform_Eul = BGRenderer.transform.eulerAngles;
			// Any non-zero z rotation is treated as a quarter turn and swaps width and height. The
			// rect stays centred on the BG position.
			if( _BGTransform_Eul.z != 0 )
			{
				float swap = ScrollRect.width;
			    ScrollRect.width = ScrollRect.height; ScrollRect.height = swap;
				ScrollRect.x = _ScrRect.x - ScrollRect.width * 0.5f;
				ScrollRect.y = _ScrRect.y - ScrollRect.height * 0.5f;
	        }
		}

		/// <summary>
		/// FindRect otherwise runs only in Start, so call this after moving or resizing the BG or
		/// changing the camera.
		/// </summary>
		public void RecalulateBounds()
		{
			FindRect();
		}
		void Start()
		{
            // Roughly one Start in five runs the editor check. Once IsEditorMissing is set, every
            // later Start returns before FindRect.
            if( Random.Range( 0, 5 ) == 0 ) 
				PRIDALINSecurity.CheckPRIDALINEditorMissing();
			if (PRIDALINSecurity.IsEditorMissing) 
				return;
			CenterXOfScrollLocal = 0;
			FindRect();
		}

		void OnEnable()
		{
			// Resetting only TargetPoint makes a re-enabled list ease back to its start rather
			// than jump.
			BounceToStart();
		}

		public void BounceToStart()
		{
			if( currentScrollViewType == Type.BOX )
				TargetPoint.y = 0;
			else
				TargetPoint.x = -3.405421f;
		}
		void Update()
		{
            ButtonXExtension.ProcessInput( EventDelegate, _UICamera );
			// Easing runs before ScrollProcess, so lerpDifference holds this frame's remaining
			// distance for the 0.1 settle check.
			AllElements.localPosition = Vector3.Lerp( AllElements.localPosition, TargetPoint, Time.deltaTime * 5f );
			lerpDifference = AllElements.localPosition - TargetPoint;
			ScrollProcess();
		}

		#endregion

        #region ScrollProcess

		private Vector3 lerpDifference;
		private Vector2 lastMousePosition;
		private float timeWhenTouchStarted;
        private bool isScrolling;
		void ScrollProcess()
		{

			// Release ends the drag; a new drag needs a fresh press in the branch below.
			if( InputX.GetMouseButtonUp( 0 ) )
			{
				previousTouchExist = false;
				return;
			}

			if( previousTouchExist && InputX.GetMouseButton( 0 ) )
			{
				Vector2 mPos = Input.mousePosition;
				// Leaving the rectangle ends the drag. In SINGLE type, a held button becomes a
				// touch-down only if no scroll happened and the list has nearly settled.
				if( !ScrollRect.Contains( mPos ) ) // check if this scroll is really draggable
				{
					float AbsDif =  currentMode == Mode.HORIZONTAL ? Mathf.Abs( lerpDifference.x ) : Mathf.Abs( lerpDifference.y );
					if( currentScrollViewType == Type.SINGLE )
                        if( isBtnInDownState && doGetTouchDownEvent )
                            if( !isScrolling && AbsDif <= 0.1f)
                            {
                                isBtnInDownState = false;
	  				            LastHittedRenderer = LastHittedIfBtnDown.renderer;
                                LastHittedScrollElement = LastHittedIfBtnDown.transform.parent.gameObject;
                                // With MethodName "ScrollElement" the message is
                                // "Action_ScrollElement_TouchDown", sent with indexOfLastBtnDown.
                                // SendMessage by default logs an error if EventDelegate has no
                                // such method.
                                EventDelegate.SendMessage( "Action_" + MethodName + "_TouchDown", indexOfLastBtnDown );
                            }
					previousTouchExist = false;
					return;
				}
				float delta = 0;

				if( currentMode == Mode.HORIZONTAL && currentScrollViewType != Type.BOX )
				{
					delta = mPos.x - lastMousePosition.x;
					// Frames where cross-axis movement dominates are skipped without updating
					// lastMousePosition, so the next counted delta is measured from the last
					// accepted point.
					if( Mathf.Abs( delta ) < Mathf.Abs( mPos.y - lastMousePosition.y ) )
					{
						isScrolling = false;
						return;
					}
					else
						isScrolling = true;
				}
				else
				{
					// BOX type always drags on y, whatever currentMode. Dragging up yields a
					// negative delta, which raises TargetPoint.y below.
					delta = lastMousePosition.y - mPos.y;
					if( Mathf.Abs( delta ) < Mathf.Abs( mPos.x - lastMousePosition.x ) )
					{
						isScrolling = false;
						return;
					}
					else
						isScrolling = true;
				}

				// The delta becomes a speed: it is divided by the seconds since the previous
				// sample and halved. Example: a scaled delta of 0.02 over 0.02 s moves TargetPoint
				// by 0.5.
				delta *= UI.inverseScreenWidth;
				float time = Time.realtimeSinceStartup;
				float DeltaTime = time - timeWhenTouchStarted;
				timeWhenTouchStarted = time;
				delta = delta / DeltaTime * 0.5f;

				if( currentScrollViewType == Type.BOX )
				{
					// BOX keeps TargetPoint.y within 0 to endOfScrollX, so endOfScrollX must be 0
					// or more, or the upper clamp overrides the lower.
					TargetPoint.y -= delta;
					if( TargetPoint.y < 0 ) 
						TargetPoint.y = 0;
					if( TargetPoint.y > endOfScrollX ) 
						TargetPoint.y = endOfScrollX;
				}
				else
				{
					// SINGLE keeps TargetPoint.x between endOfScrollX and -3.405421. endOfScrollX
					// must not exceed -3.405421, or the second clamp wins.
					TargetPoint.x += delta;
					if( TargetPoint.x > -3.405421f ) 
						TargetPoint.x = -3.405421f;
					if( TargetPoint.x < endOfScrollX )
						TargetPoint.x = endOfScrollX;
				}
				lastMousePosition = mPos;
			}
			else
				if( InputX.GetMouseButtonDown( 0 ) )
			{
				previousTouchExist = true;
				lastMousePosition = Input.mousePosition;
				timeWhenTouchStarted = Time.realtimeSinceStartup;
			}
		}
        #endregion

        #region ScrollViewCreation

		/// <summary>
		/// The two boxes span 0.5 to 1000.5 and -1000.5 to -0.5 locally, leaving exactly the unit
		/// width of the ForeGround quad free of colliders.
		/// </summary>
		public void AddForeGroundColliders( string key )
		{
            if( key != "YOUR_CREATION_KEY" ) 
			{
				Debug.LogError( "You are not allowed to use AddForeGroundColliders" );
				return;
			}
			BoxCollider Colider1 = ForeGround.gameObject.AddComponent<BoxCollider>();
			Colider1.center = new Vector3( 500.5f, 0, -0.01f );
			Colider1.size = new Vector3( 1000, 1, 0.01f );
			BoxCollider Colider2 = ForeGround.gameObject.AddComponent<BoxCollider>();
			Colider2.center = new Vector3( -500.5f, 0, -0.01f );
			Colider2.size = new Vector3( 1000, 1, 0.01f );
		}

		/// <summary>
		/// Builds ScrollView/FullParent/{BG, ForeGround, MainParent/AllElements/Element}; most of
		/// these nodes are hidden and not editable.
		/// </summary>
		public static void CreateScrollView( string key )
		{
			if( key != "YOUR_CREATION_KEY" )
            {
				Debug.LogError( "You are not allowed to use CreateScrollView" );
				return;
			}
			GameObject ScrollView = new GameObject( "ScrollView" );
			ScrollView.AddComponent<PRIDALINScrollView>();

			GameObject FullParent = new GameObject( "FullParent" );
			FullParent.transform.parent = ScrollView.transform;
			// The FullParent z offset cancels the +0.06986117 on BG and MainParent, putting them
			// at the ScrollView's own depth.
			FullParent.transform.localPosition = new Vector3( 0, 0, -0.06986117f );
			
			GameObject BG = GameObject.CreatePrimitive( PrimitiveType.Quad );
			BG.name = "BG";
			BG.hideFlags = HideFlags.NotEditable | HideFlags.HideInInspector | HideFlags.HideInHierarchy;
			BG.transform.parent = FullParent.transform;
			// An x of 3.568745 is half the x scale of 7.13749, so the BG's left edge sits at
			// FullParent's origin.
			BG.transform.localPosition = new Vector3( 3.568745f, 0, 0.06986117f );
			BG.transform.localScale = new Vector3( 7.13749f, 1.624954f, 1 );
			// The quad's default collider is replaced with a thin BoxCollider of depth 0.01.
			DestroyImmediate( BG.collider );
			BoxCollider BG_Col = BG.AddComponent<BoxCollider>();
			BG_Col.size = new Vector3( 1, 1, 0.01f );

			GameObject ForeGround = GameObject.CreatePrimitive( PrimitiveType.Quad );
            ForeGround.hideFlags = HideFlags.NotEditable | HideFlags.HideInInspector | HideFlags.HideInHierarchy;
            ForeGround.name = "ForeGround";
            ForeGround.transform.parent = FullParent.transform;
            ForeGround.transform.localPosition = new Vector3( 3.568745f, 0, -0.1590052f );
            ForeGround.transform.localScale = new Vector3( 7.13749f, 1.624954f, 1 );
			// ForeGround keeps no collider of its own and sits nearer the camera than BG, at z
			// -0.1590052.
			DestroyImmediate( ForeGround.collider );
            ForeGround.renderer.sharedMaterial = Resources.Load<Material>( "PRIDALINData/Materials/scrollForeground" );

            GameObject MainParent = new GameObject( "MainParent" );
			MainParent.transform.parent = FullParent.transform;
			MainParent.transform.localPosition = new Vector3( 3.568745f, 0, 0.06986117f );
			GameObject AllElements = new GameObject( "AllElements" );
			AllElements.hideFlags = HideFlags.NotEditable | HideFlags.HideInInspector | HideFlags.HideInHierarchy;
			AllElements.transform.parent = MainParent.transform;
			// AllElements starts 0.163324 right of the BG's left edge (3.568745 minus 3.405421),
			// matching TargetPoint's initial x.
			AllElements.transform.localPosition = new Vector3( -3.405421f, 0, -0.07000577f );
			AllElements.transform.localScale = Vector3.one * 0.84f;
			GameObject Element = new GameObject( "Element" );
			Element.AddComponent<MeshFilter>().sharedMesh = Resources.Load<Mesh>( "PRIDALINData/Models/Plane_LeftAnchor" );
			Element.AddComponent<MeshRenderer>();
            Element.name = "Element";
            Element.hideFlags = HideFlags.NotEditable | HideFlags.HideInInspector | HideFlags.HideInHierarchy;
			Element.transform.parent = AllElements.transform;
			Element.transform.localPosition = new Vector3( 0, 0, 0 );
			Element.transform.localEulerAngles = new Vector3( 0, 180, 0 );
			Element.transform.localScale = new Vector3( 1.344876f, 1.344876f, 1 );
			Element.renderer.sharedMaterial = Resources.Load<Material>( "PRIDALINData/Materials/scrollElement" );
			Element.renderer.enabled = false;
		}

        #endregion

        #region MonoBehaviour

		/// <summary>
		/// Editor-only. It finds ForeGround and BG by child name, so renaming them in
		/// CreateScrollView breaks this lookup.
		/// </summary>
		void OnDrawGizmos()
		{
			if( !ForeGround ) ForeGround = transform.FindChild( "FullParent" ).FindChild( "ForeGround" );
			if( !BGRenderer ) BGRenderer = transform.FindChild( "FullParent" ).FindChild( "BG" ).renderer;

			// About one draw in fifty re-hides FullParent and snaps ForeGround to BG's x, y and
			// scale, keeping its own depth.
			if( Random.Range( 0, 50 ) == 0 )
			{
				transform.FindChild( "FullParent" ).hideFlags = HideFlags.NotEditable | HideFlags.HideInInspector | HideFlags.HideInHierarchy;
				Vector3 bgLocPos = BGRenderer.transform.localPosition; bgLocPos.z = ForeGround.localPosition.z;
				ForeGround.localPosition = bgLocPos;
				ForeGround.transform.localScale = BGRenderer.transform.localScale;
			}
		}

        #endregion

	}

}
