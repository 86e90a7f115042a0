using System;

namespace Vision.Forms.ProgressStatus
{
    /// <summary>
    /// Represent the completed result 
    /// </summary>
    public class ExecutionManagerCompletedResult
    {
        /// <summary>
        /// Success is false both on error and on cancellation. A cancelled result may carry a null
        /// error, so check ExecptionError before reading its message.
        /// </summary>
        private bool _success;
        private Exception _execptionError;

        /// <summary>
        /// Initializes a new instance of the ExecutionManagerCompletedResult class.
        /// </summary>
        public ExecutionManagerCompletedResult(bool success, Exception execptionError)
        {
            _success = success;
            _execptionError = execptionError;
        }

        /// <summary>
        /// Gets a value indicating whether the operation was completed successfully
        /// </summary>
        public bool Success
        {
            get { return _success; }
        }

        /// <summary>
        /// Gets the error associated with invalid result.
        /// </summary>
        public Exception ExecptionError
        {
            get { return _execptionError; }
        }
    }
}
