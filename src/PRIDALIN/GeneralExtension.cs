using UnityEngine;
using System.Globalization;

namespace PRIDALIN
{
	/// <summary>
	/// Curve helpers: making a PRIDALINAnimationCurve usable before a tween, and reading the curve
	/// files of Resources/PRIDALINData/AnimationData.
	/// </summary>
	public static class GeneralExtension
	{
        #region Curves

		/// <summary>
		/// An axis that is missing or has fewer than two keys becomes the straight line from (0,0)
		/// to (1,1), so TweenController always has a curve to evaluate.
		/// </summary>
		public static void CorrectThePRIDALINCurve( this PRIDALINAnimationCurve curve )
		{
			curve.Curve_X = CorrectedAxis( curve.Curve_X );
			curve.Curve_Y = CorrectedAxis( curve.Curve_Y );
			curve.Curve_Z = CorrectedAxis( curve.Curve_Z );
		}

		private static AnimationCurve CorrectedAxis( AnimationCurve axis )
		{
			if( axis != null && axis.keys.Length >= 2 )
				return axis;
			return new AnimationCurve( new Keyframe( 0, 0, 1, 1 ), new Keyframe( 1, 1, 1, 1 ) );
		}

		/// <summary>
		/// A curve file holds one axis a line, X then Y then Z. A line lists its keys separated by
		/// ';', each key as "time value inTangent outTangent". A line that cannot be read leaves its
		/// axis missing and logs an error; CorrectThePRIDALINCurve then makes it a straight line.
		/// </summary>
		public static PRIDALINAnimationCurve DecodePRIDALINCurve( this string data )
		{
			PRIDALINAnimationCurve curve = new PRIDALINAnimationCurve();
			string[] lines = data.Replace( "\r", "" ).Split( '\n' );
			curve.Curve_X = lines.Length > 0 ? DecodeAxis( lines[0] ) : null;
			curve.Curve_Y = lines.Length > 1 ? DecodeAxis( lines[1] ) : null;
			curve.Curve_Z = lines.Length > 2 ? DecodeAxis( lines[2] ) : null;
			return curve;
		}

		private static AnimationCurve DecodeAxis( string line )
		{
			string[] keys = line.Split( new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries );
			Keyframe[] keyframes = new Keyframe[keys.Length];
			for( int i = 0; i < keys.Length; i++ )
			{
				string[] numbers = keys[i].Split( new char[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries );
				float[] values = new float[4];
				if( numbers.Length != 4 )
				{
					Debug.LogError( "PRIDALIN curve: a key needs 4 numbers: " + line );
					return null;
				}
				for( int j = 0; j < 4; j++ )
				{
					if( !float.TryParse( numbers[j], NumberStyles.Float, CultureInfo.InvariantCulture, out values[j] ) )
					{
						Debug.LogError( "PRIDALIN curve: unreadable number: " + line );
						return null;
					}
				}
				keyframes[i] = new Keyframe( values[0], values[1], values[2], values[3] );
			}
			return new AnimationCurve( keyframes );
		}

        #endregion
	}
}
