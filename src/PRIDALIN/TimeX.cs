namespace PRIDALIN
{
	/// <summary>
	/// Time factors of the library; timeScale[0] scales the zoom's steps.
	/// </summary>
	public static class TimeX
	{
		public static float[] timeScale = { 1f };
	}
}
