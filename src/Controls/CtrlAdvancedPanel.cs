/*
 * Provides an expandable group box whose header shows one of two captions depending on whether it
 * is expanded. The constructor loads both captions from the control's localized resources.
 * OnPanelInitialized then applies a transparent look, Office 2007 header colours and a draw filter
 * that suppresses the focus rectangle, and writes the first caption. After that, every
 * ExpandedStateChanged event and every change to HideText or AdvancedText goes through SetText, so
 * the caption follows the current state. Clicking the header toggles expansion, as configured in
 * InitializeComponent.
 */
namespace Vision.Forms.Controls
{
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    /// <summary>
    /// Panel expandible.
    /// </summary>
    public class CtrlAdvancedPanel : UltraExpandableGroupBox
    {
        #region Fields
        /// <summary>
        /// Built-in captions; the constructor replaces both with the resource strings stored under
        /// AdvancedPanel_Hide and AdvancedPanel_Advanced.
        /// </summary>
        private string m_sHideText = "Hide";
        private string m_sAdvancedText = "Advanced";
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        #endregion

        #region Properties
        /// <summary>
        /// Texto para ocultar opciones avanzadas.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string HideText
        {
            get
            {
                return this.m_sHideText;
            }
            // Hidden from the designer and not serialized, so the value comes from resources at
            // run time; setting it re-runs SetText so an expanded panel shows the new text at
            // once.
            set
            {
                this.m_sHideText = value;
                SetText();
            }
        }

        /// <summary>
        /// Texto para mostrar las opciones avanzadas.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AdvancedText
        {
            get
            {
                return this.m_sAdvancedText;
            }
            // Same pattern as HideText, but a new value is only visible while the panel is
            // collapsed, since SetText picks this caption only in that state.
            set
            {
                this.m_sAdvancedText = value;
                SetText();
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        public CtrlAdvancedPanel()
        {
            // Inicializa los componenetes
            InitializeComponent();

            // Inicializa el recurso a nivel de este control
            ComponentResourceManager lang = new ComponentResourceManager(typeof(CtrlAdvancedPanel));

            // Parametros por defecto
            this.ExpansionIndicatorCollapsed = Properties.Resources.Show;
            this.ExpansionIndicatorExpanded = Properties.Resources.Hide;
            this.BorderStyle = GroupBoxBorderStyle.FormCompleteOffice;
            this.HeaderPosition = GroupBoxHeaderPosition.TopLeft;

            // Obtiene los textos
            m_sHideText = lang.GetString("AdvancedPanel_Hide");
            // The fields are assigned directly rather than through the properties, so SetText is
            // not called here; the caption is first written when OnPanelInitialized or an
            // expansion change calls SetText.
            m_sAdvancedText = lang.GetString("AdvancedPanel_Advanced");
        }
        #endregion

        #region Event members
        /// <summary>
        /// Wired to ExpandedStateChanged in InitializeComponent, so each change of expansion swaps
        /// the caption.
        /// </summary>
        private void AdvancedPanel_ExpandedStateChanged(object sender, EventArgs e)
        {
            SetText();
        }

        /// <summary>
        /// Runs once the group box's panel exists; the new Appearance with both back colours
        /// transparent lets the parent show through the box.
        /// </summary>
        protected override void OnPanelInitialized()
        {
            base.OnPanelInitialized();
            Infragistics.Win.Appearance app = new Infragistics.Win.Appearance();
            app.BackColor = Color.Transparent;
            app.BackColor2 = Color.Transparent;
            this.Appearance = app;

            // Header text uses the Office 2007 button colours, with the highlight colour applied
            // on hover because hot tracking is enabled below.
            this.HeaderAppearance.ForeColor = Office2007ColorTable.Colors.ButtonForeColor;
            this.HeaderHotTrackingAppearance.ForeColor = Office2007ColorTable.Colors.ButtonForeColorHighlight;
            this.UseHotTracking = DefaultableBoolean.True;
            this.ExpandedSize = new Size(0, 0);

            // Writes the initial caption; for example, a collapsed panel shows the AdvancedText
            // resource string.
            SetText();
            // Installs the filter that skips focus-rectangle painting on this control's elements.
            DrawFilter = new NoFocusRect();
        }
        #endregion

        #region Supporting methods
        /// <summary>
        /// Modifica el texto de acuerdo al estado de expansión.
        /// </summary>
        private void SetText()
        {
            // Expanded true selects the hide caption and false selects the advanced one; nothing
            // else decides the text.
            Text = this.Expanded ? this.m_sHideText : this.m_sAdvancedText;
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlAdvancedPanel));
            this.label1 = new System.Windows.Forms.Label();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.AccessibleDescription = null;
            this.ultraExpandableGroupBoxPanel1.AccessibleName = null;
            resources.ApplyResources(this.ultraExpandableGroupBoxPanel1, "ultraExpandableGroupBoxPanel1");
            this.ultraExpandableGroupBoxPanel1.Font = null;
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            // 
            // CtrlAdvancedPanel
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.FormCompleteOffice;
            this.ExpansionIndicatorCollapsed = global::Vision.Forms.Properties.Resources.Show;
            this.ExpansionIndicatorExpanded = global::Vision.Forms.Properties.Resources.Hide;
            this.Font = null;
            this.HeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansionIndicator;
            this.ExpandedStateChanged += new System.EventHandler(this.AdvancedPanel_ExpandedStateChanged);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion 
    }

    /// <summary>
    /// Clase que elimina la visualización del foco.
    /// </summary>
    public class NoFocusRect : Infragistics.Win.IUIElementDrawFilter
    {
        /// <summary>
        /// Elimina la dibujada en pantalla
        /// </summary>
        /// <param name="drawPhase">Draw phase</param>
        /// <param name="drawParams">Draw parameters</param>
        /// <returns>True to stop all subsequent filters and default drawing of the specified phase</returns>
        public bool DrawElement(Infragistics.Win.DrawPhase drawPhase, ref Infragistics.Win.UIElementDrawParams drawParams)
        {
            // Returning true tells the control to skip its default drawing for the phase; since
            // only BeforeDrawFocus is filtered, only the focus rectangle is suppressed.
            return true;
        }

        /// <summary>
        /// Interfaz para definir el filtro
        /// </summary>
        /// <param name="drawParams">Draw parameters</param>
        /// <returns>Draw phase</returns>
        public Infragistics.Win.DrawPhase GetPhasesToFilter(ref Infragistics.Win.UIElementDrawParams drawParams)
        {
            // Limits the filter to the focus phase, so DrawElement is called only there and all
            // other painting proceeds normally.
            return Infragistics.Win.DrawPhase.BeforeDrawFocus;
        }
    }
}
