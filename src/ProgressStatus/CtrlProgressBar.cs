/*
 * Shows a progress panel (bar, main message label and two read-only board log boxes) over an owner
 * form while work runs, and mirrors an IProgressStatus model into it. Run lays a transparent
 * overlay across the owner form, adds this control either centred on the form or filling
 * ControlToFit, and starts a timer; Stop hides and removes them again. Each 200 ms tick calls
 * UpdateUI, which marshals onto the owner form's thread when needed and copies model values into
 * the child controls only when _hasModelChanges is set and the model reports itself initialized.
 * Once the owner form raises FormClosing, calls that would touch it are skipped or run in place.
 */
using System;
using System.Windows.Forms;
using BizAgi.Commons.ProgressStatus;
using DevComponents.DotNetBar;
using System.Drawing;
using Vision.Forms;

namespace Vision.Forms.ProgressStatus
{
    public partial class CtrlProgressBar : UserControl
    {
        /// <summary>
        /// Marquee animation speed handed to the progress bar when the model switches to infinite
        /// loop mode.
        /// </summary>
        private const int InfiniteLoopAnimationSpeed = 1000;
        /// <summary>
        /// Timer interval in milliseconds, so the UI is refreshed from the model at most five times
        /// per second.
        /// </summary>
        private const int InfiniteLoopTimerInterval = 200;

        IProgressStatus _model;
        /// <summary>
        /// Set by the owner form's FormClosing handler; Stop, ConfigureBounds, SetProgressBarMode
        /// and UpdateUI check it before touching or invoking on the owner form.
        /// </summary>
        bool _isFormClosed = false;
        bool _allowResize = true;
        /// <summary>
        /// Gate for UpdateUIInternal; raised by the Model setter and by RegisterProgressChange, and
        /// nothing shown here lowers it, so refreshes continue once it is set.
        /// </summary>
        bool _hasModelChanges = true;
        Form _ownerForm;
        Control _controlToFit;

        /// <summary>
        /// Control height and main message panel height captured right after InitializeComponent;
        /// ConfigureBoundsInternal picks one of them depending on whether the board log is visible.
        /// </summary>
        int _originalFullSize;
        int _originalPrincipalMessageSize;

        /// <summary>
        /// Panel style values captured at construction so ConfigureAppearence(false) can restore
        /// them after a transparent run.
        /// </summary>
        private eBorderType _defaultBorderStyle;
        private Color _defaultBackColor1;
        private byte _defaultBackAlpha1;
        private Color _defaultBackColor2;
        private byte _defaultBackAlpha2;
        private CtrlTrasnparentControl _transparentControl;

        /// <summary>
        /// Re-entrancy guard for tmrTimer_Tick, so a tick arriving while the previous UpdateUI is
        /// still running is dropped.
        /// </summary>
        private bool _isTimerBusy;

