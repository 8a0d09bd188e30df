using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// The library's button input for scroll views: a press records the hit element on its view, and
	/// a release over the same element sends "Action_" + MethodName with its index to the delegate.
	/// Nothing is done while PRIDALINSecurity marks the editor missing.
	/// </summary>
	public static class ButtonXExtension
	{
        #region Variables

		private static PRIDALINScrollView pressedView;
		private static int pressedIndex;

        #endregion

        #region External Functions

		public static void ProcessInput( MonoBehaviour eventDelegate, Camera camera )
		{
			if( PRIDALINSecurity.IsEditorMissing ) return;
			if( InputX.GetMouseButtonDown( 0 ) )
			{
				pressedView = null;
				GameObject hitObject = HitObject( camera );
				if( !hitObject ) return;
				foreach( PRIDALINScrollView view in Object.FindObjectsOfType<PRIDALINScrollView>() )
				{
					if( view.EventDelegate != eventDelegate ) continue;
					int index = System.Array.IndexOf( view.ScrollElements, hitObject );
					if( index < 0 ) continue;
					pressedView = view;
					pressedIndex = index;
					view.LastHittedIfBtnDown = hitObject.transform;
					view.SendMessage( "ButtonDownDone", index );
					return;
				}
			}
			else if( InputX.GetMouseButtonUp( 0 ) && pressedView && pressedView.EventDelegate == eventDelegate )
			{
				PRIDALINScrollView view = pressedView;
				pressedView = null;
				view.SendMessage( "ButtonUpDone" );
				if( HitObject( camera ) == view.ScrollElements[pressedIndex] )
					eventDelegate.SendMessage( "Action_" + view.MethodName, pressedIndex );
			}
		}

        #endregion

        #region Internal Functions

		private static GameObject HitObject( Camera camera )
		{
			RaycastHit hit;
			if( Physics.Raycast( camera.ScreenPointToRay( Input.mousePosition ), out hit ) )
				return hit.collider.gameObject;
			return null;
		}

        #endregion
	}
}
