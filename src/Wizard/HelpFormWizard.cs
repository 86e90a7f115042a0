using System;
using System.ComponentModel;
using System.Windows.Forms;
using Vision.Forms.Controls;
using Vision.Forms.Wizard.Controller;
using Vision.Forms.Wizard.View;
using Vision.Util.String;

namespace Vision.Forms.Wizard
{
    /// <summary>
    /// Wizard form: hosts the wizard control run by a controller, a collapsible "More Info" panel
    /// fed by the current page, and a hidden ESC button that cancels through the wizard control
    /// once the user confirms. The help icon is the one of HelpForm.
    /// </summary>
    public class HelpFormWizard : HelpForm
    {
        protected CtrlWizard ctrlWizard;
        protected CtrlDialogPanel pnlDialogMoreInfo;
        protected Button btnFormCancel;

        /// <summary>
        /// Joins the controller to this form and to the wizard control before the control loads,
        /// since its Load starts on the controller's first page.
        /// </summary>
        public HelpFormWizard(IWizardController controller)
        {
            InitializeComponent();

            // ESC is answered by the button's Click alone: the DialogResult that CancelButton gives
            // it would close the form before the user has confirmed.
            this.btnFormCancel.DialogResult = DialogResult.None;
            this.pnlDialogMoreInfo.Expanded += new EventHandler(pnlDialogMoreInfo_Expanded);
            this.ctrlWizard.PageChangedInternal += new EventHandler<PageChangeEventArgs>(ctrlWizard_PageChangedInternal);

            controller.Initialize(this);
            this.ctrlWizard.Initialize(controller);
        }

        /// <summary>
        /// Gets the wizard control
        /// </summary>
        [Browsable(false)]
        public CtrlWizard WizardControl
        {
            get { return ctrlWizard; }
        }

        private void InitializeComponent()
        {
            this.ctrlWizard = new Vision.Forms.Wizard.View.CtrlWizard();
            this.btnFormCancel = new System.Windows.Forms.Button();
            this.pnlDialogMoreInfo = new Vision.Forms.Controls.CtrlDialogPanel();
            this.SuspendLayout();
            // 
            // ctrlWizard
            // 
            this.ctrlWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlWizard.Location = new System.Drawing.Point(0, 10);
            this.ctrlWizard.Name = "ctrlWizard";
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
            this.btnFormCancel.Click += new System.EventHandler(this.btnFormCancel_Click);
            // 
            // pnlDialogMoreInfo
            // 
            this.pnlDialogMoreInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDialogMoreInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlDialogMoreInfo.Name = "pnlDialogMoreInfo";
            this.pnlDialogMoreInfo.Size = new System.Drawing.Size(692, 10);
            this.pnlDialogMoreInfo.TabIndex = 9;
            this.pnlDialogMoreInfo.Title = "More Info";
            // 
            // HelpFormWizard
            // 
            this.CancelButton = this.btnFormCancel;
            this.ClientSize = new System.Drawing.Size(692, 447);
            this.Controls.Add(this.ctrlWizard);
            this.Controls.Add(this.pnlDialogMoreInfo);
            this.Controls.Add(this.btnFormCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HelpFormWizard";
            this.Load += new System.EventHandler(this.HelpFormWizard_Load);
            this.ResumeLayout(false);
        }

        private void HelpFormWizard_Load(object sender, EventArgs e)
        {
            this.pnlDialogMoreInfo.AdjustToParent();
        }

        /// <summary>
        /// Runs when ESC is pressed, since this hidden 1x1 button is the form's CancelButton.
        /// </summary>
        private void btnFormCancel_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes == MessageBoxVision.Show(CResources.GetResourceString("HelpFrmWizard_MsgEsc", "Are you sure? All the input data will be lost"), CResources.GetResourceString("HelpFrmWizard_TitleEsc", "Do you want to exit from this wizard?"), MessageBoxButtons.YesNo))
            {
                ctrlWizard.BtnCancel_Click(sender, e);
            }
        }

        private void pnlDialogMoreInfo_Expanded(object sender, EventArgs e)
        {
            // When the page supplies controls, its panel is moved into the dialog panel; otherwise
            // only its text is shown as the caption.
            pnlDialogMoreInfo.ContentsPanel.Controls.Clear();
            if (ctrlWizard.PanelMoreInfo.Controls.Count > 0)
                pnlDialogMoreInfo.ContentsPanel.Controls.Add(ctrlWizard.PanelMoreInfo);
            else
                pnlDialogMoreInfo.Caption = ctrlWizard.PanelMoreInfo.Text;
        }

        /// <summary>
        /// The "More Info" panel is shown only when the current page put controls or text in it;
        /// the page's placeholder text counts as empty.
        /// </summary>
        private void ctrlWizard_PageChangedInternal(object sender, PageChangeEventArgs e)
        {
            if (ctrlWizard.PanelMoreInfo.Text == "Add to this panel 'More Info' for the page")
                ctrlWizard.PanelMoreInfo.Text = string.Empty;

            pnlDialogMoreInfo.Visible = ctrlWizard.PanelMoreInfo.Controls.Count > 0
                || ctrlWizard.PanelMoreInfo.Text != string.Empty;
        }
    }
}
