/*
 * Holds progress values and messages in fields and copies them onto the progress bar, the label
 * and the two board text boxes on a 200 ms timer that Run starts and Stop halts. Callers only
 * write fields, so a value set between ticks shows up on screen only at the next tick, and the
 * Minimum, CurrentValue and Step getters read the bar, not the field. Marquee mode skips every
 * numeric update. ActiveBoard shows or hides the board panel and re-centres the control at once,
 * outside the timer. The control also turns off the WinForms cross-thread call check and acts as a
 * wizard step whose controller has no next step.
 */
using System.ComponentModel;
using System.Windows.Forms;
using PrireNor.Commons.Collections;
using Vision.Forms.Wizard.Controller;
using Vision.Forms.Wizard.View;

namespace Vision.Forms.Controls
{
    public class CtrlProgressShower : CtrlProgressShowerAdapter, IProgressShower, IWizardStepViewComplex<Vision.Forms.Wizard.IModel, Vision.Forms.Wizard.IBusinessFacade>
    {

        #region Constants

        /// <summary>
        /// Marquee animation speed given to the bar each time it switches into marquee mode.
        /// </summary>
        private const int ProgressBarMarqueeAnimationSpeed = 1000;
        /// <summary>
        /// Timer period in milliseconds, which is the most a field change waits before it appears
        /// on screen.
        /// </summary>
        private const int TimerInterval = 200;

        #endregion

        #region Variables

        /// <summary>
        /// Re-entrancy flag for tmrTimer_Tick, so a tick that arrives while UpdateUI is still
        /// running is dropped.
        /// </summary>
        private bool m_bTimerBusy;

        //Para las propiedas de Minimum, Maximum y CurrentValue
        private int m_iMinimum = 0;
        private int m_iMaximum = 100;
        /// <summary>
        /// -1 means no expected maximum has been set yet. ExpectedMaximum only ever grows, and the
        /// bar uses the larger of this and m_iMaximum.
        /// </summary>
        private int m_iExpectedMaximum = -1;
        private int m_iValue = 0;
        private int m_iStep = 0;
        /// <summary>
        /// The mode actually applied to the bar. m_bIsMarqueeProgress below is fixed by the
        /// constructor and, when true, forces this to true.
        /// </summary>
        private bool m_bCurrentIsMarqueeProgress;
        private bool m_bIsMarqueeProgress;

        //Para las propiedaes Current y SubCurrentMessage
        private string m_sCurrentMessage = string.Empty;
        private string m_sCurrentSubMessage = string.Empty;
        /// <summary>
        /// Null while KeepHistoryCurrentMessage is off. Null is the flag itself.
        /// </summary>
        private CList<string> m_asAllCurrentMessage;

        //Para el cambio de tamaño
        private bool m_bActiveBoard;
        private bool m_bFormClosed;
        /// <summary>
        /// Fixed area (700 by 300) inside which ConfigureBoundsInternal centres the control.
        /// </summary>
        private int _clientSize_Height = 300;
        private int _clientSize_Width = 700;
        /// <summary>
        /// Heights read in the constructor after InitializeComponent: the full height with the
        /// board, and the height of the message panel alone.
        /// </summary>
        private int m_iOriginalFullSize;
        private int m_iOriginalPrincipalMessageSize;

        //Para los textos informativos
        private string m_sBoardMessageDetail = string.Empty;
        private string m_sBoardMessageResume = string.Empty;

        private bool m_bAllowResize = true;

        /// <summary>
        /// Designer look of pnlBackPanel, captured by SaveDefaultAppearence so that
        /// ConfigureAppearence(false) can put it back after the transparent look.
        /// </summary>
        private DevComponents.DotNetBar.eBorderType m_eDefaultBorderStyle;
        private System.Drawing.Color m_oDefaultBackColor1;
        private byte m_iDefaultBackAlpha1;
        private System.Drawing.Color m_oDefaultBackColor2;
        private byte m_iDefaultBackAlpha2;
        private CtrlTransparentControl m_ctrTransparent;

