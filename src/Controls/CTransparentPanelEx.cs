/*
 * Makes a DotNetBar panel fully see-through. Its canvas, both gradient background colours and its
 * single-line border colour are all set to Transparent with zero alpha.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Vision.Forms.Controls
{
	/// <summary>
	/// Summary description for CTransparentPanelEx.
	/// </summary>
	public class CTransparentPanelEx : DevComponents.DotNetBar.PanelEx
	{
		public CTransparentPanelEx()
		{	
			this.CanvasColor = Color.Transparent;
			this.Style.BackColor1.Alpha = 0;
			this.Style.BackColor1.Color = Color.Transparent;
			this.Style.BackColor2.Alpha = 0;
			this.Style.BackColor2.Color = Color.Transparent;
			this.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.Style.BorderColor.Alpha = 0;
			this.Style.BorderColor.Color = Color.Transparent;
		}
	}
}
