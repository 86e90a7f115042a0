using System;
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Vision.Forms.Controls;

namespace Vision.Forms.Wizard.SequentialWizard
{
    /// <summary>
    /// A page of the CtrlWizard.
    /// </summary>
    [ToolboxItem(false)]
    public class CtrlSequentialWizardPage : UserControl
    {
        #region Events

        /// <summary>
        /// Is raised when the wizard page is loaded, for raise this event you must inherit CtrlWizardPage,
        /// and override the OnLoadPage event, and call to LoadPage event
        /// </summary>
        public event EventHandler LoadPage;

        /// <summary>
        /// Is raised when the wizard page is shown
        /// </summary>
        public event EventHandler ShowPage;
        /// <summary>
        /// Is raised when the wizard page is going to be hidden
        /// </summary>
        public event EventHandler HidePage;
        /// <summary>
        /// Is raised when the page is shown and the finish button is enabled.This event allow you
        /// validate the page and show a message, so if you are working with database or immediatly info storage 
        /// you could make the finals actions in this part of the wizard
        /// </summary>
        public CancelEventHandler ValidateFinish;

        #endregion

        #region Protected Properties

        /// <summary>
        /// Gets the wizard common parameters dictionary.
        /// This property is used to share information among the pages of the wizard.
        /// </summary>
        [Description("Gets the Wizard common parameters dictionary. This property is used to share information among the pages of the wizard.")]
        protected Dictionary<string, object> CommonParameters
        {
            // Returns null while the page is not attached to a wizard, so callers must check
            // before indexing the dictionary.
            get
            {
                if (Wizard != null)
                    return Wizard.CommonParameters;
                return null;
            }
        }
        #endregion

        #region Private attributes
        /// <summary>
        /// Whether the LoadPage event was raised
        /// </summary>
        private bool m_bIsPostBack;
        /// <summary>
        /// Whether the back button is enabled
        /// </summary>
        private bool m_bBack;
        /// <summary>
        /// Whether the cancel button is enabled
        /// </summary>
        private bool m_bCancel;
        /// <summary>
        /// Whether the finish button is enabled
        /// </summary>
        private bool m_bFinish;
        /// <summary>
        /// Whether the next button is enabled
        /// </summary>
        private bool m_bNext;

        /// <summary>
        /// Created in InitializeComponent with this control as its container, so derived pages can
        /// show balloon errors against their own child controls.
        /// </summary>
        protected CtrlErrorProviderInfo ErrorProviderInfo;

