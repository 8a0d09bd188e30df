using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// On-screen message of the library: shows a message and hides it again after a moment.
	/// </summary>
	public class PRIDALINHud : MonoBehaviour
	{
        #region Variables

		private static PRIDALINHud instance;
		public TextMesh message;

        #endregion

        #region Sigleton

		/// <summary>
		/// Created lazily as a hidden object that survives scene loads.
		/// </summary>
		public static PRIDALINHud Instance
		{
			get
			{
				if( instance == null )
				{
					GameObject hud = new GameObject( "PRIDALINHud" );
					hud.hideFlags = HideFlags.HideInHierarchy | HideFlags.HideInInspector;
					DontDestroyOnLoad( hud );
					instance = hud.AddComponent<PRIDALINHud>();
					instance.message = hud.AddComponent<TextMesh>();
				}
				return instance;
			}
		}

        #endregion

        #region External Functions

		public void HideProcessingWithSuccess( string text )
		{
			message.text = text;
			Debug.Log( "HUD: " + text );
			CancelInvoke( "HideMessage" );
			Invoke( "HideMessage", 1.5f );
		}

        #endregion

        #region Internal Functions

		private void HideMessage() { message.text = ""; }

        #endregion
	}
}
