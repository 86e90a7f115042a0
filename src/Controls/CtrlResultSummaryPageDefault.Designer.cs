namespace Vision.Forms.Controls
{
    partial class CtrlResultSummaryPageDefault
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.uiTxtSummary = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.pnlPageContents.SuspendLayout();
            this.tpPageContents.SuspendLayout();
            this.tpMoreInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProviderInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiTxtSummary)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPageContents
            // 
            this.pnlPageContents.Controls.Add(this.uiTxtSummary);
            this.pnlPageContents.Style.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlPageContents.Style.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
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
            // pnlMoreInfo
            // 
            this.pnlMoreInfo.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMoreInfo.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlMoreInfo.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlMoreInfo.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlMoreInfo.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlMoreInfo.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Center;
            this.pnlMoreInfo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMoreInfo.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlMoreInfo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMoreInfo.Style.GradientAngle = 90;
            // 
            // uiTxtSummary
            // 
            this.uiTxtSummary.AlwaysInEditMode = true;
            this.uiTxtSummary.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.uiTxtSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiTxtSummary.Location = new System.Drawing.Point(0, 0);
            this.uiTxtSummary.Multiline = true;
            this.uiTxtSummary.Name = "uiTxtSummary";
            this.uiTxtSummary.ReadOnly = true;
            this.uiTxtSummary.Scrollbars = System.Windows.Forms.ScrollBars.Both;
            this.uiTxtSummary.Size = new System.Drawing.Size(631, 493);
            this.uiTxtSummary.TabIndex = 4;
            this.uiTxtSummary.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // CtrlResultSummaryPageDefault
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CtrlSummaryPage";
            this.pnlPageContents.ResumeLayout(false);
            this.pnlPageContents.PerformLayout();
            this.tpPageContents.ResumeLayout(false);
            this.tpMoreInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProviderInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiTxtSummary)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinEditors.UltraTextEditor uiTxtSummary;
    }
}
