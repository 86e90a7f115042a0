// Stand-in for DevComponents.DotNetBar.Rendering (commercial control suite, not available here):
// the global renderer and the Office 2007 colour table the library reads its colours from. The
// table is plain data, one set (the Office 2007 blue scheme, the only one the library uses),
// holding only the entries read.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
	public static class GlobalManager
	{
		public static BaseRenderer Renderer { get; } = new Office2007Renderer();
	}

	public abstract class BaseRenderer
	{
	}

	public class Office2007Renderer : BaseRenderer
	{
		public Office2007ColorTable ColorTable { get; } = new Office2007ColorTable();
	}

	public class Office2007ColorTable
	{
		public Office2007FormColorTable Form { get; } = new Office2007FormColorTable { BackColor = Color.FromArgb(194, 217, 247) };
		public Office2007TabColorTable TabControl { get; } = new Office2007TabColorTable();
		public Office2007ButtonItemColorTable[] ButtonItemColors { get; } = { new Office2007ButtonItemColorTable() };
	}

	public class Office2007FormColorTable
	{
		public Color BackColor { get; set; }
	}

	public class LinearGradientColorTable
	{
		public Color Start { get; set; }
		public Color End { get; set; }
		public int GradientAngle { get; set; }
	}

	public class Office2007TabColorTable
	{
		public LinearGradientColorTable TabBackground { get; } = new LinearGradientColorTable { Start = Color.FromArgb(227, 239, 255), End = Color.FromArgb(175, 210, 255), GradientAngle = 90 };
		public Office2007ItemStateColorTable Default { get; } = new Office2007ItemStateColorTable { Text = Color.FromArgb(21, 66, 139) };
		public Office2007ItemStateColorTable Selected { get; } = new Office2007ItemStateColorTable { Text = Color.FromArgb(21, 66, 139), OuterBorder = Color.FromArgb(101, 147, 207), TopBackground = new LinearGradientColorTable { Start = Color.FromArgb(252, 253, 254), End = Color.FromArgb(231, 242, 255), GradientAngle = 90 } };
	}

	public class Office2007ButtonItemColorTable
	{
		public Office2007ItemStateColorTable Default { get; } = new Office2007ItemStateColorTable { Text = Color.FromArgb(21, 66, 139) };
		public Office2007ItemStateColorTable Pressed { get; } = new Office2007ItemStateColorTable { Text = Color.Black };
	}

	// Colours of a tab or button in one state.
	public class Office2007ItemStateColorTable
	{
		public Color Text { get; set; }
		public Color OuterBorder { get; set; }
		public LinearGradientColorTable TopBackground { get; set; }
	}
}
