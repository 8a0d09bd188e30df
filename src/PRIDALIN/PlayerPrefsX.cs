using UnityEngine;
using System.Globalization;

namespace PRIDALIN
{
	/// <summary>
	/// Ints kept in PlayerPrefs as text, read back only when they parse.
	/// </summary>
	public static class PlayerPrefsX
	{
		public static void SetInt( string key, int value )
		{
			PlayerPrefs.SetString( key, value.ToString( CultureInfo.InvariantCulture ) );
		}

		/// <summary>
		/// True only when the key holds a readable int; value is 0 otherwise.
		/// </summary>
		public static bool GetInt( string key, out int value )
		{
			value = 0;
			return PlayerPrefs.HasKey( key ) && int.TryParse( PlayerPrefs.GetString( key ), NumberStyles.Integer, CultureInfo.InvariantCulture, out value );
		}

		public static void Save()
		{
			PlayerPrefs.Save();
		}
	}
}
