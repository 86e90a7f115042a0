using System;
using System.Windows.Forms;

namespace Vision.Forms
{
    /// <summary>
    /// This interface serves to enable an daado control
    /// to interact with the host dialog, a FormPlain
    /// </summary>
    public interface IDialogControl
    {
        /// <summary>
        /// Evaluates all fields of the dialog, and will possibly display some error text
        /// in the error control.
        /// </summary>
        bool ValidateControl();

        /// <summary>
        /// One possible host (FormPlain) auxiliary button redirects the clicking here.
        /// </summary>
        /// <returns>
        /// Returns a DialogResult for the host to act upon, possibly closing the dialog.
        /// </returns>
        DialogResult AuxiliaryButtonClicked();
    }

    /// <summary>
    /// Delegate that is handled by flows in order to show
    /// a specific daado control as dialog
    /// </summary>
    /// <returns>
    /// async call with the dialog's DialogResult, which will be returned
    /// by Visualizer.StartFlowDialog
    /// </returns>
    public delegate DialogResult ShowDialogDelegate();
}
