/*
 * A wizard page user control with a title bar above a two-tab container, one tab for the page body
 * and one for a "More Info" panel. Each page keeps its own navigation-button flags. A setter
 * stores its flag and, once an owner wizard has been assigned through OwnerWizardInternal, also
 * pushes the flag to that wizard at once. SetAsCurrentPage copies every stored flag onto the
 * owner, so flags set before the page was attached still take effect. Subclasses override
 * ValidateNext, ValidateFinish and OnCancel to block navigation or to react to a cancel.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using DevComponents.DotNetBar;
using Vision.Forms.Controls;
using Vision.Forms.Wizard.Controller;
using DevComponents.DotNetBar.Controls;

namespace Vision.Forms.Wizard.View
{
    /// <summary>
    /// A basic page with a title that can be inserted in a CtrlWizard.
    /// </summary>
    [ToolboxItem(false)]
    public class CtrlWizardPage : UserControl
    {
        #region Properties
        /// <summary>
        /// Stays null until the wizard assigns it through OwnerWizardInternal; until then the
        /// button setters only update the local flags.
        /// </summary>
        private CtrlWizard _ownerWizard = null;
        private string _stepTitle = string.Empty;

        /// <summary>
        /// Defaults: Back and Next are enabled and visible, Cancel, Close, Summary and Finish are
        /// disabled, Finish is hidden, and buttons are shown.
        /// </summary>
        private bool _showButtons = true;
        private bool _enableBack = true;
        private bool _enableNext = true;
        private bool _enableCancel = false;
        private bool _enableClose = false;
        private bool _enableSummary = false;
        private bool _enableFinish = false;
        private bool _visibleBack = true;
        private bool _visibleNext = true;
        private bool _visibleFinish = false;

        [Localizable(true)]
        [DefaultValue("[The Title...]")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Wizard")]
        [Browsable(true)]
        public string Title
        {
            get
            {
                return uiLblTitle.Text;
            }
            // Also seeds TitleInSteps the first time a non-empty title is set. For example, Title
            // = "Import" with an empty TitleInSteps makes both "Import"; a later Title = "Done"
            // leaves TitleInSteps as "Import".
            set
            {
                uiLblTitle.Text = value;
                if (string.IsNullOrEmpty(_stepTitle))
                {
                    _stepTitle = value;
                }
            }
        }
        [Category("Wizard")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public Font TitleFont
        {
            get 
            {
                return uiLblTitle.Font;
            }
            set 
            { 
                uiLblTitle.Font= value; 
            }
        }
        [Browsable(true)]
        [Localizable(true)]
        [Category("Wizard")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string TitleInSteps
        {
            get 
            { 
                return _stepTitle; 
            }
            set
            {
                _stepTitle = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CtrlWizard OwnerWizard
        {
            get { return _ownerWizard; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal CtrlWizard OwnerWizardInternal 
        {
            set { _ownerWizard = value; }
        }
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Wizard")]
        public bool HidePnlTop
        {
            get
            {
                return !uiPnlTop.Visible;
            }
            set
            {
                uiPnlTop.Visible = !value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PanelEx PanelMoreInfo
        {
            get
            {
                return pnlMoreInfo;
            }
        }
        [Category("Wizard")]
        public bool ShowButtons
        {
            get { return _showButtons; }
            set
            {
                _showButtons = value;
                if (_ownerWizard != null)
                {
                    _ownerWizard.ShowButtons = value;
                }
            }
        }
        [Category("Wizard")]
        public bool EnabledBack
        {
            get { return _enableBack; }
            // Enabling Back also marks it visible, while disabling it leaves visibility alone.
            // Only the local visibility flag changes here; the owner receives it when
            // SetAsCurrentPage runs.
            set
            {
                _enableBack = value;
                if (value)
                {
                    _visibleBack = true;
                }

                if (_ownerWizard != null)
                {
                    _ownerWizard.EnabledBack = value;
                }
            }
        }
        [Category("Wizard")]
        public bool EnabledCancel
        {
            get { return _enableCancel; }
            set
            {
                _enableCancel = value;
                if (_ownerWizard != null)
                {
                    _ownerWizard.EnabledCancel = value;
                }
            }
        }
        [Browsable(false)]
        public bool EnabledClose
        {
            get { return _enableClose; }
            set
            {
                _enableClose = value;
                if (_ownerWizard != null)
                {
                    _ownerWizard.EnabledClose = value;
                }
            }
        }
        [Browsable(false)]
        public bool EnabledSummary
        {
            get
            {
                return _enableSummary;
            }
            set
            {
                _enableSummary = value;
                if (_ownerWizard != null)
                {
                    _ownerWizard.EnabledSummary = value;
                }
            }
        }
        [Category("Wizard")]
        public bool EnabledFinish
        {
            get { return _enableFinish; }
            // Same rule as EnabledBack: true also sets the local Finish visibility flag.
            set
            {
                _enableFinish = value;
                if (value)
                {
                    _visibleFinish = true;
                }
                if (_ownerWizard != null)
                {
                    _ownerWizard.EnabledFinish = value;
                }
            }
        }
        [Category("Wizard")]
        public bool EnabledNext
        {
            get { return _enableNext; }
            // Same rule as EnabledBack: true also sets the local Next visibility flag.
            set
            {
                _enableNext = value;
                if (value)
                {
                    _visibleNext = true;
                }
                if (_ownerWizard != null)
                {
                    _ownerWizard.EnabledNext = value;
                }
            }
        }
        [Category("Wizard")]
        public bool VisibleBack
        {
            get { return _visibleBack; }
            set
            {
                _visibleBack = value;
                if (_ownerWizard != null)
                {
                    _ownerWizard.VisibleBack = value;
                }
            }
        }
        [Category("Wizard")]
        public bool VisibledNext
        {
            get { return _visibleNext; }
            set
            {
                _visibleNext = value;
                if (_ownerWizard != null)
                {
                    _ownerWizard.VisibleNext = value;
                }
            }
        }
        [Category("Wizard")]
        public bool VisibleFinish
        {
            get { return _visibleFinish; }
            set
            {
                _visibleFinish = value;
                if (_ownerWizard != null)
                {
                    _ownerWizard.VisibleFinish = value;
                }
            }
        }
        #endregion

        #region Constructor
        public CtrlWizardPage()
        {
            InitializeComponent();

            // These run after InitializeComponent, so they replace the designer's border settings:
            // the body becomes a partly transparent white panel (alpha 150 of 255) with no
            // borders.
            pnlPageContents.Style.BackColor = Color.FromArgb(150, 255, 255, 255);
            pnlPageContents.Style.BackColor2 = Color.FromArgb(150, 255, 255, 255);
            pnlPageContents.Style.BorderColorSchemePart = (eColorSchemePart)58;
            pnlPageContents.Style.BorderBottom = eStyleBorderType.None;
            pnlPageContents.Style.BorderLeft = eStyleBorderType.None;
            pnlPageContents.Style.BorderRight = eStyleBorderType.None;
            pnlPageContents.Style.BorderTop = eStyleBorderType.None;
            pnlPageContents.Style.Border = eStyleBorderType.None;
        }
        #endregion

        #region Overrideables
        /// <summary>
        /// Does nothing unless an owner is attached, this page is visible, and it is the owner's
        /// CurrentStepPage. When all three hold, it focuses the page and then overwrites each of
        /// the owner's ten button states with this page's flags.
        /// </summary>
        internal void SetAsCurrentPage()
        {
            if (_ownerWizard == null)
            {
                return;
            }

            if (this.Visible && _ownerWizard.CurrentStepPage == this)
            {
                this.Select();                
                _ownerWizard.EnabledBack = this.EnabledBack;
                _ownerWizard.VisibleBack = this.VisibleBack;
                _ownerWizard.EnabledNext = this.EnabledNext;
                _ownerWizard.VisibleNext = this.VisibledNext;
                _ownerWizard.EnabledSummary = this.EnabledSummary;
                _ownerWizard.EnabledFinish = this.EnabledFinish;
                _ownerWizard.VisibleFinish = this.VisibleFinish;
                _ownerWizard.EnabledCancel = this.EnabledCancel;
                _ownerWizard.EnabledClose = this.EnabledClose;
                _ownerWizard.ShowButtons = this.ShowButtons;
            }
        }
        /// <summary>
        /// Performs validations and returns a value indicating whether the wizard can proceed to the next stage.
        /// </summary>
        /// <param name="reason">Message displayed if the validation is unsuccessful</param>
        /// <returns></returns>
        public virtual bool ValidateNext(out string reason)
        {
            reason = string.Empty;
            return true;
        }
        /// <summary>
        /// Finish counterpart of ValidateNext, with the same default of accepting.
        /// </summary>
        public virtual bool ValidateFinish(out string reason)
        {
            reason = string.Empty;
            return true;
        }
        /// <summary>
        /// Empty hook that subclasses override to react when the wizard is cancelled.
        /// </summary>
        public virtual void OnCancel()
        { }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Holds components such as ErrorProviderInfo, which is built with this container, so that
        /// Dispose releases them along with the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CTransparentPanel uiPnlTop;
        private UltraTabControl uiTabControlContainer;
        private UltraTabSharedControlsPage uiTabSharedControlsPage1;
        private LabelX uiLblTitle;
        /// <summary>
        /// Protected so that derived pages can place their content directly in the body panel and
        /// tabs and report errors through ErrorProviderInfo.
        /// </summary>
        protected GroupPanel pnlPageContents;
        protected UltraTabPageControl tpPageContents;
        protected UltraTabPageControl tpMoreInfo;
        protected PanelEx pnlMoreInfo;
        protected CtrlErrorProviderInfo ErrorProviderInfo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The 35-pixel title panel docks at the top, and the tab control fills
        /// the remaining 493 pixels of the 528-pixel height. The first tab holds pnlPageContents
        /// and the second holds pnlMoreInfo. The tab control is added before the top panel, so
        /// WinForms docks the top panel first and the fill control takes only the space that is
        /// left.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            UltraTab ultraTab1 = new UltraTab();
            UltraTab ultraTab2 = new UltraTab();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlWizardPage));
            this.tpPageContents = new UltraTabPageControl();
            this.pnlPageContents = new GroupPanel();
            this.tpMoreInfo = new UltraTabPageControl();
            this.pnlMoreInfo = new PanelEx();
            this.uiTabControlContainer = new UltraTabControl();
            this.uiTabSharedControlsPage1 = new UltraTabSharedControlsPage();
            this.uiPnlTop = new CTransparentPanel();
            this.uiLblTitle = new LabelX();
            this.ErrorProviderInfo = new CtrlErrorProviderInfo(this.components);
            this.tpPageContents.SuspendLayout();
            this.tpMoreInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiTabControlContainer)).BeginInit();
            this.uiTabControlContainer.SuspendLayout();
            this.uiPnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProviderInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // tpPageContents
            // 
            this.tpPageContents.Controls.Add(this.pnlPageContents);
            this.tpPageContents.Location = new Point(0, 0);
            this.tpPageContents.Name = "tpPageContents";
            this.tpPageContents.Size = new Size(631, 493);
            // 
            // pnlPageContents
            // 
            this.pnlPageContents.BackColor = Color.Transparent;
            this.pnlPageContents.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlPageContents.CanvasColor = Color.Transparent;
            this.pnlPageContents.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.pnlPageContents.Dock = DockStyle.Fill;
            this.pnlPageContents.DrawTitleBox = false;
            this.pnlPageContents.Location = new Point(0, 0);
            this.pnlPageContents.Name = "pnlPageContents";
            this.pnlPageContents.Size = new Size(631, 493);
            this.pnlPageContents.Style.BackColor = Color.FromArgb(150, 255, 255, 255);
            this.pnlPageContents.Style.BackColor2 = Color.FromArgb(150, 255, 255, 255);
            this.pnlPageContents.Style.BackColorGradientAngle = 90;
            this.pnlPageContents.Style.BorderBottomWidth = 1;
            this.pnlPageContents.Style.BorderLeftWidth = 1;
            this.pnlPageContents.Style.BorderRightWidth = 1;
            this.pnlPageContents.Style.BorderTopWidth = 1;
            this.pnlPageContents.Style.CornerDiameter = 4;
            this.pnlPageContents.Style.CornerType = eCornerType.Rounded;
            this.pnlPageContents.Style.TextAlignment = eStyleTextAlignment.Center;
            this.pnlPageContents.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.pnlPageContents.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.pnlPageContents.TabIndex = 1;
            // 
            // tpMoreInfo
            // 
            this.tpMoreInfo.Controls.Add(this.pnlMoreInfo);
            this.tpMoreInfo.Location = new Point(-10000, -10000);
            this.tpMoreInfo.Name = "tpMoreInfo";
            this.tpMoreInfo.Enabled = true;
            this.tpMoreInfo.Size = new Size(631, 493);
            // 
            // pnlMoreInfo
            // 
            this.pnlMoreInfo.CanvasColor = Color.Transparent;
            this.pnlMoreInfo.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.pnlMoreInfo.Dock = DockStyle.Fill;
            this.pnlMoreInfo.Location = new Point(0, 0);
            this.pnlMoreInfo.Name = "pnlMoreInfo";
            this.pnlMoreInfo.Size = new Size(631, 493);
            this.pnlMoreInfo.Style.Alignment = StringAlignment.Center;
            this.pnlMoreInfo.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlMoreInfo.Style.BackColor1.Color = Color.Transparent;
            this.pnlMoreInfo.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlMoreInfo.Style.BackColor2.Color = Color.Transparent;
            this.pnlMoreInfo.Style.BackgroundImagePosition = eBackgroundImagePosition.Tile;
            this.pnlMoreInfo.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlMoreInfo.Style.CornerType = eCornerType.Rounded;
            this.pnlMoreInfo.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlMoreInfo.Style.GradientAngle = 90;
            this.pnlMoreInfo.TabIndex = 2;
            this.pnlMoreInfo.Text = "Add to this panel 'More Info' for the page";
            // 
            // uiTabControlContainer
            // 
            this.uiTabControlContainer.Controls.Add(this.tpPageContents);
            this.uiTabControlContainer.Controls.Add(this.tpMoreInfo);
            this.uiTabControlContainer.Controls.Add(this.uiTabSharedControlsPage1);
            this.uiTabControlContainer.Dock = DockStyle.Fill;
            this.uiTabControlContainer.Location = new Point(0, 35);
            this.uiTabControlContainer.Name = "uiTabControlContainer";
            this.uiTabControlContainer.SharedControlsPage = this.uiTabSharedControlsPage1;
            this.uiTabControlContainer.Size = new Size(631, 493);
            this.uiTabControlContainer.Style = UltraTabControlStyle.Wizard;
            this.uiTabControlContainer.TabIndex = 0;
            ultraTab1.TabPage = this.tpPageContents;
            ultraTab1.Text = "tab1";
            ultraTab2.TabPage = this.tpMoreInfo;
            ultraTab2.Text = "tab2";
            this.uiTabControlContainer.Tabs.AddRange(new UltraTab[] {
            ultraTab1,
            ultraTab2});
            // 
            // uiTabSharedControlsPage1
            // 
            this.uiTabSharedControlsPage1.Location = new Point(-10000, -10000);
            this.uiTabSharedControlsPage1.Name = "uiTabSharedControlsPage1";
            this.uiTabSharedControlsPage1.Size = new Size(631, 493);
            // 
            // uiPnlTop
            // 
            this.uiPnlTop.BackColor = Color.Transparent;
            this.uiPnlTop.BackgroundImageLayout = ImageLayout.Stretch;
            this.uiPnlTop.Controls.Add(this.uiLblTitle);
            this.uiPnlTop.Dock = DockStyle.Top;
            this.uiPnlTop.Location = new Point(0, 0);
            this.uiPnlTop.Name = "uiPnlTop";
            this.uiPnlTop.Size = new Size(631, 35);
            this.uiPnlTop.TabIndex = 0;
            // 
            // uiLblTitle
            // 
            this.uiLblTitle.Dock = DockStyle.Fill;
            this.uiLblTitle.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold);
            this.uiLblTitle.Location = new Point(0, 0);
            this.uiLblTitle.Name = "uiLblTitle";
            this.uiLblTitle.Size = new Size(631, 35);
            this.uiLblTitle.TabIndex = 1;
            this.uiLblTitle.Text = "Title";
            // 
            // ErrorProviderInfo
            // 
            this.ErrorProviderInfo.AlertMode = EErrorProviderAlert.Ballon;
            this.ErrorProviderInfo.ContainerControl = this;
            this.ErrorProviderInfo.Icon = ((Icon)(resources.GetObject("ErrorProviderInfo.Icon")));
            // 
            // CtrlWizardPage
            // 
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Controls.Add(this.uiTabControlContainer);
            this.Controls.Add(this.uiPnlTop);
            this.DoubleBuffered = true;
            this.Font = new Font("Segoe UI", 9F);
            this.Name = "CtrlWizardPage";
            this.Size = new Size(631, 528);
            this.tpPageContents.ResumeLayout(false);
            this.tpMoreInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiTabControlContainer)).EndInit();
            this.uiTabControlContainer.ResumeLayout(false);
            this.uiPnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProviderInfo)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
