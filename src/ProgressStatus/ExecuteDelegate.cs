using BizAgi.Commons.ProgressStatus;

namespace Vision.Forms.ProgressStatus
{
    /// <summary>
    /// Represents the delegate that executes a synchronous action without params. 
    /// </summary>
    /// <param name="oProgressStatus">An IProgressStatus instance as defined in 
    /// <strong>BizAgi Interface Framework</strong></param>
    public delegate void ExecuteDelegate(IProgressStatus oProgressStatus);

    /// <summary>
    /// Represents the delegate that executes a synchronous action with params. 
    /// </summary>
    /// <typeparam name="TArgument">The argument's type in the synchronous method</typeparam>
    /// <param name="argument">The parameters to pass to the delegate method</param>
    /// <param name="oProgressStatus">An IProgressStatus instance as defined in 
    /// <strong>BizAgi Interface Framework</strong></param>
    public delegate void ExecuteDelegate<TArgument>(TArgument argument, IProgressStatus oProgressStatus);

    /// <summary>
    /// Represents the delegate that executes a synchronous action with params that return a value 
    /// </summary>
    /// <typeparam name="TArgument">The argument's type in the synchronous method</typeparam>
    /// <typeparam name="TResult">The result of the synchronous method</typeparam>
    /// <param name="argument">The parameters to pass to the delegate method</param>
    /// <param name="oProgressStatus">An IProgressStatus instance as defined in 
    /// <strong>BizAgi Interface Framework</strong></param>
    public delegate TResult ExecuteDelegate<TArgument, TResult>(TArgument argument, IProgressStatus oProgressStatus);
}
