using System.Drawing;
using System.Windows.Forms;

namespace Vision.Forms.Controls
{
	/// <summary>
	/// A GroupBox whose background is transparent, so only its frame is drawn over the parent.
	/// </summary>
	public class CTransparentGroupBox : GroupBox
	{
		public CTransparentGroupBox()
		{
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = Color.Transparent;
		}
	}
}
