using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Vision.Forms.Controls;

namespace Vision.Forms.Wizard.SequentialWizard
{
    /// <summary>
    /// Holds the CtrlSequentialWizardPage pages added to its Controls and moves between them through
    /// their NextPage and PreviousPage: the current page fills the right, the steps list and the
    /// wizard picture are on the left, and Back, Next, Finish and Cancel are at the bottom.
    /// </summary>
    [ToolboxItem(true)]
    public class CtrlSequentialWizard : UserControl
    {
        #region Events

        public event EventHandler Back;
        public event EventHandler Next;
        public event EventHandler Finish;
        /// <summary>
        /// Raised after the current page's ValidateFinish let Finish go on; setting Cancel stops it.
        /// </summary>
        public event CancelEventHandler ValidateFinish;
        public event EventHandler<PageChangeEventArgs> PageChanged;

        #endregion

        #region Fields

        /// <summary>
        /// The pages in the order they were added; CurrentPageIndex counts in it.
        /// </summary>
        private List<CtrlSequentialWizardPage> m_aPages = new List<CtrlSequentialWizardPage>();
        private Dictionary<string, object> m_oCommonParameters = new Dictionary<string, object>();
        private CtrlSequentialWizardPage m_oCurrentPage;
        private bool m_bShowSteps = true;
        private bool m_bShowLeftPanel = true;
        private bool m_bShowButtons = true;
        private bool m_bShowPanelButtons = true;

        #endregion

        #region Constructors

        public CtrlSequentialWizard()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the page shown; setting it hides the old page and shows the new one.
        /// </summary>
        [Browsable(false)]
        public CtrlSequentialWizardPage CurrentPage
        {
            get { return m_oCurrentPage; }
            set { SetCurrentPage(value); }
        }

        /// <summary>
        /// Gets or sets the position of the current page among the added pages; -1 for none.
        /// </summary>
        [Browsable(false)]
        public int CurrentPageIndex
        {
            get { return m_aPages.IndexOf(m_oCurrentPage); }
            set { SetCurrentPage(value < 0 ? null : m_aPages[value]); }
        }

        /// <summary>
        /// Gets the dictionary that the pages share.
        /// </summary>
        [Browsable(false)]
        public Dictionary<string, object> CommonParameters
        {
            get { return m_oCommonParameters; }
        }

        [Browsable(false)]
        public bool EnabledBack
        {
            get { return uiBtnBack.Enabled; }
            set { uiBtnBack.Enabled = value; }
        }

        [Browsable(false)]
        public bool EnabledCancel
        {
            get { return uiBtnCancel.Enabled; }
            set { uiBtnCancel.Enabled = value; }
        }

        [Browsable(false)]
        public bool EnabledFinish
        {
            get { return uiBtnFinish.Enabled; }
            set { uiBtnFinish.Enabled = value; }
        }

        [Browsable(false)]
        public bool EnabledNext
        {
            get { return uiBtnNext.Enabled; }
            set { uiBtnNext.Enabled = value; }
        }

        [Browsable(true)]
        public bool ShowSteps
        {
            get { return m_bShowSteps; }
            set { m_bShowSteps = uiPnlItemSteps.Visible = value; }
        }

        [Browsable(true)]
        [DefaultValue(true)]
        public bool ShowLeftPanel
        {
            get { return m_bShowLeftPanel; }
            set { m_bShowLeftPanel = uiPnlLeft.Visible = value; }
        }

        [Browsable(true)]
        public bool ShowButtons
        {
            get { return m_bShowButtons; }
            set { m_bShowButtons = uiPnlButtonsInternal.Visible = value; }
        }

        [Browsable(true)]
        public bool ShowPanelButtons
        {
            get { return m_bShowPanelButtons; }
            set { m_bShowPanelButtons = uiPnlButtons.Visible = value; }
        }

        /// <summary>
        /// Gets or sets the picture at the bottom of the left panel.
        /// </summary>
        [Browsable(true)]
        public Image BackgroundImageWizard
        {
            get { return (Image)uiBackgroundImage.Image; }
            set { uiBackgroundImage.Image = value; }
        }

        /// <summary>
        /// Gets the current page's "More Info" panel; with no page, a new empty panel.
        /// </summary>
        [Browsable(false)]
        public PanelEx PanelMoreInfo
        {
            get { return m_oCurrentPage != null ? m_oCurrentPage.PanelMoreInfo : new PanelEx(); }
        }

        #endregion

        #region Page Manager

        /// <summary>
        /// A page added to the wizard gets it as its Wizard and waits, hidden, in the fill panel;
        /// the first one becomes current, so it loads when the wizard is first shown.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            CtrlSequentialWizardPage oPage = e.Control as CtrlSequentialWizardPage;
            if (oPage != null)
            {
                oPage.Wizard = this;
                oPage.Visible = false;
                oPage.Dock = DockStyle.Fill;
                uiPnlFill.Controls.Add(oPage);
                m_aPages.Add(oPage);
                if (m_oCurrentPage == null)
                    SetCurrentPage(oPage);
            }
        }

