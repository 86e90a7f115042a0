/*
 * Hosts a CtrlSequentialWizard page container in a fixed-size form, with a collapsible more-info
 * panel docked on top, a help icon and a hidden cancel button reached through ESC. The Enabled*
 * and Show* properties pass straight through to ctrlWizard. The constructor subscribes to the
 * container's navigation events and routes Back, Next, Finish, ValidateFinish and PageChanged to
 * protected virtual hooks, which are empty here for derived forms to override. On each page change
 * the more-info panel is shown only when ctrlWizard.PanelMoreInfo has controls or text, and
 * expanding it moves that panel into the dialog.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Drawing;
using System.ComponentModel;
using Vision.Forms.Controls;
using Vision.Util.String;

namespace Vision.Forms.Wizard.SequentialWizard
{
    public class HelpFormSequentialWizard: HelpForm
    {
        /// <summary>
        /// Created in InitializeComponent, which the constructor runs first, so every pass-through
        /// property and event hook relies on it existing.
        /// </summary>
        protected CtrlSequentialWizard ctrlWizard;
        /// <summary>
        /// Designed 10 pixels high and fitted to the form on Load; its content is filled from
        /// ctrlWizard.PanelMoreInfo each time it expands.
        /// </summary>
        protected CtrlDialogPanel pnlDialogMoreInfo;
        /// <summary>
        /// 1x1 button that serves as the form's CancelButton, so pressing ESC runs
        /// btnFormCancel_Click.
        /// </summary>
        protected Button btnFormCancel;
        protected PictureBox pboxHelp;

        /// <summary>
        /// Gets the Steps container
        /// </summary>
        [Browsable(false)]
        [Category("Wizard")]
        public CtrlSequentialWizard PagesContainer
        {
            get { return ctrlWizard; }
        }

        /// <summary>
        /// Gets the panel where we put more information
        /// </summary>
        [Category("Wizard")]
        [Browsable(false)]
        public CtrlDialogPanel MoreInfo
        {
            get{ return pnlDialogMoreInfo; }
        }

        /// <summary>
        /// Gets or Sets a value that indicates if the Button Back is enable
        /// </summary>
        [Category("Wizard")]
        [Browsable(true)]
        public bool EnabledBack
        {
            get { return ctrlWizard.EnabledBack; }
            set { ctrlWizard.EnabledBack = value; }
        }

        /// <summary>
        /// Gets or Sets a value that indicates if the Button Cancel is enable
        /// </summary>
        [Category("Wizard")]
        [Browsable(true)]
        public bool EnabledCancel
        {
            get { return ctrlWizard.EnabledCancel; }
            set { ctrlWizard.EnabledCancel = value; }
        }

        /// <summary>
        /// Gets or Sets a value that indicates if the Button Finish is enable
        /// </summary>
        [Category("Wizard")]
        [Browsable(true)]
        public bool EnabledFinish
        {
            get { return ctrlWizard.EnabledFinish; }
            set { ctrlWizard.EnabledFinish = value; }
        }

        /// <summary>
        /// Gets or Sets a value that indicates if the Button Next is enable
        /// </summary>
        [Category("Wizard")]
        [Browsable(true)]
        public bool EnabledNext
        {
            get { return ctrlWizard.EnabledNext; }
            set { ctrlWizard.EnabledNext = value; }
        }

        /// <summary>
        /// Gets or sets a value for indicates if the steps in the left panel are visible
        /// </summary>
        [Category("Wizard")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public bool ShowSteps
        {
            get { return ctrlWizard.ShowSteps; }
            set { ctrlWizard.ShowSteps = value; }
        }

        /// <summary>
        /// Gets or sets a value for indicates if the left panel is visible
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [DefaultValue(true)]
        [Category("Wizard")]
        public bool ShowLeftPanel
        {
            get { return ctrlWizard.ShowLeftPanel; }
            set { ctrlWizard.ShowLeftPanel = value; }
        }
        
        /// <summary>
        /// Gets or sets a value for indicates if the control buttons are visible
        /// </summary>
        [Category("Wizard")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public bool ShowButtons
        {
            get { return ctrlWizard.ShowButtons; }
            set { ctrlWizard.ShowButtons = value; }
        }
        
        [Browsable(true)]
        [Category("Wizard")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        public bool ShowPanelButtons
        {
            get { return ctrlWizard.ShowPanelButtons; }
            set { ctrlWizard.ShowPanelButtons = value; }
        }

        public HelpFormSequentialWizard()
        {
            InitializeComponent();

            // Subscribed after InitializeComponent because these controls do not exist before it
            // runs.
            this.pnlDialogMoreInfo.Expanded += new EventHandler(pnlDialogMoreInfo_Expanded);
            this.pnlDialogMoreInfo.Collapsed += new EventHandler(pnlDialogMoreInfo_Collapsed);
            this.ctrlWizard.Back += new EventHandler(ctrlWizard_Back);
            this.ctrlWizard.Finish += new EventHandler(ctrlWizard_Finish);
            this.ctrlWizard.ValidateFinish += new CancelEventHandler(ctrlWizard_ValidateFinish);
            this.ctrlWizard.Next += new EventHandler(ctrlWizard_Next);
            this.ctrlWizard.PageChanged += new EventHandler<PageChangeEventArgs>(ctrlWizard_PageChanged);

            // UserPaint makes the form paint itself instead of leaving that to the operating
            // system.
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Lays out a 692x447 client area: the 10-pixel panel docks on top and ctrlWizard fills the
        /// 437 pixels below it, matching its design location of (0, 10).
        /// </summary>
        protected void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpFormSequentialWizard));
            this.ctrlWizard = new Vision.Forms.Wizard.SequentialWizard.CtrlSequentialWizard();
            this.btnFormCancel = new System.Windows.Forms.Button();
            this.pnlDialogMoreInfo = new Vision.Forms.Controls.CtrlDialogPanel();
            this.pboxHelp = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pboxHelp)).BeginInit();
            this.SuspendLayout();
            // 
            // ctrlWizard
            // 
            this.ctrlWizard.AutoScroll = true;
            this.ctrlWizard.BackColor = System.Drawing.Color.Transparent;
            this.ctrlWizard.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ctrlWizard.BackgroundImageWizard = null;
            this.ctrlWizard.CurrentPage = null;
            this.ctrlWizard.CurrentPageIndex = -1;
            this.ctrlWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlWizard.EnabledBack = true;
            this.ctrlWizard.EnabledCancel = true;
            this.ctrlWizard.EnabledFinish = true;
            this.ctrlWizard.EnabledNext = true;
            this.ctrlWizard.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ctrlWizard.Location = new System.Drawing.Point(0, 10);
            this.ctrlWizard.Name = "ctrlWizard";
            this.ctrlWizard.ShowButtons = true;
            this.ctrlWizard.ShowPanelButtons = true;
            this.ctrlWizard.ShowSteps = false;
            this.ctrlWizard.Size = new System.Drawing.Size(692, 437);
            this.ctrlWizard.TabIndex = 7;
            // 
            // btnFormCancel
            // 
            this.btnFormCancel.Location = new System.Drawing.Point(0, 0);
            this.btnFormCancel.Name = "btnFormCancel";
            this.btnFormCancel.Size = new System.Drawing.Size(1, 1);
            this.btnFormCancel.TabIndex = 8;
            this.btnFormCancel.Text = "CancelButton";
            this.btnFormCancel.UseVisualStyleBackColor = true;
            this.btnFormCancel.Click += new System.EventHandler(this.btnFormCancel_Click);
            // 
            // pnlDialogMoreInfo
            // 
            this.pnlDialogMoreInfo.BackColor = System.Drawing.Color.Transparent;
            this.pnlDialogMoreInfo.Caption = resources.GetString("pnlDialogMoreInfo.Caption");
            this.pnlDialogMoreInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDialogMoreInfo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlDialogMoreInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlDialogMoreInfo.Name = "pnlDialogMoreInfo";
            this.pnlDialogMoreInfo.Size = new System.Drawing.Size(692, 10);
            this.pnlDialogMoreInfo.TabIndex = 9;
            this.pnlDialogMoreInfo.Title = "Dialog Title";
            // 
            // pboxHelp
            // 
            this.pboxHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pboxHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pboxHelp.Image = ((System.Drawing.Image)(resources.GetObject("pboxHelp.Image")));
            this.pboxHelp.Location = new System.Drawing.Point(2, 421);
            this.pboxHelp.Name = "pboxHelp";
            this.pboxHelp.Size = new System.Drawing.Size(23, 22);
            this.pboxHelp.TabIndex = 17;
            this.pboxHelp.TabStop = false;
            this.pboxHelp.Click += new System.EventHandler(this.pboxHelp_Click);
            // 
            // HelpFormWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.btnFormCancel;
            // CancelButton gives the button the Cancel result, which closes a modal form before
            // the button's Click asks (Mono raises FormClosing as the result is set); without it
            // ESC only asks, and the wizard's own Cancel closes the form.
            this.btnFormCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ClientSize = new System.Drawing.Size(692, 447);
            this.Controls.Add(this.pboxHelp);
            this.Controls.Add(this.ctrlWizard);
            this.Controls.Add(this.pnlDialogMoreInfo);
            this.Controls.Add(this.btnFormCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HelpFormWizard";
            this.Load += new System.EventHandler(this.HelpFormWizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pboxHelp)).EndInit();
            this.ResumeLayout(false);

        }

        private void HelpFormWizard_Load(object sender, EventArgs e)
        {
            this.pnlDialogMoreInfo.AdjustToParent();

            // Keeps the icon 4 pixels above the bottom edge and 5 from the left of the actual
            // client area; at the design height of 447 with a 22-pixel icon, Y = 447 - (22 + 4) =
            // 421. BringToFront keeps it above ctrlWizard, which fills the same area.
            this.pboxHelp.Location = new Point(5, this.ClientSize.Height - (this.pboxHelp.Height + 4));
            this.pboxHelp.BringToFront();
        }

        /// <summary>
        /// Runs when ESC is pressed, since this hidden 1x1 button is the form's CancelButton; on
        /// "No" the wizard stays open.
        /// </summary>
        private void btnFormCancel_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes == MessageBoxVision.Show(CResources.GetResourceString("HelpFrmWizard_MsgEsc", "Are you sure? All the input data will be lost"), CResources.GetResourceString("HelpFrmWizard_TitleEsc", "Do you want to exit from this wizard?"), MessageBoxButtons.YesNo))
            {
                // The hidden button's sender and event args are passed on unchanged to the
                // container's own cancel handler.
                ctrlWizard.BtnCancel_Click(sender, e);
            }
        }

        private void pboxHelp_Click(object sender, EventArgs e)
        {
            // Uses the runtime type, so a derived wizard asks for help under its own full type
            // name rather than this base class's.
            string strControl = GetType().FullName;
            this.ShowDynamicHelp(strControl);
        }

        private void pnlDialogMoreInfo_Expanded(object sender, EventArgs e)
        {
            // Does nothing when the container or its more-info panel is missing.
            if (null != ctrlWizard && null != ctrlWizard.PanelMoreInfo)
            {
                // Clearing first leaves a single item in the contents panel; adding
                // ctrlWizard.PanelMoreInfo there reparents it, and with no child controls only its
                // Text is shown, as the caption.
                if (ctrlWizard.PanelMoreInfo.Controls.Count > 0)
                {
                    pnlDialogMoreInfo.ContentsPanel.Controls.Clear();
                    this.pnlDialogMoreInfo.ContentsPanel.Controls.Add(ctrlWizard.PanelMoreInfo);
                }
                else
                {
                    pnlDialogMoreInfo.ContentsPanel.Controls.Clear();
                    pnlDialogMoreInfo.Caption = ctrlWizard.PanelMoreInfo.Text;
                }
            }
        }

        private void pnlDialogMoreInfo_Collapsed(object sender, EventArgs e)
        {
        }

        private void ctrlWizard_Back(object sender, EventArgs e)
        {
            this.OnBack();
        }

        private void ctrlWizard_ValidateFinish(object sender, CancelEventArgs e)
        {
            this.OnValidateFinish(e);
        }

        private void ctrlWizard_Finish(object sender, EventArgs e)
        {
            this.OnFinish();
        }

        private void ctrlWizard_Next(object sender, EventArgs e)
        {
            this.OnNext();
        }

        private void ctrlWizard_PageChanged(object sender, PageChangeEventArgs e)
        {
            // Visibility is updated before OnPageChanged, so overrides already see the panel in
            // its new state.
            ShowHidePanel();
            this.OnPageChanged(e);
        }

        private void ShowHidePanel()
        {
            // The placeholder text is blanked before the visibility test, so a page that keeps the
            // default text does not count as having more info.
            if (ctrlWizard.PanelMoreInfo.Text == "Add to this panel 'More Info' for the page")
                ctrlWizard.PanelMoreInfo.Text = string.Empty;

            // For example, no controls plus the placeholder blanked above give false, which hides
            // the panel.
            if (null != ctrlWizard && null != ctrlWizard.PanelMoreInfo)
                this.MoreInfo.Visible = ((ctrlWizard.PanelMoreInfo.Controls.Count > 0)
                    || (ctrlWizard.PanelMoreInfo.Text != string.Empty));
        }

        protected virtual void OnBack(){}
        /// <summary>
        /// Receives the same CancelEventArgs the container raised, so a change to Cancel made here
        /// is visible to the container once the event returns.
        /// </summary>
        protected virtual void OnValidateFinish(CancelEventArgs e) { 
        }
        protected virtual void OnFinish(){}
        protected virtual void OnNext() { }
        protected virtual void OnPageChanged(PageChangeEventArgs e) {
        }
    }
}