        private CTransparentPanel PnlProgress;
        private DevComponents.DotNetBar.PanelEx pnlBackPanel;
        private DevComponents.DotNetBar.Controls.ProgressBarX ultraProgressBar;
        private DevComponents.DotNetBar.LabelX ultraLabel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor TxtBoardResume;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor TxtBoardDetail;
        private CTransparentPanel PnlPrincipalMessage;
        private CTransparentPanel PnlOtherMessage;
        private DevComponents.DotNetBar.LabelX lblDetails;
        private System.Windows.Forms.Timer tmrTimer;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Properties

        public bool AllowResize
        {
            get
            {
                return m_bAllowResize;
            }
            set
            {
                m_bAllowResize = value;
            }
        }

        private bool CurrentIsMarqueeProgress
        {
            get
            {
                return m_bCurrentIsMarqueeProgress;
            }
            set
            {
                // The value is ORed with m_bIsMarqueeProgress, so a control built as infinite can
                // never switch to standard. For example, with m_bIsMarqueeProgress true, setting
                // false still gives true and nothing changes.
                bool bCurrentValue = value || m_bIsMarqueeProgress;

                // The bar is reconfigured only when the effective mode really changes.
                if (m_bCurrentIsMarqueeProgress != bCurrentValue)
                {
                    m_bCurrentIsMarqueeProgress = bCurrentValue;
                    if (m_bCurrentIsMarqueeProgress)
                    {
                        ultraProgressBar.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
                        ultraProgressBar.Value = 20;
                        ultraProgressBar.MarqueeAnimationSpeed = ProgressBarMarqueeAnimationSpeed;
                    }
                    else
                    {
                        ultraProgressBar.ProgressType = DevComponents.DotNetBar.eProgressItemType.Standard;
                    }
                }
            }
        }

        /// <summary>
        /// Only grows. With Maximum 100 and expected -1, setting 50 stores max(50, 100) = 100.
        /// Setting 150 then stores 150, and a later 120 is ignored because it is not above 150.
        /// </summary>
        public int ExpectedMaximum
        {
            get
            {
                return m_iExpectedMaximum;
            }
            set
            {
                if (value > m_iExpectedMaximum)
                {
                    m_iExpectedMaximum = System.Math.Max(value, m_iMaximum);
                }
            }
        }

        public int Maximum
        {
            get
            {
                return m_iMaximum;
            }
            set
            {
                m_iMaximum = value;
                // Raising Maximum also raises the expected maximum, but lowering it leaves the
                // expected maximum as it was.
                m_iExpectedMaximum = System.Math.Max(m_iMaximum, m_iExpectedMaximum);
            }
        }

        /// <summary>
        /// The getter reads the bar while the setter writes only the field, so reading right after
        /// a set returns the old value until the next tick. CurrentValue and Step behave the same
        /// way.
        /// </summary>
        public int Minimum
        {
            get
            {
                return ultraProgressBar.Minimum;
            }
            set
            {
                m_iMinimum = value;
            }
        }

        public int CurrentValue
        {
            get
            {
                return ultraProgressBar.Value;
            }
            set
            {
                m_iValue = value;
            }
        }

        public int Step
        {
            get
            {
                return ultraProgressBar.Step;
            }
            set
            {
                m_iStep = value;
            }
        }

        public void PerformStep()
        {
            // Only the stored value moves. The bar shows the sum at the next tick.
            m_iValue += m_iStep;
        }

        /// <summary>
        /// The title is ignored: the getter always returns an empty string and the setter discards
        /// the value.
        /// </summary>
        public string Title
        {
            get
            {
                return string.Empty;
            }
            set
            {
            }
        }

        public string CurrentMessage
        {
            get
            {
                return m_sCurrentMessage;
            }
            set
            {
                // A new main message clears the sub-message, so a stale sub-message never shows
                // under a new main one.
                m_sCurrentMessage = value;
                m_sCurrentSubMessage = string.Empty;
                if (KeepHistoryCurrentMessage)
                {
                    m_asAllCurrentMessage.Add(m_sCurrentMessage);
                }
            }
        }

