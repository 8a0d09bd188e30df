/*
 * Captures a camera's view as a texture and passes images to functions linked into the native
 * player, for tweeting, saving to the photo album or emailing. Each sharing method encodes the
 * texture as PNG and writes it to the same file under the persistent data path. It then hands that
 * path to the native call, so each share overwrites the previous file.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System.IO;

namespace PRIDALIN {
    public class OBMERASocial : MonoBehaviour {
	    [DllImport ("__Internal")]
	    private static extern bool saveToPhotoAlbum(string path);
	    [DllImport ("__Internal")]
	    private static extern void sendEmail(string subject, string message, string path);
	    [DllImport ("__Internal")]
	    private static extern string ProductIdentifier();

	    /// <summary>
	    /// Renders off-screen at the current screen size, then copies the pixels into an RGB24
	    /// texture without mipmaps that the caller receives.
	    /// </summary>
	    public static Texture2D TakeScreenShot(Camera camera) {
		    RenderTexture renderTexture = new RenderTexture(Screen.width, Screen.height, 24);
		    Texture2D screenShot 		= new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);

		    camera.targetTexture = renderTexture;
		    camera.Render ();
		    // Clearing the target lets the camera draw to the screen again.
		    camera.targetTexture = null;

		    // ReadPixels copies from the active render texture, so it is set just before the read
		    // and cleared afterwards.
		    RenderTexture.active = renderTexture;
		    screenShot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height),0,0);
		    // Apply uploads the copied pixels so the texture can be used for rendering.
		    screenShot.Apply();
		    RenderTexture.active = null;
		    Destroy(renderTexture);

		    return screenShot;
	    }

	    public static bool isTwitterAvailable { get { 
			    return TwitterSDK.canUserTweet();
		    } 
	    }
	
	    /// <summary>
	    /// Posting happens only on iPhone; on other platforms the file is still written.
	    /// </summary>
	    public static void ShareTwitter(string textToShare, Texture2D imgToShare) {
		    byte[] bytes = imgToShare.EncodeToPNG();
		    string filePath = Application.persistentDataPath + "/screenshot.png";
		    File.WriteAllBytes(filePath, bytes);
		    bytes = null;

		    TwitterSDK.postStatusUpdateWithImage(textToShare,filePath);
	    }

	    public static void SaveToPhotoAlbum(Texture2D imgToShare) {
		    byte[] bytes = imgToShare.EncodeToPNG();
		    string filePath = Application.persistentDataPath + "/screenshot.png";
		    File.WriteAllBytes(filePath, bytes);
		    bytes = null;

		    // Success is shown only when the native call reports the image saved.
		    if( saveToPhotoAlbum(filePath) )
			    PRIDALINHud.Instance.HideProcessingWithSuccess("Saved..");
	    }

	    public static void SendEmail(string subject, string message, Texture2D imgToShare) {
		    byte[] bytes = imgToShare.EncodeToPNG();
		    string filePath = Application.persistentDataPath + "/screenshot.png";
		    File.WriteAllBytes(filePath, bytes);
		    bytes = null;

		    sendEmail(subject,message,filePath);
	    }

	    public static string GetProductIdentifier() {
		    return ProductIdentifier();
	    }
    }
}
