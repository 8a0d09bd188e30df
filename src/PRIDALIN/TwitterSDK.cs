/*
 * Wraps two native functions, one to post a status with an image file path and one to check
 * whether tweeting is possible. Both functions are reached only on the iPhone player.
 */
using UnityEngine;
using System.Runtime.InteropServices;

namespace PRIDALIN
{
	public class TwitterSDK {

		[DllImport ("__Internal")]
		private static extern void _postStatusUpdateWithImageLink(string status, string imageLink);

		[DllImport("__Internal")]
		private static extern bool _canUserTweet();
		
		public static void postStatusUpdateWithImage(string status, string imagePath) {

			if (Application.platform == RuntimePlatform.IPhonePlayer) { 
				_postStatusUpdateWithImageLink(status, imagePath); 
			}
		}

		public static bool canUserTweet() {
			// The && short-circuits, so the native check runs only on iPhone and other platforms
			// get false.
			return (Application.platform == RuntimePlatform.IPhonePlayer) && _canUserTweet();
		}
	}
}
