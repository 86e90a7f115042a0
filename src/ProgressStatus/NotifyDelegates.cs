namespace Vision.Forms.ProgressStatus
{
    /// <summary>
    /// Represents the delegate that notifies a cancellation
    /// </summary>
    public delegate void NotifyCancelDelegate();

    /// <summary>
    /// Represents the delegate that notifies the end of an execution
    /// </summary>
    /// <param name="result">The completed result</param>
    public delegate void NotifyFinishDelegate(ExecutionManagerCompletedResult result);

    /// <summary>
    /// Represents the delegate that notifies the end of an execution with a custom result
    /// </summary>
    /// <typeparam name="TResult">The type of the custom result</typeparam>
    /// <param name="customResult">The custom result</param>
    /// <param name="result">The completed result</param>
    public delegate void NotifyFinishDelegate<TResult>(TResult customResult, ExecutionManagerCompletedResult result);
}
