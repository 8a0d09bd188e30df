using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// One AnimationCurve an axis; TweenController evaluates each axis on its own curve.
	/// </summary>
	[System.Serializable]
	public class PRIDALINAnimationCurve
	{
        #region Variables

		public AnimationCurve Curve_X;
		public AnimationCurve Curve_Y;
		public AnimationCurve Curve_Z;

        #endregion

        #region Constructors

		public PRIDALINAnimationCurve() { }

		/// <summary>
		/// The same curve for all three axes.
		/// </summary>
		public PRIDALINAnimationCurve( AnimationCurve curve )
		{
			Curve_X = curve;
			Curve_Y = curve;
			Curve_Z = curve;
		}

        #endregion
	}
}
