using System;
using System.Windows.Forms;

namespace Vision.Forms.Controls
{
	/// <summary>
	/// A context menu of commands, each known by its key.
	/// </summary>
	public class CContextMenu
	{
		private ContextMenuStrip m_oMenu = new ContextMenuStrip();

		public void AddButtonCommand(string sKey, string sText, EventHandler dClick)
		{
			ToolStripMenuItem oItem = new ToolStripMenuItem(sText, null, dClick);
			oItem.Name = sKey;
			m_oMenu.Items.Add(oItem);
		}

		public void EnableButtonCommand(string sKey)
		{
			m_oMenu.Items[sKey].Enabled = true;
		}

		public void DisableButtonCommand(string sKey)
		{
			m_oMenu.Items[sKey].Enabled = false;
		}

		public void SetContextMenuToControl(Control oControl)
		{
			oControl.ContextMenuStrip = m_oMenu;
		}

		public void RemoveContextMenuToControl(Control oControl)
		{
			oControl.ContextMenuStrip = null;
		}

		/// <summary>
		/// Shows the menu at the mouse position, over the given form.
		/// </summary>
		public void ShowPopup(Form oForm)
		{
			m_oMenu.Show(oForm, oForm.PointToClient(Control.MousePosition));
		}
	}
}
