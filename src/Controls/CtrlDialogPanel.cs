/*
 * Implements a balloon-style dialog that sits as a 10-pixel strip at the top of its parent and
 * expands to fill most of the parent. A click on the small guide panel calls ToggleCollapse.
 * ToggleCollapse decides from the current height whether to expand or collapse, raises Expanded or
 * Collapsed first, then shows or hides pnlMain and resizes the control. The constructor attaches
 * the virtual OnExpand and OnCollapse to those events, so subclasses react by overriding them.
 * Callers position the control with AdjustToParent, and ContentsPanel lets them swap in their own
 * content panel.
 */
namespace Vision.Forms.Controls
{
    using DevComponents.DotNetBar;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Cuadro de dialogo tipo globo.
    /// </summary>
    public class CtrlDialogPanel : UserControl
    {
        #region Events

        /// <summary>
        /// Evento para expandir el control.
        /// </summary>
        public event EventHandler Expanded;

        /// <summary>
        /// Evento para contraer el control.
        /// </summary>
        public event EventHandler Collapsed;
        #endregion

        #region Properties
        /// <summary>
        /// Panel principal de contenido (PanelEx).
        /// </summary>
        public PanelEx ContentsPanel
        {
            get { return pnlContents; }
            set
            {
                // The new panel takes the old one's place and anchoring in pnlMain.
                value.Bounds = pnlContents.Bounds;
                value.Anchor = pnlContents.Anchor;
                // Removing the old panel from pnlMain and adding the replacement keeps a single
                // content panel inside it; the old panel is not disposed here.
                pnlMain.Controls.Remove(pnlContents);
                pnlMain.Controls.Add(value);
                pnlContents = value;
            }
        }

        /// <summary>
        /// Titulo del control.
        /// </summary>
        public string Caption
        {
            get
            {
                // Caption is the text drawn inside the content panel itself, while Title is the
                // bold label above the separator line.
                return pnlContents.Text;
            }
            set
            {
                pnlContents.Text = value;
            }
        }

