/*
 * In the Unity editor on macOS or Windows, checks that a specific editor DLL exists under Assets.
 * If it is absent, the check records this in IsEditorMissing, logs an error and requests quit.
 */
using UnityEngine;
using System.Security.Cryptography;

namespace PRIDALIN
{
	public class PRIDALINSecurity
	{
		private static bool _isAuthorized;
		public static bool isPRIDALINClient;

        private static string SystemId;
        private static string Code;

        private static bool isEditorMissing = false;
        private static string systemID = "";

        public static bool IsEditorMissing { get { return isEditorMissing; } }

        public static void CheckPRIDALINEditorMissing()
        {
            if(Application.platform == RuntimePlatform.OSXEditor  || Application.platform == RuntimePlatform.WindowsEditor )
            {
                // The path is relative, so it resolves against the current working directory.
                if( !System.IO.File.Exists("Assets/PRIDALIN/Editor/PRIDALINEditor_DLL.dll") )
                {
                    isEditorMissing = true;
                    Debug.LogError("PRIDALINEditor Missing.. Basic Functions Deactivated.");
				    // Application.Quit has no effect inside the editor, so there the
				    // IsEditorMissing flag is what callers act on.
				    Application.Quit();
                }
            }
		}
	}

}
