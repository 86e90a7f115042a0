/*
 * FrmFormContainer is the host window used by both managers. It is filled by a single
 * CtrlFormContainer whose CloseParentForm is true, so the window closes once its last tab closes.
 * Its layout comes from its resources.
 */
using DevComponents.DotNetBar;

namespace Vision.Forms
{
    internal class FrmFormContainer : Office2007Form
    {
        /// <summary>
        /// Public so that the managers can add forms through it directly.
        /// </summary>
        public CtrlFormContainer CtrlTabContainer;
        private System.ComponentModel.Container components = null;
        public FrmFormContainer()
        {
            InitializeComponent();
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
                System.GC.SuppressFinalize(this);
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFormContainer));
            this.CtrlTabContainer = new CtrlFormContainer();
            this.SuspendLayout();
            // 
            // CtrlTabContainer
            // 
            resources.ApplyResources(this.CtrlTabContainer, "CtrlTabContainer");
            this.CtrlTabContainer.CloseParentForm = true;
            this.CtrlTabContainer.Name = "CtrlTabContainer";
            // 
            // FrmFormContainer
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.CtrlTabContainer);
            this.Name = "FrmFormContainer";
            this.ResumeLayout(false);
        }
        #endregion


    }

}