        /// <summary>
        /// Titulo del control.
        /// </summary>
        public string Title
        {
            get
            {
                return lblTitle.Text;
            }
            set
            {
                lblTitle.Text = value;
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        public CtrlDialogPanel()
        {
            InitializeComponent();

            // Starts collapsed at 10 pixels; ToggleCollapse treats any height of 50 or less as
            // collapsed.
            this.Height = 10;

            // Subscribing the virtual handlers here also gives both events a handler when
            // ToggleCollapse raises them.
            Expanded += new EventHandler(OnExpand);
            Collapsed += new EventHandler(OnCollapse);
        }
        #endregion

        #region Events for objects

        /// <summary>
        /// Cuando el panel se colapsa
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlGuide_Click(object sender, EventArgs e)
        {
            // The visibility set here is overwritten by ToggleCollapse, which hides pnlMain again
            // when the click collapses the dialog.
            pnlMain.Visible = true;
            ToggleCollapse();
        }

        /// <summary>
        /// Evento para cuando el panel se colapsa.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnCollapse(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Evento que se invoca cuando se expande el panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnExpand(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Ajusta el control al padre.
        /// </summary>
        public void AdjustToParent()
        {
            // Without a parent nothing happens.
            if (this.Parent != null)
            {
                int margin = 20;
                this.Height = 10;
                // Leaves a 20-pixel margin on each side: a 500-pixel-wide parent gives a width of
                // 460 at x = 20, y = 0, and a collapsed height of 10. The anchors then keep that
                // margin as the parent resizes.
                this.Width = this.Parent.Width - 2 * margin;
                this.Location = new Point(margin, 0);
                this.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                this.BringToFront();
            }
        }
        #endregion

        #region Support methods

        /// <summary>
        /// Actualiza el estado del panel entre expandido y colapsado.
        /// </summary>
        public void ToggleCollapse()
        {
            // A height of 50 or less counts as collapsed, so a 10-pixel strip expands and anything
            // taller collapses.
            bool mustExpand = this.Height <= 50;
            EventArgs e = new EventArgs();

            if (mustExpand)
            {
                // Listeners run before pnlMain or the height changes, so they still see the
                // control at its old size.
                Expanded(this, e);
            }
            else
            {
                Collapsed(this, e);
            }
            pnlMain.Visible = mustExpand;
            if (mustExpand)
            {
                // Fills the parent from the control's top down to 25 pixels above the parent's
                // bottom edge; for example, parent height 400 and Top 0 give a height of 375.
                this.Height = this.Parent.Height - this.Top - 25;
            }
            else
            {
                this.Height = 10;
            }

            // A sibling named pboxHelp, if present, is hidden while the dialog is open and shown
            // again when it collapses.
            if (this.Parent.Controls.ContainsKey("pboxHelp"))
                this.Parent.Controls["pboxHelp"].Visible = !mustExpand;
        }

        /// <summary>
        /// Actualiza el estado del panel entre expandido y colapsado.
        /// </summary>
        private void ToggleCollapsePanel()
        {
            // Animated counterpart of ToggleCollapse that raises no events; it is brought to the
            // front so the growing panel draws over its siblings.
            this.BringToFront();

            bool mustExpand = this.Height <= 50;

            // pnlMain becomes visible before growing, and on collapse it is hidden only after
            // shrinking, so the contents stay in view during the animation.
            if (mustExpand)
                pnlMain.Visible = mustExpand;

            // Runs eleven steps of decreasing size, i * 10 pixels each (100, 90, ... 0), with a 20
            // ms pause between them; together the steps move the height by at most 550 pixels.
            // Growing stops once the height reaches the parent's height minus Top, then snaps to
            // 25 pixels short of it; shrinking stops at 50 or less and snaps to 10.
            for (int i = 10; i >= 0; i--)
            {
                if (mustExpand)
                {
                    if (this.Height >= this.Parent.Height - this.Top)
                    {
                        this.Height = this.Parent.Height - this.Top - 25;
                        break;
                    }
                    this.Height += i * 10;
                }
                else
                {
                    if (this.Height <= 50)
                    {
                        this.Height = 10;
                        break;
                    }
                    this.Height -= i * 10;
                }
                Thread.Sleep(20);
            }

            if (!mustExpand)
                pnlMain.Visible = mustExpand;
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code

        private IContainer components;

        private PanelEx pnlMain;
        private PanelEx pnlContents;
        private PanelEx pnlGuide;
        private UltraLabel lblTitle;
        private UltraLabel ultraLabel1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlDialogPanel));
            this.pnlMain = new DevComponents.DotNetBar.PanelEx();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.lblTitle = new Infragistics.Win.Misc.UltraLabel();
            this.pnlContents = new DevComponents.DotNetBar.PanelEx();
            this.pnlGuide = new DevComponents.DotNetBar.PanelEx();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlMain.CanvasColor = System.Drawing.Color.Transparent;
            this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlMain.Controls.Add(this.ultraLabel1);
            this.pnlMain.Controls.Add(this.lblTitle);
            this.pnlMain.Controls.Add(this.pnlContents);
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(235, 158);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.Alpha = ((byte)(150));
            this.pnlMain.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlMain.Style.BackColor2.Alpha = ((byte)(150));
            this.pnlMain.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlMain.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.TabIndex = 0;
            this.pnlMain.Visible = false;
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ultraLabel1.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Etched;
            this.ultraLabel1.Location = new System.Drawing.Point(9, 25);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(214, 1);
            this.ultraLabel1.TabIndex = 5;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(9, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(214, 22);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Dialog Title";
            // 
            // pnlContents
            // 
            this.pnlContents.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlContents.AutoScroll = true;
            this.pnlContents.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlContents.CanvasColor = System.Drawing.Color.Transparent;
            this.pnlContents.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlContents.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlContents.Location = new System.Drawing.Point(6, 33);
            this.pnlContents.Name = "pnlContents";
            this.pnlContents.Size = new System.Drawing.Size(217, 118);
            this.pnlContents.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlContents.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlContents.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlContents.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlContents.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlContents.Style.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlContents.Style.ForeColor.Color = System.Drawing.SystemColors.WindowText;
            this.pnlContents.Style.GradientAngle = 90;
            this.pnlContents.Style.LineAlignment = System.Drawing.StringAlignment.Near;
            this.pnlContents.Style.WordWrap = true;
            this.pnlContents.TabIndex = 4;
            this.pnlContents.Text = resources.GetString("pnlContents.Text");
            // 
            // pnlGuide
            // 
            this.pnlGuide.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.pnlGuide.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGuide.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlGuide.Location = new System.Drawing.Point(180, 158);
            this.pnlGuide.Name = "pnlGuide";
            this.pnlGuide.Size = new System.Drawing.Size(44, 8);
            this.pnlGuide.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGuide.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlGuide.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlGuide.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlGuide.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlGuide.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlGuide.Style.BackgroundImage")));
            this.pnlGuide.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGuide.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGuide.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlGuide.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGuide.Style.GradientAngle = 90;
            this.pnlGuide.TabIndex = 1;
            this.pnlGuide.Click += new System.EventHandler(this.pnlGuide_Click);
            // 
            // CtrlDialogPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlGuide);
            this.Controls.Add(this.pnlMain);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CtrlDialogPanel";
            this.Size = new System.Drawing.Size(236, 167);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
