using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// The library's input entry points; they answer as Input does.
	/// </summary>
	public static class InputX
	{
		public static bool GetMouseButtonDown( int button ) { return Input.GetMouseButtonDown( button ); }
		public static bool GetMouseButtonUp( int button ) { return Input.GetMouseButtonUp( button ); }
		public static bool GetMouseButton( int button ) { return Input.GetMouseButton( button ); }
		public static bool GetKeyDown( KeyCode key ) { return Input.GetKeyDown( key ); }
	}
}
