namespace PRIDALIN
{
	/// <summary>
	/// Anchors of a UI element; the horizontal one is cast to int as a direction.
	/// </summary>
	public class ButtonX
	{
		public enum HorizontalAnchor { Left = -1, Center = 0, Right = 1 }
		public enum VerticalAnchor { Bottom = -1, Center = 0, Top = 1 }
	}
}