        /// <summary>
        /// Starts empty so that the first Title assignment also becomes the step title; after that,
        /// Title no longer changes it.
        /// </summary>
        private string m_sStepTitle = "";
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the title of the wizard page
        /// </summary>
        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Wizard")]
        [Browsable(true)]
        [DefaultValue("[The Title...]")]
        public string Title
        {
            get
            {
                return LblTitle.Text;
            }
            set
            {
                LblTitle.Text = value;
                // Only the first non-empty title is copied, so a TitleInSteps set explicitly, or
                // an earlier title, survives later Title changes.
                if (string.IsNullOrEmpty(m_sStepTitle))
                {
                    m_sStepTitle = value;
                }
            }
        }
        /// <summary>
        /// Gets or sets the font of the title.
        /// </summary>
        /// <value>The title font.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Wizard")]
        [Browsable(true)]
        public Font TitleFont
        {
            get
            {
                return LblTitle.Font;
            }
            set
            {
                LblTitle.Font = value;
            }
        }
        /// <summary>
        /// Gets or sets the title of the wizard page for show in the steps controls
        /// </summary>
        [Browsable(true)]
        [Localizable(true)]
        [Category("Wizard")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string TitleInSteps
        {
            get { return m_sStepTitle; }
            set { m_sStepTitle = value; }
        }

        /// <summary>
        /// Gets the parent wizard which hold this control
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected CtrlSequentialWizard ParentWizard
        {
            get { return Wizard; }
        }

        /// <summary>
        /// Gets or sets the value of the visibility of the pnlTop that contains the name of the wizard
        /// </summary>
        [Browsable(true)]
        [Category("Wizard")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool HidePnlTop
        {
            // Inverted on purpose: the designer shows false by default, which keeps the header
            // panel visible.
            get { return !PnlTop.Visible; }
            set { PnlTop.Visible = !value; }
        }

        /// <summary>
        /// Gets or sets the Panel that contains the more info text in the TabPage MoreInfo
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PanelEx PanelMoreInfo
        {
            get { return pnlMoreInfo; }
        }

        /// <summary>
        /// Controls in which state set this button
        /// </summary>
        [Category("Wizard")]
        public bool EnabledBack
        {
            get { return m_bBack; }
            set
            {
                // The flag is always stored locally, even when no wizard is attached, so it can be
                // pushed to the wizard when the page first loads.
                m_bBack = value;
                // The wizard's button is updated at once only while the page is attached;
                // otherwise the stored value waits for the first load.
                if (Wizard != null)
                {
                    Wizard.EnabledBack = value;
                }
            }
        }
        /// <summary>
        /// Controls in which state set this button
        /// </summary>
        [Category("Wizard")]
        public bool EnabledCancel
        {
            get { return m_bCancel; }
            set
            {
                m_bCancel = value;
                if (Wizard != null)
                {
                    Wizard.EnabledCancel = value;
                }
            }
        }
        /// <summary>
        /// Controls in which state set this button
        /// </summary>
        [Category("Wizard")]
        public bool EnabledFinish
        {
            get { return m_bFinish; }
            set
            {
                m_bFinish = value;
                if (Wizard != null)
                {
                    Wizard.EnabledFinish = value;
                }
            }
        }
        /// <summary>
        /// Controls in which state set this button
        /// </summary>
        [Category("Wizard")]
        public bool EnabledNext
        {
            get { return m_bNext; }
            set
            {
                m_bNext = value;
                if (Wizard != null)
                {
                    Wizard.EnabledNext = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the CtrlSequentialWizardPage that is the previous page in the secuence
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CtrlSequentialWizardPage PreviousPage
        {
            get { return m_ctPreviousPage; }
            set { m_ctPreviousPage = value; }
        }

        /// <summary>
        /// Gets or sets the next page to visualize
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CtrlSequentialWizardPage NextPage
        {
            get { return m_ctNextPage; }
            set { m_ctNextPage = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CtrlSequentialWizardPage"/> class.
        /// </summary>
        public CtrlSequentialWizardPage()
        {
            InitializeComponent();

            // The virtual handlers are wired here, so a derived page only overrides them and never
            // subscribes itself, and raising an event never meets a null delegate.
            LoadPage += OnLoadPage;
            ShowPage += OnShowPage;
            HidePage += OnHidePage;
            ValidateFinish += OnValidateFinish;

            // Alpha 150 of 255 gives a white, partly see-through contents area, matching the
            // colours the designer sets in InitializeComponent.
            pnlPageContents.Style.BackColor = Color.FromArgb(150, Color.White);
            pnlPageContents.Style.BackColor2 = Color.FromArgb(150, Color.White);
            pnlPageContents.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            pnlPageContents.Style.BorderBottom = eStyleBorderType.None;
            pnlPageContents.Style.BorderLeft = eStyleBorderType.None;
            pnlPageContents.Style.BorderRight = eStyleBorderType.None;
            pnlPageContents.Style.BorderTop = eStyleBorderType.None;
            // The borders are cleared after InitializeComponent so these settings win over the
            // designer's border widths.
            pnlPageContents.Style.Border = eStyleBorderType.None;
        }
        #endregion

        #region Overriden Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // The finalizer is suppressed only on an explicit dispose; base.Dispose still runs
                // on both paths.
                GC.SuppressFinalize(this);
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlSequentialWizardPage));

            this.tpPageContents = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.pnlPageContents = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tpMoreInfo = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.pnlMoreInfo = new DevComponents.DotNetBar.PanelEx();
            this.tabControlContainer = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.PnlTop = new Vision.Forms.Controls.CTransparentPanel();
            this.LblTitle = new DevComponents.DotNetBar.LabelX();
            this.ErrorProviderInfo = new Vision.Forms.Controls.CtrlErrorProviderInfo(this.components);
            this.tpPageContents.SuspendLayout();
            this.tpMoreInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlContainer)).BeginInit();
            this.tabControlContainer.SuspendLayout();
            this.PnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProviderInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // tpPageContents
            // 
            this.tpPageContents.Controls.Add(this.pnlPageContents);
            this.tpPageContents.Location = new System.Drawing.Point(0, 0);
            this.tpPageContents.Name = "tpPageContents";
            this.tpPageContents.Size = new System.Drawing.Size(631, 493);
            // 
            // pnlPageContents
            // 
            this.pnlPageContents.BackColor = System.Drawing.Color.Transparent;
            this.pnlPageContents.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlPageContents.CanvasColor = System.Drawing.Color.Transparent;
            this.pnlPageContents.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlPageContents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPageContents.DrawTitleBox = false;
            this.pnlPageContents.Location = new System.Drawing.Point(0, 0);
            this.pnlPageContents.Name = "pnlPageContents";
            this.pnlPageContents.Size = new System.Drawing.Size(631, 493);
            this.pnlPageContents.Style.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlPageContents.Style.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlPageContents.Style.BackColorGradientAngle = 90;
            this.pnlPageContents.Style.BorderBottomWidth = 1;
            this.pnlPageContents.Style.BorderLeftWidth = 1;
            this.pnlPageContents.Style.BorderRightWidth = 1;
            this.pnlPageContents.Style.BorderTopWidth = 1;
            this.pnlPageContents.Style.CornerDiameter = 4;
            this.pnlPageContents.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlPageContents.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pnlPageContents.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPageContents.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.pnlPageContents.TabIndex = 1;
            // 
            // tpMoreInfo
            // 
            this.tpMoreInfo.Controls.Add(this.pnlMoreInfo);
            this.tpMoreInfo.Location = new System.Drawing.Point(-10000, -10000);
            this.tpMoreInfo.Name = "tpMoreInfo";
            this.tpMoreInfo.Enabled= true;
            this.tpMoreInfo.Size = new System.Drawing.Size(631, 493);
            // 
            // pnlMoreInfo
            // 
            this.pnlMoreInfo.CanvasColor = System.Drawing.Color.Transparent;
            this.pnlMoreInfo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlMoreInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMoreInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlMoreInfo.Name = "pnlMoreInfo";
            this.pnlMoreInfo.Size = new System.Drawing.Size(631, 493);
            this.pnlMoreInfo.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMoreInfo.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlMoreInfo.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlMoreInfo.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlMoreInfo.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlMoreInfo.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.pnlMoreInfo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.Border;
            this.pnlMoreInfo.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlMoreInfo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMoreInfo.Style.GradientAngle = 90;
            this.pnlMoreInfo.TabIndex = 2;
            this.pnlMoreInfo.Text = "Add to this panel \'More Info\' for the page";
            // 
            // tabControlContainer
            // 
            this.tabControlContainer.Controls.Add(this.tpPageContents);
            this.tabControlContainer.Controls.Add(this.tpMoreInfo);
            this.tabControlContainer.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabControlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlContainer.Location = new System.Drawing.Point(0, 35);
            this.tabControlContainer.Name = "tabControlContainer";
            this.tabControlContainer.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabControlContainer.Size = new System.Drawing.Size(631, 493);
            this.tabControlContainer.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.tabControlContainer.TabIndex = 0;
            ultraTab1.TabPage = this.tpPageContents;
            ultraTab1.Text = "tab1";
            ultraTab2.TabPage = this.tpMoreInfo;
            ultraTab2.Text = "tab2";
            this.tabControlContainer.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(631, 493);
            // 
            // PnlTop
            // 
            this.PnlTop.BackColor = System.Drawing.Color.Transparent;
            this.PnlTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.PnlTop.Controls.Add(this.LblTitle);
            this.PnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.PnlTop.Location = new System.Drawing.Point(0, 0);
            this.PnlTop.Name = "PnlTop";
            this.PnlTop.Size = new System.Drawing.Size(631, 35);
            this.PnlTop.TabIndex = 0;
            // 
            // LblTitle
            // 
            this.LblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LblTitle.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            this.LblTitle.Location = new System.Drawing.Point(0, 0);
            this.LblTitle.Name = "LblTitle";
            this.LblTitle.Size = new System.Drawing.Size(631, 35);
            this.LblTitle.TabIndex = 1;
            this.LblTitle.Text = "Title";
            // 
            // ErrorProviderInfo
            // 
            this.ErrorProviderInfo.AlertMode = Vision.Forms.Controls.EErrorProviderAlert.Ballon;
            this.ErrorProviderInfo.ContainerControl = this;
            this.ErrorProviderInfo.Icon = ((System.Drawing.Icon)(resources.GetObject("ErrorProviderInfo.Icon")));
            // 
            // CtrlWizardPage
            // 
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.tabControlContainer);
            this.Controls.Add(this.PnlTop);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Name = "CtrlWizardPage";
            this.Size = new System.Drawing.Size(631, 528);
            this.VisibleChanged += new System.EventHandler(this.CtrlWizardPage_VisibleChanged);
            this.tpPageContents.ResumeLayout(false);
            this.tpMoreInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlContainer)).EndInit();
            this.tabControlContainer.ResumeLayout(false);
            this.PnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProviderInfo)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Events handler

