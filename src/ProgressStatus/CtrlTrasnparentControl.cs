using System;
using System.Windows.Forms;

namespace Vision.Forms.ProgressStatus
{
    /// <summary>
    /// Represents a transparent control. It's used to allow user mouse intercepter
    /// messages, while the autoprogress is running
    /// </summary>
    public partial class CtrlTrasnparentControl : UserControl
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CtrlTrasnparentControl"/> class.
        /// </summary>
        public CtrlTrasnparentControl()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Protected methods

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds an extended window style bit to the cover control's window.
                cp.ExStyle |= 0x20;
                return cp;
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.PaintBackground"></see> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.PaintEventArgs"></see> that contains the event data.</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Raises the Move event.
        /// </summary>
        /// <param name="e">Event arguments</param>
        /// <remarks>Recreates the control handle.</remarks>
        protected override void OnMove(EventArgs e)
        {
            // Base OnMove is not called, so the Move event is never raised for this control.
            this.RecreateHandle();
        }

        #endregion
    }
}
