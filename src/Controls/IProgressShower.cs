namespace Vision.Forms.Controls
{
    /// <summary>
    /// Interface for a progress shower
    /// </summary>
    public interface IProgressShower
    {
        /// <summary>
        /// Gets or sets the maximum.
        /// </summary>
        /// <value>The maximum.</value>
        int Maximum { get; set; }

        /// <summary>
        /// Gets or sets the minimum.
        /// </summary>
        /// <value>The minimum.</value>
        int Minimum { get; set; }

        /// <summary>
        /// Gets or sets the expected maximum.
        /// </summary>
        /// <value>The expected maximum.</value>
        int ExpectedMaximum { get; set; }

        /// <summary>
        /// Gets or sets the current value.
        /// </summary>
        /// <value>The current value.</value>
        int CurrentValue { get; set; }

        /// <summary>
        /// Gets or sets the step.
        /// </summary>
        /// <value>The step.</value>
        int Step { get; set; }

        /// <summary>
        /// Performs a step in the process
        /// </summary>
        void PerformStep();

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { get; set; }

        /// <summary>
        /// Gets or sets the current message.
        /// </summary>
        /// <value>The current message.</value>
        string CurrentMessage { get; set; }

        /// <summary>
        /// Gets or sets the current sub message.
        /// </summary>
        /// <value>The current sub message.</value>
        string CurrentSubMessage { get; set; }

        /// <summary>
        /// Simple Method to run the progress viewer
        /// </summary>
        /// <param name="isInfinite">if set to <c>true</c> [is infinite].</param>
        void Run(bool isInfinite);

        /// <summary>
        /// Stops the progress.
        /// </summary>
        void Stop();

        /// <summary>
        /// Gets or sets a value indicating whether [active board].
        /// </summary>
        /// <value><c>true</c> if [active board]; otherwise, <c>false</c>.</value>
        bool ActiveBoard { get; set; }

        /// <summary>
        /// Gets or sets the board message detail.
        /// </summary>
        /// <value>The board message detail.</value>
        string BoardMessageDetail { get; set; }

        /// <summary>
        /// Gets or sets the board message resume.
        /// </summary>
        /// <value>The board message resume.</value>
        string BoardMessageResume { get; set; }

        /// <summary>
        /// Gets or sets the keep history current message.
        /// </summary>
        /// <value>The keep history current message.</value>
        bool KeepHistoryCurrentMessage { get; set; }
    }
}