        /// <summary>
        /// Occurs when the wizard page is hided (when change the page)
        /// </summary>
        public virtual void OnHidePage(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Occurs when the wizard page is showed (when change the page)
        /// </summary>
        public virtual void OnShowPage(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Occurs when the wizard page is loaded, you need if you want to implement custom actions in the 
        /// control, you need to override this method and call OnLoadPage event
        /// </summary>
        public virtual void OnLoadPage(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Occurs when you display validation info from the next page in the secuence
        /// </summary>
        public virtual void OnValidateNext(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Occurs when you display validation info from the previous page in the secuence
        /// </summary>
        public virtual void OnValidateBack(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Occurs when you display validation info from the cancel option
        /// </summary>
        public virtual void OnValidateCancel(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Occurs when you display validation info from the next finish option
        /// </summary>
        public virtual void OnValidateFinish(object sender, CancelEventArgs e)
        {

        }

        #endregion

        #region Private Methods


        /// <summary>
        /// Handles the VisibleChanged event of the CtrlWizardPage control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void CtrlWizardPage_VisibleChanged(object sender, EventArgs e)
        {
            // A page outside a wizard raises no load, show or hide events, and its button flags
            // are not pushed anywhere.
            if (Wizard == null)
                return;

            // The first time the page becomes visible as the current page, it raises LoadPage
            // instead of ShowPage; later visibility changes raise ShowPage and HidePage.
            if(!m_bIsPostBack)
            {
                // Becoming visible while not the current page does not count as loading, so the
                // flag stays false and LoadPage can still fire later.
                if (Visible && Wizard.CurrentPage == this)
                {
                    // The flag is set before LoadPage runs, so a visibility change raised from
                    // inside a handler takes the show and hide path instead of loading again.
                    m_bIsPostBack = true;
                    LoadPage(sender, e);
                    Select();

                    // The wizard's buttons are set from this page's stored flags only on first
                    // load; later shows rely on the setters having already pushed each change.
                    Wizard.EnabledBack = EnabledBack;
                    Wizard.EnabledCancel = EnabledCancel;
                    Wizard.EnabledFinish = EnabledFinish;
                    Wizard.EnabledNext = EnabledNext;
                }
            }
            else
            {
                if(Visible && Wizard.CurrentPage == this)
                    ShowPage(sender,e);

                // HidePage fires only while this page is still the wizard's current page, so the
                // wizard has to hide the page before it changes CurrentPage.
                if (!Visible && Wizard.CurrentPage == this)
                    HidePage(sender, e);
            }
        }

        /// <summary>
        /// Set by the owning wizard. While it is null, CommonParameters returns null, and the
        /// button setters and visibility events do not reach a wizard.
        /// </summary>
        internal CtrlSequentialWizard Wizard;

        #endregion

        /// <summary>
        /// Gets or sets the PnlTop
        /// </summary>
        private CTransparentPanel PnlTop;

        /// <summary>
        /// Gets or sets the components
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Gets or sets the pnlPageContents
        /// </summary>
        protected DevComponents.DotNetBar.Controls.GroupPanel pnlPageContents;

        /// <summary>
        /// Gets or sets the tabControlContainer
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabControlContainer;

        /// <summary>
        /// Gets or sets the tpPageContents
        /// </summary>
        protected Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpPageContents;

        /// <summary>
        /// Gets or sets the tpMoreInfo
        /// </summary>
        protected Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpMoreInfo;

        /// <summary>
        /// Gets or sets the panelMoreInfo
        /// </summary>
        protected DevComponents.DotNetBar.PanelEx pnlMoreInfo;

        /// <summary>
        /// Gets or sets the ultraTabSharedControlsPage1
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;

        /// <summary>
        /// Gets or sets the lblTitle
        /// </summary>
        private DevComponents.DotNetBar.LabelX LblTitle;

        /// <summary>
        /// Gets or sets the m_ctPreviousPage
        /// </summary>
        protected CtrlSequentialWizardPage m_ctPreviousPage;
        /// <summary>
        /// Gets or sets the m_ctNextPage
        /// </summary>
        protected CtrlSequentialWizardPage m_ctNextPage;
    }
}
