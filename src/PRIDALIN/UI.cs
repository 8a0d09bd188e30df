using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// Screen figures read from Screen each time they are asked for.
	/// </summary>
	public static class UI
	{
		/// <summary>
		/// The aspect ratio (width / height) the screens were laid out for.
		/// </summary>
		public static float idealAspectRatio = 1.5f;

		public static float screenWidth { get { return Screen.width; } }
		public static float screenHeight { get { return Screen.height; } }
		public static float inverseScreenWidth { get { return 1f / Screen.width; } }
		public static float aspectRatio { get { return (float)Screen.width / Screen.height; } }
	}
}
