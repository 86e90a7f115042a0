/*
 * CtrlFormContainer is a user control that hosts HelpForm instances as borderless child forms, one
 * form on each tab. AddForm creates the tab and stores the optional save and close handlers in a
 * CEventTab on the tab's Tag. It then sizes the form so the tab page shows mainly its client area,
 * and the form's Load event and the tab control's Resize event apply that sizing again. Closing a
 * form, or choosing Close in the right-click menu, leads to CloseTab, which calls the close
 * handler, disposes the form and removes the tab. When no tabs remain and CloseParentForm is true,
 * the form that holds the control closes. The menu is built on Load, and its Save item is enabled
 * only when the selected tab has a save handler.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Infragistics.Win.UltraWinTabControl;
using Vision.Forms.Controls;

namespace Vision.Forms
{
	internal class CtrlFormContainer : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Each tab's Tag must hold a CEventTab, because the handlers below cast it without a
        /// check.
        /// </summary>
        internal Infragistics.Win.UltraWinTabControl.UltraTabControl CtrlTabForms;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage UltraTabShare;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Built in CreateContextMenu when the control loads. It stays null until then.
		/// </summary>
		private CContextMenu m_oTabContextMenu;
        /// <summary>
        /// When true, closing the last tab also closes the form returned by FindForm.
        /// </summary>
        private bool m_bCloseParentForm = true;

        public bool CloseParentForm
        {
            get { return m_bCloseParentForm; }
            set { m_bCloseParentForm = value; }
        }
        public CtrlFormContainer()
        {
            InitializeComponent();
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
				GC.SuppressFinalize(this);
			}
			base.Dispose(disposing);
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.CtrlTabForms = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.UltraTabShare = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            ((System.ComponentModel.ISupportInitialize)(this.CtrlTabForms)).BeginInit();
            this.CtrlTabForms.SuspendLayout();
            this.SuspendLayout();
            // 
            // CtrlTabForms
            // 
            this.CtrlTabForms.Controls.Add(this.UltraTabShare);
            this.CtrlTabForms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CtrlTabForms.Location = new System.Drawing.Point(4, 4);
            this.CtrlTabForms.Name = "CtrlTabForms";
            this.CtrlTabForms.SharedControlsPage = this.UltraTabShare;
            this.CtrlTabForms.Size = new System.Drawing.Size(496, 432);
            this.CtrlTabForms.TabButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            this.CtrlTabForms.TabIndex = 0;
            this.CtrlTabForms.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            this.CtrlTabForms.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.VisualStudio2005;
            this.CtrlTabForms.Resize += new System.EventHandler(this.CtrlTabForms_Resize);
            this.CtrlTabForms.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.CtrlTabForms_SelectedTabChanged);
            this.CtrlTabForms.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CtrlTabForms_MouseUp);
            // 
            // UltraTabShare
            // 
            this.UltraTabShare.Location = new System.Drawing.Point(1, 20);
            this.UltraTabShare.Name = "UltraTabShare";
            this.UltraTabShare.Size = new System.Drawing.Size(494, 411);
            // 
            // CtrlFormContainer
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.CtrlTabForms);
            this.DockPadding.All = 4;
            this.Name = "CtrlFormContainer";
            this.Size = new System.Drawing.Size(504, 440);
            this.Load += new System.EventHandler(this.CtrlFormContainer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.CtrlTabForms)).EndInit();
            this.CtrlTabForms.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion

        #region Public methods

        /// <summary>
        /// Duplicates are found by HelpFormObjectId, not by reference. A second instance with an id
        /// that is already hosted is not added; the tab that holds the first instance is selected
        /// instead. Both handlers may be null.
        /// </summary>
        public void AddForm(HelpForm oForm, EventHandler dSave, EventHandler dClose)
        {
            UltraTab oTab = GetAssociatedTab(oForm.HelpFormObjectId);
            if (oTab == null)
            {
                oTab = CtrlTabForms.Tabs.Add();
                // Tag is set before the tab is selected, because selecting raises
                // SelectedTabChanged, which casts Tag.
                oTab.Tag = new CEventTab(dSave, dClose);
                // A top-level form cannot be added to another control's Controls, so it is made a
                // child first.
                oForm.TopLevel = false;
                if (oTab.TabPage == null)
                {
                    oTab.TabPage = new UltraTabPageControl();
                }
                oTab.TabPage.Controls.Add(oForm);
                // The tab is selected before RePaintForm runs, because RePaintForm writes the
                // form's caption into the selected tab.
                CtrlTabForms.SelectedTab = oTab;
                oForm.Visible = true;
                // If Load is raised after this point, oForm_Load repeats the layout and sets the
                // tab text again.
                oForm.Load += new
                    System.EventHandler(this.oForm_Load);
                RePaintForm(oForm);
            }
            else
            {
                oTab.Selected = true;
            }
        }

        /// <summary>
        /// With no save handler, the Save menu item stays disabled while this tab is selected.
        /// </summary>
        public void AddForm(HelpForm oForm)
        {
            AddForm(oForm, null,null);
        }
        #endregion

        #region Private methods

            /// <summary>
            /// Places the form so its title bar sits above the tab page's visible area and only the
            /// client area shows. Each call also subscribes oForm_Closed, once for each form.
            /// </summary>
            private void RePaintForm(HelpForm oForm)
        {
            oForm.Location = new Point(0, 0);
            oForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;

            // Calculamos el alto del nonclientarea del formulario al que se llama
            int iAltoNonCliente = oForm.Height - oForm.ClientSize.Height;
            // Colocamos el formulario en una posicin que sea coincidente con el control contenedor..

            oForm.Location = new Point(-1, iAltoNonCliente * -1);
            // With the control box and buttons off, the form offers no close, minimize or maximize
            // of its own.
            oForm.MinimizeBox = false;

            oForm.MaximizeBox = false;

            oForm.ControlBox = false;
            oForm.Size = CtrlTabForms.Size;
            // Worked example with a non-client height of 30 and a 496 by 432 tab control: the form
            // goes to (-1, -30) at 496 by 442, so 412 pixels show below the top edge. The 20
            // matches the offset of the shared tab page, which starts at y 20 in the designer.
            oForm.Height = (oForm.Height - 20) + iAltoNonCliente;

            if (CtrlTabForms.SelectedTab != null)
            {
                CtrlTabForms.SelectedTab.Text = oForm.Text;
            }

            // Registro del evento form_closed para el formulario que sea
            oForm.Closed -= new System.EventHandler(this.oForm_Closed);
            // RePaintForm runs from both AddForm and oForm_Load. Removing the handler before
            // adding it keeps CloseTab from running twice for one close.
            oForm.Closed += new System.EventHandler(this.oForm_Closed);
        }

        /// <summary>
        /// Crea el control ContextMenu con las opciones que permite
        /// el formulario contenedor
        /// </summary>
        private void CreateContextMenu()
        {
            // Built only once. Each command is addressed by its key, and its label is looked up
            // under that same key.
            if (m_oTabContextMenu==null)
            {
                m_oTabContextMenu = new CContextMenu();
                m_oTabContextMenu.AddButtonCommand("CK_Save",Vision.Util.String.CResources.GetResourceString("CK_Save", "Save"), new EventHandler(this.MenuItemSave_Click));
                m_oTabContextMenu.AddButtonCommand("CK_Close", Vision.Util.String.CResources.GetResourceString("CK_Close","Close"), new EventHandler(this.MenuItemClose_Click));
                m_oTabContextMenu.AddButtonCommand("CK_CloseAll", Vision.Util.String.CResources.GetResourceString("CK_CloseAll","Close all"), new EventHandler(this.MenuItemCloseAll_Click));
                m_oTabContextMenu.AddButtonCommand("CK_CloseAllButThis",Vision.Util.String.CResources.GetResourceString("CK_CloseAllButThis","Close all but this"),new EventHandler(this.MenuItemCloseAllButThis_Click));
            }           
        }
        /// <summary>
        /// Devuelve el formulario asociado al Tab indicado
        /// </summary>
        private HelpForm GetAssociatedForm(Infragistics.Win.UltraWinTabControl.UltraTab oTab)
        {
                // Returns the first HelpForm on the tab page, or null if there is none. AddForm
                // places exactly one form on each page.
                foreach (Control oControl in oTab.TabPage.Controls)
                    if (oControl is HelpForm)
                        return (HelpForm)oControl;                    
            return null;
        }
        /// <summary>
        /// Devuelve la pestaa que contiene al formulario indicado
        /// </summary>
        private UltraTab GetAssociatedTab(HelpForm oForm)
        {
            
            
            // Matches by reference. oForm_Closed uses this overload to find the tab of the form
            // that closed.
            foreach (Infragistics.Win.UltraWinTabControl.UltraTab oTab in CtrlTabForms.Tabs)
            {
                foreach (Control oControl in oTab.TabPage.Controls)
                    if (oControl is HelpForm && oControl == oForm)
                        return oTab;
            }
            return null;
        }

        /// <summary>
        /// Devuelve la pestaa que contiene al formulario indicado
        /// </summary>
        private UltraTab GetAssociatedTab(string objId)
        {


            // Matches by HelpFormObjectId and returns the first match. AddForm uses this overload
            // to detect duplicates.
            foreach (UltraTab oTab in CtrlTabForms.Tabs)
            {
                foreach (Control oControl in oTab.TabPage.Controls)
                    if (oControl is HelpForm && ((HelpForm)oControl).HelpFormObjectId == objId)
                        return oTab;
            }
            return null;
        }

        #endregion

        #region Handlers

        private void CtrlTabForms_Resize(object sender, EventArgs e)
        {
            // Applies the height rule from RePaintForm again, but leaves each form's position
            // unchanged.
            foreach (UltraTab oTab in CtrlTabForms.Tabs)
                foreach (Control oControl in oTab.TabPage.Controls)
                {
                    if (oControl is HelpForm)
                    {
                        int iAltoNonCliente = oControl.Height - oControl.ClientSize.Height;
                        oControl.Size = CtrlTabForms.Size;
                        oControl.Height = oControl.Height - 20 + iAltoNonCliente;
                    }
                }
        }

        private void CtrlFormContainer_Load(object sender, System.EventArgs e)
        {
            CreateContextMenu();
            // SelectedTabChanged may have fired during an earlier AddForm, before the menu
            // existed. This call brings the Save item into line with the current tab. The handler
            // does not read its event argument, so null is harmless here.
            CtrlTabForms_SelectedTabChanged(sender, null);
        }
        private void CtrlTabForms_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {

            // Before Load the menu is null, and with no tabs there is no selection to check.
            if (m_oTabContextMenu != null && CtrlTabForms.SelectedTab != null)
            {
                CEventTab oEvents = (CEventTab)CtrlTabForms.SelectedTab.Tag;

                if (oEvents.m_dSave == null)
                    m_oTabContextMenu.DisableButtonCommand("CK_Save");
                else
                    m_oTabContextMenu.EnableButtonCommand("CK_Save");
            }
        }
        /// <summary>
        /// Closing a hosted form from its own code also removes its tab.
        /// </summary>
        private void oForm_Closed(object sender, System.EventArgs e)
        {
            HelpForm oHelpForm = (HelpForm)sender;
            UltraTab oTab = GetAssociatedTab(oHelpForm);

            CloseTab(oTab);
            // This matches the check in MenuItemClose_Click, so both ways of closing the last tab
            // close the host form.
            if (CtrlTabForms.Tabs.Count == 0 && CloseParentForm)
            {
                Form oFormulario = this.FindForm();
                if (oFormulario != null)
                    oFormulario.Close();
            }


        }


        private void oForm_Load(Object sender, System.EventArgs oArgs)
        {
            // El formulario cargado se repinta para parecer como un control
            RePaintForm((HelpForm)sender);
            // y se actualiza el texto de la etiqueta con el texto del formulario
            if (CtrlTabForms.SelectedTab != null)
                CtrlTabForms.SelectedTab.Text = ((HelpForm)sender).Text;
        }
        /// <summary>
        /// Right-clicking a tab selects it first, so the menu commands act on that tab. The menu is
        /// attached only for the popup and detached afterwards, so right-clicks elsewhere do not
        /// open it.
        /// </summary>
        private void CtrlTabForms_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                UltraTab oTabCandidate = CtrlTabForms.TabFromPoint(new Point(e.X, e.Y));
                if (oTabCandidate != null)
                {
                    CtrlTabForms.SelectedTab = oTabCandidate;
                    m_oTabContextMenu.SetContextMenuToControl(CtrlTabForms);
                    m_oTabContextMenu.ShowPopup(this.FindForm());
                    m_oTabContextMenu.RemoveContextMenuToControl(CtrlTabForms);
                }

            }
        }

        /// <summary>
        /// Cierra la pestaa indicada y elimina el formulario asociado
        /// </summary>
        private void CloseTab(UltraTab Tab)
        {
            // A null tab, for example when nothing is selected, is ignored.
            if (Tab!=null)
            {
                CEventTab oEventTab = (CEventTab)Tab.Tag;

                HelpForm oForm = GetAssociatedForm(Tab);

                
                    // The close handler receives the form before it is disposed.
                    if (oEventTab.m_dClose != null)
                        oEventTab.m_dClose(oForm, System.EventArgs.Empty);


                // The form is disposed before its tab is removed.
                oForm.Dispose();
                CtrlTabForms.Tabs.Remove(Tab);
            }
        }
        private void MenuItemSave_Click(object sender, EventArgs e)
        {   
            // The save handler receives the form hosted on the selected tab.
            if (CtrlTabForms.SelectedTab!=null)
            {
                CEventTab oEvents = (CEventTab)CtrlTabForms.SelectedTab.Tag;
                HelpForm oForm = GetAssociatedForm(CtrlTabForms.SelectedTab);
                    if (oEvents.m_dSave != null)
                        oEvents.m_dSave(oForm, System.EventArgs.Empty);                
            }
            
        }

        private void MenuItemClose_Click(object sender, EventArgs e)
        {
            CloseTab(CtrlTabForms.SelectedTab);
            
            if (CtrlTabForms.Tabs.Count == 0 && CloseParentForm)
            {
                FindForm().Close();
            }
        }
        private void MenuItemCloseAll_Click  (object sender, System.EventArgs e)
        {
            // The tabs are copied first, because CloseTab removes tabs from the collection and
            // enumerating it while it changes would fail.
            ArrayList oTabs = new ArrayList();
            foreach (UltraTab oTab in CtrlTabForms.Tabs)
            {
                if (oTab!=null)
                    oTabs.Add(oTab);
            }
            foreach (UltraTab oTab in oTabs)            
            {
                CloseTab(oTab);
            }
            // No count check is needed here, since every tab was just closed.
            if (CloseParentForm)
                FindForm().Close();
        }
        private void MenuItemCloseAllButThis_Click(object sender, EventArgs e)
        {
            // Every tab except the selected one is collected and then closed. They are copied
            // first for the same reason as in MenuItemCloseAll_Click. The host form never closes
            // here, because one tab always remains.
            ArrayList oTabs = new ArrayList();
            foreach (UltraTab oTab in CtrlTabForms.Tabs)
            {
                if (oTab!=CtrlTabForms.SelectedTab)
                oTabs.Add(oTab);
            }
            foreach (UltraTab oTab in oTabs)
            {
                CloseTab(oTab);
            }

        }
        #endregion

        #region internal class

    /// <summary>
    /// Holds the save and close handlers for one tab. Either handler may be null.
    /// </summary>
    class CEventTab
    {
        public EventHandler m_dSave;
        public EventHandler m_dClose;
        
        public CEventTab(EventHandler dSave, EventHandler dClose)
        {
            m_dSave = dSave;
            m_dClose = dClose;
        }
    }
        #endregion
    }
}