        /// <summary>
        /// The steps are listed again, for pages linked after they were added.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            FillSteps();
        }

        /// <summary>
        /// The old page is hidden while it is still current, so it raises HidePage; the new one is
        /// made current before it is shown, so it raises LoadPage the first time and ShowPage after.
        /// </summary>
        private void SetCurrentPage(CtrlSequentialWizardPage oPage)
        {
            if (oPage == m_oCurrentPage)
                return;

            PageChangeEventArgs oArgs = new PageChangeEventArgs(m_oCurrentPage, oPage);
            if (m_oCurrentPage != null)
                m_oCurrentPage.Visible = false;
            m_oCurrentPage = oPage;
            if (oPage != null)
            {
                oPage.Visible = true;
                // The buttons follow the flags of the page shown, also when it is shown again.
                EnabledBack = oPage.EnabledBack;
                EnabledCancel = oPage.EnabledCancel;
                EnabledFinish = oPage.EnabledFinish;
                EnabledNext = oPage.EnabledNext;
            }
            FillSteps();

            if (PageChanged != null)
                PageChanged(this, oArgs);
        }

        /// <summary>
        /// Lists the TitleInSteps of the pages linked to the current one, from the first to the last.
        /// </summary>
        private void FillSteps()
        {
            uiPnlItemSteps.Items.Clear();
            CtrlSequentialWizardPage oPage = m_oCurrentPage;
            while (oPage != null && oPage.PreviousPage != null)
                oPage = oPage.PreviousPage;
            for (; oPage != null; oPage = oPage.NextPage)
            {
                LabelItem oStep = new LabelItem();
                oStep.Text = oPage.TitleInSteps;
                uiPnlItemSteps.Items.Add(oStep);
            }
        }

        #endregion

        #region Navegation

        private void BtnBack_Click(object sender, EventArgs e)
        {
            CancelEventArgs oArgs = new CancelEventArgs();
            m_oCurrentPage.OnValidateBack(this, oArgs);
            if (!oArgs.Cancel && m_oCurrentPage.PreviousPage != null)
            {
                SetCurrentPage(m_oCurrentPage.PreviousPage);
                if (Back != null)
                    Back(this, e);
            }
        }

        private void BtnNext_Click(object sender, EventArgs e)
        {
            CancelEventArgs oArgs = new CancelEventArgs();
            m_oCurrentPage.OnValidateNext(this, oArgs);
            if (!oArgs.Cancel && m_oCurrentPage.NextPage != null)
            {
                SetCurrentPage(m_oCurrentPage.NextPage);
                if (Next != null)
                    Next(this, e);
            }
        }

        /// <summary>
        /// The page's ValidateFinish, then the ValidateFinish handlers, may refuse; otherwise Finish
        /// is raised and the form closes with OK.
        /// </summary>
        private void BtnFinish_Click(object sender, EventArgs e)
        {
            CancelEventArgs oArgs = new CancelEventArgs();
            m_oCurrentPage.ValidateFinish(this, oArgs);
            if (!oArgs.Cancel && ValidateFinish != null)
                ValidateFinish(this, oArgs);
            if (oArgs.Cancel)
                return;

            if (Finish != null)
                Finish(this, e);
            CloseForm(DialogResult.OK);
        }

        /// <summary>
        /// Closes the form with Cancel unless the current page's OnValidateCancel refuses.
        /// </summary>
        public void BtnCancel_Click(object sender, EventArgs e)
        {
            CancelEventArgs oArgs = new CancelEventArgs();
            if (m_oCurrentPage != null)
                m_oCurrentPage.OnValidateCancel(this, oArgs);
            if (!oArgs.Cancel)
                CloseForm(DialogResult.Cancel);
        }

        private void CloseForm(DialogResult eResult)
        {
            Form oForm = FindForm();
            oForm.DialogResult = eResult;
            oForm.Close();
        }

        #endregion

        #region Designer code

        private void InitializeComponent()
        {
            this.uiPanel1 = new CTransparentPanel();
            this.uiPnlFill = new CTransparentPanel();
            this.uiPnlLeft = new CTransparentPanel();
            this.uiPnlItemSteps = new ItemPanel();
            this.uiBackgroundImage = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.uiPnlButtons = new CTransparentPanel();
            this.uiPnlButtonsInternal = new CTransparentPanel();
            this.uiButtonsLimitator = new CTransparentGroupBox();
            this.uiBtnBack = new ButtonX();
            this.uiBtnNext = new ButtonX();
            this.uiBtnFinish = new ButtonX();
            this.uiBtnCancel = new ButtonX();
            this.SuspendLayout();
            // 
            // uiPanel1
            // 
            this.uiPanel1.Controls.Add(this.uiPnlFill);
            this.uiPanel1.Controls.Add(this.uiPnlLeft);
            this.uiPanel1.Dock = DockStyle.Fill;
            this.uiPanel1.Name = "uiPanel1";
            this.uiPnlFill.Dock = DockStyle.Fill;
            this.uiPnlFill.Name = "uiPnlFill";
            // 
            // uiPnlLeft
            // 
            this.uiPnlLeft.Controls.Add(this.uiPnlItemSteps);
            this.uiPnlLeft.Controls.Add(this.uiBackgroundImage);
            this.uiPnlLeft.Dock = DockStyle.Left;
            this.uiPnlLeft.Name = "uiPnlLeft";
            this.uiPnlLeft.Padding = new Padding(8);
            this.uiPnlLeft.Width = 150;
            this.uiPnlItemSteps.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.uiPnlItemSteps.Dock = DockStyle.Fill;
            this.uiPnlItemSteps.ItemSpacing = 8;
            this.uiPnlItemSteps.LayoutOrientation = eOrientation.Vertical;
            this.uiPnlItemSteps.Name = "uiPnlItemSteps";
            this.uiBackgroundImage.BackColor = Color.Transparent;
            this.uiBackgroundImage.Dock = DockStyle.Bottom;
            this.uiBackgroundImage.Name = "uiBackgroundImage";
            this.uiBackgroundImage.Size = new Size(128, 128);
            // 
            // uiPnlButtons
            // 
            this.uiPnlButtons.Controls.Add(this.uiPnlButtonsInternal);
            this.uiPnlButtons.Controls.Add(this.uiButtonsLimitator);
            this.uiPnlButtons.Dock = DockStyle.Bottom;
            this.uiPnlButtons.Height = 42;
            this.uiPnlButtons.Name = "uiPnlButtons";
            this.uiButtonsLimitator.Dock = DockStyle.Top;
            this.uiButtonsLimitator.Height = 2;
            this.uiButtonsLimitator.Name = "uiButtonsLimitator";
            this.uiButtonsLimitator.TabStop = false;
            this.uiPnlButtonsInternal.Controls.AddRange(new Control[] { this.uiBtnBack, this.uiBtnNext, this.uiBtnFinish, this.uiBtnCancel });
            this.uiPnlButtonsInternal.Dock = DockStyle.Right;
            this.uiPnlButtonsInternal.Name = "uiPnlButtonsInternal";
            this.uiPnlButtonsInternal.Width = 340;
            // 
            // buttons
            // 
            InitializeButton(this.uiBtnBack, "uiBtnBack", "< Back", 0, this.BtnBack_Click);
            InitializeButton(this.uiBtnNext, "uiBtnNext", "Next >", 1, this.BtnNext_Click);
            InitializeButton(this.uiBtnFinish, "uiBtnFinish", "Finish", 2, this.BtnFinish_Click);
            InitializeButton(this.uiBtnCancel, "uiBtnCancel", "Cancel", 3, this.BtnCancel_Click);
            this.uiBtnBack.CausesValidation = false;
            this.uiBtnCancel.CausesValidation = false;
            // 
            // CtrlSequentialWizard
            // 
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.uiPanel1);
            this.Controls.Add(this.uiPnlButtons);
            this.DoubleBuffered = true;
            this.Name = "CtrlSequentialWizard";
            this.Size = new Size(692, 437);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Places a button in the button row; iSlot counts from the left.
        /// </summary>
        private static void InitializeButton(ButtonX oButton, string sName, string sText, int iSlot, EventHandler dClick)
        {
            oButton.AccessibleRole = AccessibleRole.PushButton;
            oButton.ColorTable = eButtonColor.OrangeWithBackground;
            oButton.Location = new Point(8 + iSlot * 82, 9);
            oButton.Name = sName;
            oButton.Size = new Size(75, 23);
            oButton.TabIndex = iSlot;
            oButton.Text = sText;
            oButton.Click += dClick;
        }

        private CTransparentPanel uiPanel1;
        private CTransparentPanel uiPnlFill;
        private CTransparentPanel uiPnlLeft;
        private ItemPanel uiPnlItemSteps;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox uiBackgroundImage;
        private CTransparentPanel uiPnlButtons;
        private CTransparentPanel uiPnlButtonsInternal;
        private CTransparentGroupBox uiButtonsLimitator;
        private ButtonX uiBtnBack;
        private ButtonX uiBtnNext;
        private ButtonX uiBtnFinish;
        private ButtonX uiBtnCancel;

        #endregion
    }
}