        public string CurrentSubMessage
        {
            get
            {
                return m_sCurrentSubMessage;
            }
            set
            {
                m_sCurrentSubMessage = value;
                if (KeepHistoryCurrentMessage)
                {
                    // Sub-messages go into the history with a leading tab, so they stand apart
                    // from the main messages they follow.
                    m_asAllCurrentMessage.Add("\t" + m_sCurrentSubMessage);
                }
            }
        }

        public bool ActiveBoard
        {
            get
            {
                return m_bActiveBoard;
            }
            set
            {
                m_bActiveBoard = value;

                // Layout is applied at once rather than waiting for the timer.
                ConfigureBounds();
            }
        }

        public string BoardMessageDetail
        {
            get
            {
                return m_sBoardMessageDetail;
            }
            set
            {
                m_sBoardMessageDetail = value;
            }
        }

        public string BoardMessageResume
        {
            get
            {
                return m_sBoardMessageResume;
            }
            set
            {
                m_sBoardMessageResume = value;
            }
        }

        public bool KeepHistoryCurrentMessage
        {
            get
            {
                // The history list doubles as the on/off flag. Setting true again replaces the
                // list and drops any history already kept.
                return m_asAllCurrentMessage != null;
            }
            set
            {
                if (value)
                {
                    m_asAllCurrentMessage = new CList<string>();
                }
                else
                {
                    m_asAllCurrentMessage = null;
                }
            }
        }

        #endregion

        #region Constructors

        public CtrlProgressShower()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Add any constructor code after InitializeComponent call
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            // Must run after InitializeComponent, so that it captures the designer's look of
            // pnlBackPanel.
            SaveDefaultAppearence();

            //Controlar el tamaño de la ventana en tiempo de ejecución
            m_iOriginalFullSize = this.Height;
            // Both heights are captured before ActiveBoard = false calls ConfigureBounds, which
            // shrinks the control to the message panel's height.
            m_iOriginalPrincipalMessageSize = this.PnlPrincipalMessage.Height;
            ActiveBoard = false;

            // This property is static, so it turns the check off for every control in the process,
            // not just this one.
            Control.CheckForIllegalCrossThreadCalls = false;

            m_bIsMarqueeProgress = false;
            // Both flags start false here, so the setter changes nothing and the bar keeps its
            // designer type.
            CurrentIsMarqueeProgress = m_bIsMarqueeProgress;

            //Ocultar los botones
            VisibleBack = false;
            VisibledNext = false;
            EnabledFinish = false;
            EnabledClose = false;
            EnabledSummary = false;

            // Gives the wizard a step controller whose GetNextStepView returns null.
            _stepController = new ProgressShowerStepControllerAdapter();
        }

        /// <summary>
        /// Runs the default constructor, then fixes the marquee mode for the control's whole life
        /// when bIsInfinite is true.
        /// </summary>
        public CtrlProgressShower(bool bIsInfinite)
            : this()
        {
            m_bIsMarqueeProgress = bIsInfinite;
            CurrentIsMarqueeProgress = m_bIsMarqueeProgress;
        }


        #endregion

        #region Services
        /// <summary>
        /// Resets only the stored value and messages; the bar catches up at the first tick. If
        /// history is on, the two empty messages are added to it. Passing false cannot undo a
        /// marquee mode fixed by the constructor.
        /// </summary>
        public void Run(bool bIsInfinite)
        {
            CurrentValue = 0;
            CurrentMessage = string.Empty;
            CurrentSubMessage = string.Empty;
            Visible = true;
            CurrentIsMarqueeProgress = bIsInfinite;

            tmrTimer.Interval = TimerInterval;
            tmrTimer.Enabled = true;
        }

        public void Stop()
        {
            // After this no tick runs, so anything set since the last tick is never shown and the
            // last drawn values stay on screen.
            tmrTimer.Enabled = false;

            m_ctrTransparent = null;
        }