        public IProgressStatus Model
        {
            get
            {
                return _model;
            }
            set
            {
                // Replacing the model forces the next tick to refresh and immediately switches the
                // bar between marquee and standard to match the new model.
                _model = value;
                _hasModelChanges = true;
                SetProgressBarMode();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether allow resize on each progress update
        /// </summary>
        public bool AllowResize
        {
            get
            {
                return _allowResize;
            }
            set
            {
                _allowResize = value;
            }
        }

        /// <summary>
        /// Gets or sets the owner form
        /// </summary>
        public Form OwnerForm
        {
            get
            {
                // With no owner assigned, a detached 800x600 Form is created lazily so the layout
                // code always has a form to measure against.
                if (_ownerForm == null)
                {
                    _ownerForm = new Form();
                    _ownerForm.Width = 800;
                    _ownerForm.Height = 600;
                }

                return _ownerForm;
            }
            set
            {
                _ownerForm = value;
                // Each assignment attaches the closing handler to the new form and re-centres the
                // panel against it.
                _ownerForm.FormClosing += new FormClosingEventHandler(OwnerForm_FormClosing);
                ConfigureBounds();
            }
        }

        /// <summary>
        /// Gets or sets the control to fit
        /// </summary>
        public Control ControlToFit
        {
            get
            {
                return _controlToFit;
            }
            set
            {
                _controlToFit = value;
                ConfigureBounds();
            }
        }

        private void OwnerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            _isFormClosed = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CtrlProgressBar"/> class.
        /// </summary>
        public CtrlProgressBar()
        {
            // Painting styles are set before InitializeComponent so the child controls are created
            // on a double-buffered control that accepts a transparent back colour.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            InitializeComponent();
            // Must run before any ConfigureAppearence call, otherwise the transparent settings
            // would be saved as the defaults.
            SaveDefaultAppearence();

            _originalFullSize = this.Height;
            _originalPrincipalMessageSize = PnlPrincipalMessage.Height;
            CheckForIllegalCrossThreadCalls = false;
            // Assigning through the property also sets the bar mode; on the constructing thread
            // InvokeRequired is false, so that runs directly.
            Model = new ProgressStatusAdapter();
            Model.IsBoardLogActive = false;

            // The designer leaves a sample value of 45 on the bar; it is cleared so a new run
            // starts empty.
            ultraProgressBar.Value = 0;
        }

        /// <summary>
        /// Runs this instance.
        /// </summary>
        public void Run()
        {
            try
            {
                // Layout is suspended for the whole sequence and resumed in finally, so the
                // overlay and panel appear in one pass even if a step throws.
                OwnerForm.SuspendLayout();
                OwnerForm.Cursor = Cursors.WaitCursor;

                // Bounds and appearance are set before the control is parented, so it appears
                // already sized and styled.
                this.ConfigureBounds();
                this.ConfigureAppearence();

                this.Model.CurrentMessage = string.Empty;
                this.Model.CurrentSubMessage = string.Empty;

                // The overlay covers the owner form's full size at the origin and is named so Stop
                // can find it by key as well as by reference.
                _transparentControl = new CtrlTrasnparentControl();
                _transparentControl.Name = "CtrlTransparentControl";
                _transparentControl.Size = OwnerForm.Size;
                _transparentControl.Location = new Point(0, 0);
                OwnerForm.Controls.Add(_transparentControl);
                _transparentControl.BringToFront();

                // Keeps the panel centred as the owner resizes, until Stop.
                OwnerForm.Resize += new EventHandler(CtrlProgressBar_Resize);

                // Without ControlToFit the panel is added to the owner form and brought in front
                // of the overlay just added; otherwise it goes inside ControlToFit, where
                // ConfigureBoundsInternal sizes it to that control.
                if (ControlToFit == null)
                {
                    OwnerForm.Controls.Add(this);
                    this.BringToFront();
                }
                else
                {
                    ControlToFit.Controls.Add(this);
                }

                this.Visible = true;

                //Set timer mode
                tmrTimer.Interval = InfiniteLoopTimerInterval;
                // Refreshing starts only here, so model changes made before Run are shown at the
                // first tick.
                tmrTimer.Enabled = true;
            }
            finally
            {
                OwnerForm.ResumeLayout();
            }
        }

        /// <summary>
        /// Stops this instance.
        /// </summary>
        public void Stop()
        {
            try
            {
                // The timer and resize handler are detached before removal so no tick or resize
                // reaches a control that is leaving the form.
                OwnerForm.SuspendLayout();
                this.Hide();
                tmrTimer.Enabled = false;
                OwnerForm.Resize -= new EventHandler(CtrlProgressBar_Resize);

                // The overlay is removed by its key first and then by reference; both are skipped
                // once the owner form is closing.
                if (!_isFormClosed && OwnerForm.Controls.IndexOfKey("CtrlTransparentControl") >= 0)
                {
                    OwnerForm.Controls.Remove(OwnerForm.Controls["CtrlTransparentControl"]);
                }

                if (!_isFormClosed && OwnerForm.Controls.Contains(_transparentControl))
                {
                    OwnerForm.Controls.Remove(_transparentControl);
                }

                _transparentControl = null;

                if (!_isFormClosed)
                {
                    if (ControlToFit == null)
                    {
                        if (OwnerForm.Controls.Contains(this))
                        {
                            OwnerForm.Controls.Remove(this);
                        }
                    }
                    else
                    {
                        if (ControlToFit.Controls.Contains(this))
                        {
                            ControlToFit.Controls.Remove(this);
                        }
                    }
                }
            }
            finally
            {
                // The cursor is restored in finally so it returns to default even when removal
                // throws.
                OwnerForm.Cursor = Cursors.Default;
                OwnerForm.ResumeLayout();
            }
        }

        void CtrlProgressBar_Resize(object sender, EventArgs e)
        {
            this.ConfigureBounds();
        }

        /// <summary>
        /// Configures the bounds.
        /// </summary>
        public void ConfigureBounds()
        {
            // Calls from a worker thread are marshalled through the owner form; after the form has
            // closed the layout runs in place on the calling thread.
            if (!_isFormClosed && this.InvokeRequired)
            {
                OwnerForm.Invoke(new MethodInvoker(ConfigureBoundsInternal));
            }
            else
            {
                ConfigureBoundsInternal();
            }
        }

        /// <summary>
        /// Sets the is board log active.
        /// </summary>
        private void SetIsBoardLogActive()
        {
            // Only when the board log visibility disagrees with the model is the layout redone,
            // since that changes the control's height.
            if (PnlOtherMessage.Visible != Model.IsBoardLogActive)
            {
                this.ConfigureBoundsInternal();
            }
        }

        /// <summary>
        /// Configures the bounds internal.
        /// </summary>
        public void ConfigureBoundsInternal()
        {
            //Check if board log will shown
            if (PnlOtherMessage.Visible != Model.IsBoardLogActive)
            {
                // The board log panel follows the model's flag, and the height chosen below
                // follows the same flag.
                PnlOtherMessage.Visible = Model.IsBoardLogActive;
            }

            //Layout configuration
            if (_allowResize)
            {
                int nLeftConfigured;
                int nTopConfigured;
                int nWidthConfigured;
                int nHeightConfigured;

                // Centred mode keeps the current width, picks a height from the saved sizes, caps
                // it at the owner's client height minus 10, and centres using integer division;
                // with client 800x600, width 400 and height 300 this gives left 200 and top 150,
                // and with a client height of 200 the height becomes 190 and top 5.
                if (_controlToFit == null)
                {
                    //Calc control size and position
                    nWidthConfigured = this.Width;
                    nHeightConfigured = Model.IsBoardLogActive ? _originalFullSize : _originalPrincipalMessageSize;

                    nHeightConfigured = Math.Min(nHeightConfigured, OwnerForm.ClientSize.Height - 10);

                    nLeftConfigured = OwnerForm.ClientSize.Width / 2 - nWidthConfigured / 2;
                    nTopConfigured = OwnerForm.ClientSize.Height / 2 - nHeightConfigured / 2;
                }
                else
                {
                    // Fit mode fills the target control from its top-left corner.
                    nWidthConfigured = _controlToFit.Width;
                    nHeightConfigured = _controlToFit.Height;
                    nLeftConfigured = 0;
                    nTopConfigured = 0;
                }

                //Set the configuration if some control dimension was changed
                if ((this.Left != nLeftConfigured ||
                    this.Top != nTopConfigured ||
                    this.Width != nWidthConfigured ||
                    this.Height != nHeightConfigured))
                {
                    // SetBounds is called only when something differs, which avoids redundant
                    // layout on every tick and resize.
                    this.SetBounds(nLeftConfigured, nTopConfigured, nWidthConfigured, nHeightConfigured);
                }
            }
        }

        /// <summary>
        /// Saves the default appearence.
        /// </summary>
        private void SaveDefaultAppearence()
        {
            _defaultBorderStyle = pnlBackPanel.Style.Border;
            _defaultBackColor1 = pnlBackPanel.Style.BackColor1.Color;
            _defaultBackAlpha1 = pnlBackPanel.Style.BackColor1.Alpha;
            _defaultBackColor2 = pnlBackPanel.Style.BackColor2.Color;
            _defaultBackAlpha2 = pnlBackPanel.Style.BackColor2.Alpha;
        }

        /// <summary>
        /// Configures the appearence.
        /// </summary>
        private void ConfigureAppearence()
        {
            // A panel fitted inside another control is drawn borderless and fully transparent; a
            // centred panel gets its saved border and colours back.
            ConfigureAppearence(_controlToFit != null);
        }

        /// <summary>
        /// Configures the appearence.
        /// </summary>
        /// <param name="bTransparent">if set to <c>true</c> [b transparent].</param>
        private void ConfigureAppearence(bool bTransparent)
        {
            if (bTransparent)
            {
                pnlBackPanel.Style.Border = eBorderType.None;
                pnlBackPanel.Style.BackColor1.Color = Color.Transparent;
                pnlBackPanel.Style.BackColor1.Alpha = 0;
                pnlBackPanel.Style.BackColor2.Color = Color.Transparent;
                pnlBackPanel.Style.BackColor2.Alpha = 0;
            }
            else
            {
                pnlBackPanel.Style.Border = _defaultBorderStyle;
                pnlBackPanel.Style.BackColor1.Color = _defaultBackColor1;
                pnlBackPanel.Style.BackColor1.Alpha = _defaultBackAlpha1;
                pnlBackPanel.Style.BackColor2.Color = _defaultBackColor2;
                pnlBackPanel.Style.BackColor2.Alpha = _defaultBackAlpha2;
            }
        }

        /// <summary>
        /// Sets the current text label.
        /// </summary>
        private void SetCurrentTextLabel()
        {
            // The label is assigned only when the composed message differs, so an unchanged text
            // is not repainted each tick.
            string sCurrentText = Model.GetFullCurrentMessage();
            if (ultraLabel.Text != sCurrentText)
            {
                ultraLabel.Text = sCurrentText;
            }
        }

        /// <summary>
        /// Txts the board message_ text changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void TxtBoardMessage_TextChanged(object sender, EventArgs e)
        {
            Infragistics.Win.UltraWinEditors.UltraTextEditor box = sender as Infragistics.Win.UltraWinEditors.UltraTextEditor;
            // Moving the caret to the end and scrolling keeps the newest lines visible as the log
            // text grows.
            box.Select(box.Text.Length, 0);
            box.ScrollToCaret();
        }

        /// <summary>
        /// Sets the progress bar current value.
        /// </summary>
        private void SetProgressBarCurrentValue()
        {
            // In marquee mode the value is left alone so the animation is not disturbed.
            if (!Model.IsInfiniteLoopMode &&
                ultraProgressBar.Value != Model.CurrentValue)
            {
                ultraProgressBar.Value = Model.CurrentValue;
            }
        }

        /// <summary>
        /// Sets the progress bar step.
        /// </summary>
        private void SetProgressBarStep()
        {
            if (!Model.IsInfiniteLoopMode &&
                ultraProgressBar.Step != Model.IncrementStepValue)
            {
                ultraProgressBar.Step = Model.IncrementStepValue;
            }
        }

        /// <summary>
        /// Sets the progress bar maximum value
        /// </summary>
        private void SetProgressBarMaximum()
        {
            if (!Model.IsInfiniteLoopMode)
            {
                // The larger of the current and expected maximum is used, so with MaximumValue 100
                // and MaximumValueExpected 120 the bar's maximum becomes 120.
                int nMaximumValue = Math.Max(Model.MaximumValue, Model.MaximumValueExpected);
                if (ultraProgressBar.Maximum != nMaximumValue)
                {
                    ultraProgressBar.Maximum = nMaximumValue;
                }
            }
        }

        /// <summary>
        /// Sets the progress bar minimum.
        /// </summary>
        private void SetProgressBarMinimum()
        {
            if (!Model.IsInfiniteLoopMode &&
                ultraProgressBar.Minimum != Model.MinimumValue)
            {
                ultraProgressBar.Minimum = Model.MinimumValue;
            }
        }

        /// <summary>
        /// Sets the board message detail.
        /// </summary>
        private void SetBoardMessageDetail()
        {
            string fullBoardText = Model.GetBoardLogDetailText();
            if (TxtBoardDetail.Text != fullBoardText)
            {
                TxtBoardDetail.Text = fullBoardText;
                // After the text changes, the detail box is moved back to its first line, while
                // the resume box keeps the end position set by the TextChanged handler.
                TxtBoardDetail.Select(0, 0);
                TxtBoardDetail.ScrollToCaret();
            }
        }

        /// <summary>
        /// Sets the progress bar loop.
        /// </summary>
        private void SetProgressBarMode()
        {
            // Same marshalling rule as ConfigureBounds, because this runs from the Model setter,
            // which callers may use from any thread.
            if (!_isFormClosed && this.InvokeRequired)
            {
                OwnerForm.Invoke(new MethodInvoker(SetProgressBarModeInternal));
            }
            else
            {
                SetProgressBarModeInternal();
            }
        }

        /// <summary>
        /// Sets the progress bar mode internal.
        /// </summary>
        private void SetProgressBarModeInternal()
        {
            if (Model.IsInfiniteLoopMode)
            {
                // Marquee settings are applied only on the switch into marquee mode, so repeated
                // calls keep the running animation and its fixed value of 20.
                if (ultraProgressBar.ProgressType != eProgressItemType.Marquee)
                {
                    ultraProgressBar.ProgressType = eProgressItemType.Marquee;
                    ultraProgressBar.Value = 20;
                    ultraProgressBar.MarqueeAnimationSpeed = InfiniteLoopAnimationSpeed;
                }
            }
            else
            {
                if (ultraProgressBar.ProgressType != eProgressItemType.Standard)
                {
                    ultraProgressBar.ProgressType = (eProgressItemType.Standard);
                }
            }
        }

        /// <summary>
        /// Sets the board message resume.
        /// </summary>
        private void SetBoardMessageResume()
        {
            string fullBoardText = Model.GetBoardLogResumeText();
            if (TxtBoardResume.Text != fullBoardText)
            {
                TxtBoardResume.Text = fullBoardText;
            }
        }

        /// <summary>
        /// Registers the progress change.
        /// </summary>
        public void RegisterProgressChange()
        {
            // Only marks the model dirty; the actual control updates happen on the next timer
            // tick.
            _hasModelChanges = true;
        }

        /// <summary>
        /// Updates the UI
        /// </summary>
        public void UpdateUI()
        {
            if (!_isFormClosed && this.InvokeRequired)
            {
                OwnerForm.Invoke(new MethodInvoker(UpdateUIInternal));
            }
            else
            {
                UpdateUIInternal();
            }
        }

        private void UpdateUIInternal()
        {
            // Nothing is copied until the model has been initialized and a change has been
            // registered.
            if (!_hasModelChanges || !Model.IsInitialized)
            {
                return;
            }

            //Set the progress bar mode
            SetProgressBarModeInternal();

            //Board log mode
            SetIsBoardLogActive();

            // Range, value and step are skipped in marquee mode; maximum and minimum are set
            // before the value so the value lands inside the new range.
            if (!Model.IsInfiniteLoopMode)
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

        private void tmrTimer_Tick(object sender, EventArgs e)
        {
            // A tick arriving while the previous update is still running is dropped instead of
            // queued.
            if (_isTimerBusy)
            {
                return;
            }

            try
            {
                //Set busy
                _isTimerBusy = true;

                //Update the ui
                UpdateUI();
            }
            finally
            {
                //Set not busy
                _isTimerBusy = false;
            }

            // The timer switches itself off once the owner form is hidden, so ticks stop even if
            // Stop is never called.
            if (OwnerForm != null && !OwnerForm.Visible)
            {
                tmrTimer.Enabled = false;
            }
        }
    }
}
