using UnityEngine;

/// <summary>
/// This script is attachable
/// it uses position values for reposition of an element on the screen
/// it is adjusting to screen size
/// use that script for ui for moving your ui element from one aspect ratio to another, it will move automatically
/// </summary>
/// 
namespace PRIDALIN
{
	/// <summary>
	/// Shifts an element horizontally, and optionally shrinks it, once in Start from UI.aspectRatio
	/// against UI.idealAspectRatio. Later changes are not reapplied.
	/// </summary>
	[AddComponentMenu("PRIDALIN/UI/Button Reposition")]
	public class ButtonReposition : MonoBehaviour
	{
        #region Variables


		public ButtonX.HorizontalAnchor horizontalAnchor = ButtonX.HorizontalAnchor.Center;

        // Vertical Anchor still Not implemented
		public ButtonX.VerticalAnchor verticalAnchor = ButtonX.VerticalAnchor.Center;

        // does it need to scale
        public bool DoScaleAccToScreen = false;

        #endregion
        #region Unity Callbacks

        void Start()
		{
			if( DoScaleAccToScreen )
			{
				// Only shrinks: with UI.aspectRatio 1.5 and UI.idealAspectRatio 2, the factor 0.75
				// scales down. A factor above 1 leaves scale alone.
				float factor = UI.aspectRatio/UI.idealAspectRatio;
				if( factor < 1 )
					transform.localScale *= factor;
			}
			transform.position = GetScreenRepositionVector( transform.position, horizontalAnchor );
		}

        #endregion

        #region STATIC

        public static Vector3 GetScreenRepositionVector( Vector3 sr, ButtonX.HorizontalAnchor _horizontalAnchor )
		{
			// Offset = 5 × anchor value × (ideal − actual). An anchor casting to 1, with ideal 2
			// and actual 1.5, moves 2.5 units right; equal ratios give no shift.
			return sr + Vector3.right * 5f * (int)_horizontalAnchor * ( UI.idealAspectRatio - UI.aspectRatio );
		}

        #endregion
	}
}