        public void ConfigureBounds()
        {
            ConfigureBoundsInternal();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Shows the board panel only when the board is active. Then, if resizing is allowed, it
        /// centres the control in the fixed area. For example, with width 500, the board off and a
        /// message panel 80 high: height = min(80, 290) = 80, x = 350 - 250 = 100, y = 150 - 40 =
        /// 110. The width is never changed.
        /// </summary>
        public void ConfigureBoundsInternal()
        {
            if (PnlOtherMessage.Visible != m_bActiveBoard)
            {
                PnlOtherMessage.Visible = m_bActiveBoard;
            }

            if (m_bAllowResize)
            {
                int x;
                int y;
                int width = this.Width;
                int height = m_bActiveBoard ? m_iOriginalFullSize : m_iOriginalPrincipalMessageSize;

                height = System.Math.Min(height, _clientSize_Height - 10);
                x = _clientSize_Width / 2 - width / 2;
                y = _clientSize_Height / 2 - height / 2;
                // SetBounds is called only when something differs, which avoids a needless layout
                // pass.
                if (Left != x || Top != y || Width != width || Height != height)
                {
                    SetBounds(x, y, width, height);
                }
            }
        }

        private void SaveDefaultAppearence()
        {
            m_eDefaultBorderStyle = pnlBackPanel.Style.Border;
            m_oDefaultBackColor1 = pnlBackPanel.Style.BackColor1.Color;
            m_iDefaultBackAlpha1 = pnlBackPanel.Style.BackColor1.Alpha;
            m_oDefaultBackColor2 = pnlBackPanel.Style.BackColor2.Color;
            m_iDefaultBackAlpha2 = pnlBackPanel.Style.BackColor2.Alpha;
        }

        private void ConfigureAppearence()
        {
            // Restores the designer look captured by SaveDefaultAppearence.
            ConfigureAppearence(false);
        }

        private void ConfigureAppearence(bool bTransparent)
        {
            // True removes the border and makes both gradient colours fully transparent. False
            // restores the saved colours and alphas.
            if (bTransparent)
            {
                pnlBackPanel.Style.Border = DevComponents.DotNetBar.eBorderType.None;
                pnlBackPanel.Style.BackColor1.Color = System.Drawing.Color.Transparent;
                pnlBackPanel.Style.BackColor1.Alpha = 0;
                pnlBackPanel.Style.BackColor2.Color = System.Drawing.Color.Transparent;
                pnlBackPanel.Style.BackColor2.Alpha = 0;
            }
            else
            {
                pnlBackPanel.Style.Border = m_eDefaultBorderStyle;
                pnlBackPanel.Style.BackColor1.Color = m_oDefaultBackColor1;
                pnlBackPanel.Style.BackColor1.Alpha = m_iDefaultBackAlpha1;
                pnlBackPanel.Style.BackColor2.Color = m_oDefaultBackColor2;
                pnlBackPanel.Style.BackColor2.Alpha = m_iDefaultBackAlpha2;
            }
        }

        private void SetCurrentTextLabel()
        {
            string text;

            // Shows whichever message is present, or both on two lines. For example, "Loading" and
            // "file 3" become "Loading\nfile 3".
            if (string.IsNullOrEmpty(m_sCurrentSubMessage))
            {
                text = m_sCurrentMessage;
            }
            else if (string.IsNullOrEmpty(m_sCurrentMessage))
            {
                text = m_sCurrentSubMessage;
            }
            else
            {
                text = string.Format("{0}\n{1}", m_sCurrentMessage, m_sCurrentSubMessage);
            }

            // Assigned only when the text changed, so an unchanged label is not redrawn on every
            // tick.
            if (ultraLabel.Text != text)
            {
                ultraLabel.Text = text;
            }
        }

        private void TxtBoardMessage_TextChanged(object sender, System.EventArgs e)
        {
            Infragistics.Win.UltraWinEditors.UltraTextEditor txtEditor = (Infragistics.Win.UltraWinEditors.UltraTextEditor)sender;
            // Moves the caret to the end and scrolls there, so the newest text is visible.
            // SetBoardMessageDetail selects position 0 after setting its text, so the detail box
            // is left at the top.
            txtEditor.Select(txtEditor.Text.Length, 0);
            txtEditor.ScrollToCaret();
        }

        private void SetProgressBarCurrentValue()
        {
            // In marquee mode the bar's numeric properties are left alone. This and the next three
            // setters write to the bar only when its value differs.
            if (!m_bCurrentIsMarqueeProgress)
            {
                if (ultraProgressBar.Value != m_iValue)
                {
                    ultraProgressBar.Value = m_iValue;
                }
            }
        }

        private void SetProgressBarStep()
        {
            if (!m_bCurrentIsMarqueeProgress)
            {
                if (ultraProgressBar.Step != m_iStep)
                {
                    ultraProgressBar.Step = m_iStep;
                }
            }
        }

        private void SetProgressBarMaximum()
        {
            if (!m_bCurrentIsMarqueeProgress)
            {
                // The bar uses the larger of the two maxima. For example, with expected 150 and
                // Maximum 100 the bar gets 150.
                int iMaximumValue = System.Math.Max(m_iExpectedMaximum, m_iMaximum);

                if (ultraProgressBar.Maximum != iMaximumValue)
                {
                    ultraProgressBar.Maximum = iMaximumValue;
                }
            }
        }

        private void SetProgressBarMinimum()
        {
            if (!m_bCurrentIsMarqueeProgress)
            {
                if (ultraProgressBar.Minimum != m_iMinimum)
                {
                    ultraProgressBar.Minimum = m_iMinimum;
                }
            }
        }

        private void SetBoardMessageDetail()
        {
            // Detail text longer than 500 characters is cut to its first 500 plus "...". A
            // 620-character text therefore shows as 503 characters.
            string text = m_sBoardMessageDetail.Length > 500 ? m_sBoardMessageDetail.Substring(0, 500) + "..." : m_sBoardMessageDetail;
            if (TxtBoardDetail.Text != text)
            {
                TxtBoardDetail.Text = text;
                TxtBoardDetail.Select(0, 0);
                TxtBoardDetail.ScrollToCaret();
            }
        }

        private void SetBoardMessageResume()
        {
            if (TxtBoardResume.Text != m_sBoardMessageResume)
            {
                TxtBoardResume.Text = m_sBoardMessageResume;
            }
        }

        private void UpdateUI()
        {
            UpdateUIInternal();
        }

        private void UpdateUIInternal()
        {
            // Maximum and Minimum are applied before Value, so the new range is in place when the
            // value is written.
            if (!m_bCurrentIsMarqueeProgress)
            {
                SetProgressBarMaximum();
                SetProgressBarMinimum();
                SetProgressBarCurrentValue();
                SetProgressBarStep();
            }
            SetCurrentTextLabel();
            SetBoardMessageDetail();
            SetBoardMessageResume();
        }

        private void tmrTimer_Tick(object sender, System.EventArgs e)
        {
            // A tick that arrives while the previous one is still updating is skipped.
            if (m_bTimerBusy)
            {
                return;
            }

            try
            {
                m_bTimerBusy = true;

                UpdateUI();
            }
            finally
            {
                // Cleared in finally, so an exception in UpdateUI does not leave later ticks
                // blocked.
                m_bTimerBusy = false;
            }
        }

        /// <summary>
        /// Empty wizard hooks. Derived controls may override them.
        /// </summary>
        public virtual void OnLoadPage()
        {

        }

        public virtual void SetResponseToModel()
        {
        }

        #endregion

        /// <summary>
        /// Resets only the fields. Bar limits, step and message history stay, and the screen
        /// changes only at the next tick while the timer is running.
        /// </summary>
        internal void Clear()
        {
            m_sCurrentMessage = "";
            m_sCurrentSubMessage = "";
            m_sBoardMessageDetail = "";
            m_sBoardMessageResume = "";
            m_iValue = 0;
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The container owns tmrTimer, because the timer is created with this.components,
                // so the timer is disposed here too.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It also styles the inherited panels and tabs, and wires both board text
        /// boxes to TxtBoardMessage_TextChanged and the timer to tmrTimer_Tick.
        /// </summary>
        protected void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlProgressShower));
            this.PnlProgress = new CTransparentPanel();
            this.pnlBackPanel = new DevComponents.DotNetBar.PanelEx();
            this.PnlOtherMessage = new CTransparentPanel();
            this.lblDetails = new DevComponents.DotNetBar.LabelX();
            this.TxtBoardResume = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.TxtBoardDetail = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.PnlPrincipalMessage = new CTransparentPanel();
            this.ultraProgressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.ultraLabel = new DevComponents.DotNetBar.LabelX();
            this.tmrTimer = new System.Windows.Forms.Timer(this.components);
            this.tpPageContents.SuspendLayout();
            this.tpMoreInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProviderInfo)).BeginInit();
            this.PnlProgress.SuspendLayout();
            this.pnlBackPanel.SuspendLayout();
            this.PnlOtherMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtBoardResume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtBoardDetail)).BeginInit();
            this.PnlPrincipalMessage.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPageContents
            // 
            resources.ApplyResources(this.pnlPageContents, "pnlPageContents");
            this.pnlPageContents.Style.BackColor = System.Drawing.Color.FromArgb(150, 255, 255, 255);
            this.pnlPageContents.Style.BackColor2 = System.Drawing.Color.FromArgb(150, 255, 255, 255);
            this.pnlPageContents.Style.BackColorGradientAngle = 90;
            this.pnlPageContents.Style.BorderBottomWidth = 1;
            this.pnlPageContents.Style.BorderLeftWidth = 1;
            this.pnlPageContents.Style.BorderRightWidth = 1;
            this.pnlPageContents.Style.BorderTopWidth = 1;
            this.pnlPageContents.Style.Class = "";
            this.pnlPageContents.Style.CornerDiameter = 4;
            this.pnlPageContents.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlPageContents.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pnlPageContents.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPageContents.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.pnlPageContents.StyleMouseDown.Class = "";
            this.pnlPageContents.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlPageContents.StyleMouseOver.Class = "";
            this.pnlPageContents.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tpPageContents
            // 
            resources.ApplyResources(this.tpPageContents, "tpPageContents");
            // 
            // tpMoreInfo
            // 
            resources.ApplyResources(this.tpMoreInfo, "tpMoreInfo");
            // 
            // pnlMoreInfo
            // 
            resources.ApplyResources(this.pnlMoreInfo, "pnlMoreInfo");
            this.pnlMoreInfo.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMoreInfo.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlMoreInfo.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlMoreInfo.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlMoreInfo.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlMoreInfo.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.pnlMoreInfo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMoreInfo.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlMoreInfo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMoreInfo.Style.GradientAngle = 90;
            // 
            // PnlProgress
            // 
            resources.ApplyResources(this.PnlProgress, "PnlProgress");
            this.PnlProgress.BackColor = System.Drawing.Color.Transparent;
            this.PnlProgress.Controls.Add(this.pnlBackPanel);
            this.PnlProgress.Name = "PnlProgress";
            // 
            // pnlBackPanel
            // 
            this.pnlBackPanel.CanvasColor = System.Drawing.Color.Transparent;
            this.pnlBackPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlBackPanel.Controls.Add(this.PnlOtherMessage);
            this.pnlBackPanel.Controls.Add(this.PnlPrincipalMessage);
            resources.ApplyResources(this.pnlBackPanel, "pnlBackPanel");
            this.pnlBackPanel.Name = "pnlBackPanel";
            this.pnlBackPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBackPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlBackPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlBackPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlBackPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBackPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBackPanel.Style.GradientAngle = 90;
            // 
            // PnlOtherMessage
            // 
            this.PnlOtherMessage.BackColor = System.Drawing.Color.Transparent;
            this.PnlOtherMessage.Controls.Add(this.lblDetails);
            this.PnlOtherMessage.Controls.Add(this.TxtBoardResume);
            this.PnlOtherMessage.Controls.Add(this.TxtBoardDetail);
            resources.ApplyResources(this.PnlOtherMessage, "PnlOtherMessage");
            this.PnlOtherMessage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.PnlOtherMessage.Name = "PnlOtherMessage";
            // 
            // lblDetails
            // 
            resources.ApplyResources(this.lblDetails, "lblDetails");
            this.lblDetails.BackgroundStyle.Class = "";
            this.lblDetails.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDetails.Name = "lblDetails";
            // 
            // TxtBoardResume
            // 
            this.TxtBoardResume.AlwaysInEditMode = true;
            resources.ApplyResources(this.TxtBoardResume, "TxtBoardResume");
            this.TxtBoardResume.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.TxtBoardResume.Name = "TxtBoardResume";
            this.TxtBoardResume.ReadOnly = true;
            this.TxtBoardResume.Scrollbars = System.Windows.Forms.ScrollBars.Both;
            this.TxtBoardResume.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.TxtBoardResume.TextChanged += new System.EventHandler(this.TxtBoardMessage_TextChanged);
            // 
            // TxtBoardDetail
            // 
            this.TxtBoardDetail.AlwaysInEditMode = true;
            resources.ApplyResources(this.TxtBoardDetail, "TxtBoardDetail");
            this.TxtBoardDetail.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.TxtBoardDetail.Name = "TxtBoardDetail";
            this.TxtBoardDetail.ReadOnly = true;
            this.TxtBoardDetail.Scrollbars = System.Windows.Forms.ScrollBars.Both;
            this.TxtBoardDetail.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.TxtBoardDetail.TextChanged += new System.EventHandler(this.TxtBoardMessage_TextChanged);
            // 
            // PnlPrincipalMessage
            // 
            this.PnlPrincipalMessage.Controls.Add(this.ultraProgressBar);
            this.PnlPrincipalMessage.Controls.Add(this.ultraLabel);
            resources.ApplyResources(this.PnlPrincipalMessage, "PnlPrincipalMessage");
            this.PnlPrincipalMessage.Name = "PnlPrincipalMessage";
            // 
            // ultraProgressBar
            // 
            resources.ApplyResources(this.ultraProgressBar, "ultraProgressBar");
            this.ultraProgressBar.BackgroundStyle.Class = "";
            this.ultraProgressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ultraProgressBar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraProgressBar.Name = "ultraProgressBar";
            this.ultraProgressBar.Value = 45;
            // 
            // ultraLabel
            // 
            resources.ApplyResources(this.ultraLabel, "ultraLabel");
            this.ultraLabel.BackgroundStyle.Class = "";
            this.ultraLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ultraLabel.Name = "ultraLabel";
            this.ultraLabel.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.ultraLabel.WordWrap = true;
            // 
            // tmrTimer
            // 
            this.tmrTimer.Tick += new System.EventHandler(this.tmrTimer_Tick);
            // 
            // CtrlProgressShower
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.PnlProgress);
            this.Name = "CtrlProgressShower";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.PnlProgress, 0);
            this.tpPageContents.ResumeLayout(false);
            this.tpMoreInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProviderInfo)).EndInit();
            this.PnlProgress.ResumeLayout(false);
            this.pnlBackPanel.ResumeLayout(false);
            this.PnlOtherMessage.ResumeLayout(false);
            this.PnlOtherMessage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtBoardResume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtBoardDetail)).EndInit();
            this.PnlPrincipalMessage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// Step controller for the progress page. GetNextStepView returns null, so the wizard gets no
    /// next step from it.
    /// </summary>
    class ProgressShowerStepControllerAdapter : Vision.Forms.Wizard.Controller.WizardStepControllerAdapter<Wizard.Controller.IWizardController, Vision.Forms.Wizard.IModel, Vision.Forms.Wizard.IBusinessFacade>, Vision.Forms.Wizard.Controller.IWizardStepController<Vision.Forms.Wizard.IModel, Vision.Forms.Wizard.IBusinessFacade>, Vision.Forms.Wizard.Controller.IWizardStepController

	{
		
		#region IWizardStepController
       
		public override IWizardStepView GetNextStepView()
		{
			return null;
		}
		#endregion
        
    }
}
