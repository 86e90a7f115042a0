namespace Vision.Forms.ProgressStatus
{
    partial class CtrlProgressBar
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlProgressBar));
            this.PnlProgress = new Vision.Forms.Controls.CTransparentPanel();
            this.pnlBackPanel = new DevComponents.DotNetBar.PanelEx();
            this.PnlOtherMessage = new Vision.Forms.Controls.CTransparentPanel();
            this.lblDetails = new DevComponents.DotNetBar.LabelX();
            this.TxtBoardResume = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.TxtBoardDetail = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.PnlPrincipalMessage = new Vision.Forms.Controls.CTransparentPanel();
            this.ultraProgressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.ultraLabel = new DevComponents.DotNetBar.LabelX();
            this.tmrTimer = new System.Windows.Forms.Timer(this.components);
            this.PnlProgress.SuspendLayout();
            this.pnlBackPanel.SuspendLayout();
            this.PnlOtherMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtBoardResume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtBoardDetail)).BeginInit();
            this.PnlPrincipalMessage.SuspendLayout();
            this.SuspendLayout();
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
            this.lblDetails.Name = "lblDetails";
            // 
            // TxtBoardResume
            // 
            this.TxtBoardResume.AlwaysInEditMode = true;
            resources.ApplyResources(this.TxtBoardResume, "TxtBoardResume");
            this.TxtBoardResume.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio2005;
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
            this.TxtBoardDetail.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio2005;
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
            this.ultraProgressBar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraProgressBar.Name = "ultraProgressBar";
            this.ultraProgressBar.Value = 45;
            // 
            // ultraLabel
            // 
            resources.ApplyResources(this.ultraLabel, "ultraLabel");
            this.ultraLabel.Name = "ultraLabel";
            this.ultraLabel.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.ultraLabel.WordWrap = true;
            // 
            // tmrTimer
            // 
            this.tmrTimer.Tick += new System.EventHandler(this.tmrTimer_Tick);
            // 
            // CtrlProgressBar
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.PnlProgress);
            this.Name = "CtrlProgressBar";
            resources.ApplyResources(this, "$this");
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

        private Vision.Forms.Controls.CTransparentPanel PnlProgress;
        private DevComponents.DotNetBar.PanelEx pnlBackPanel;
        private DevComponents.DotNetBar.Controls.ProgressBarX ultraProgressBar;
        private DevComponents.DotNetBar.LabelX ultraLabel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor TxtBoardResume;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor TxtBoardDetail;
        private Vision.Forms.Controls.CTransparentPanel PnlPrincipalMessage;
        private Vision.Forms.Controls.CTransparentPanel PnlOtherMessage;
        private DevComponents.DotNetBar.LabelX lblDetails;
        private System.Windows.Forms.Timer tmrTimer;
    }
}
