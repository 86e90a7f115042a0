using System;

namespace Vision.Forms.ProgressStatus
{
    /// <summary>
    /// Represents the messages to show when an execution ends
    /// </summary>
    [Flags]
    public enum EMessagesToShow
    {
        /// <summary>
        /// No message
        /// </summary>
        None = 0,
        /// <summary>
        /// Message on success
        /// </summary>
        SuccessMessage = 1,
        /// <summary>
        /// Message on error
        /// </summary>
        ErrorMessage = 2,
        /// <summary>
        /// Message on cancel
        /// </summary>
        CancelMessage = 4
    }
}
