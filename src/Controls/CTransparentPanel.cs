using System.Drawing;
using System.Windows.Forms;

namespace Vision.Forms.Controls
{
	/// <summary>
	/// A Panel whose background can be transparent, so the parent's colours show through; it
	/// starts transparent.
	/// </summary>
	public class CTransparentPanel : Panel
	{
		public CTransparentPanel()
		{
			this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
			this.BackColor = Color.Transparent;
		}
	}
}
