// Stand-in for DevComponents.DotNetBar (commercial control suite, not available here): the enums
// the library names, with only the values it uses (plus the default a stand-in needs).
namespace DevComponents.DotNetBar
{
	public enum eDotNetBarStyle
	{
		Office2007
	}

	public enum eColorSchemePart
	{
		None, Border, PanelBackground, PanelBackground2, PanelBorder, PanelText
	}

	public enum eBorderType
	{
		None, SingleLine
	}

	public enum eBorderSide
	{
		None, All
	}

	public enum eStyleBorderType
	{
		None, Solid
	}

	public enum eCornerType
	{
		Square, Rounded
	}

	// Same order as System.Drawing.StringAlignment, so a cast converts one to the other.
	public enum eStyleTextAlignment
	{
		Near, Center
	}

	public enum eBackgroundImagePosition
	{
		Tile, Center
	}

	public enum eButtonColor
	{
		Flat, Orange, OrangeWithBackground
	}

	public enum eOrientation
	{
		Horizontal, Vertical
	}

	public enum eProgressItemType
	{
		Standard, Marquee
	}

	public enum eExplorerBarStockStyle
	{
		Office2003
	}
}
