/*
 * Runs a caller-supplied action on a generic background worker while a ProgressStatusView shows
 * its progress, then reports the outcome. The constructor binds a new ProgressStatusObservable to
 * the view's progress bar. It also creates a ProgressStatusWorkerObserver, which turns model
 * notifications into worker ProgressChanged events that refresh the bar. RunWorkerAsync stores
 * which result messages to show, prepares the view and starts the worker. On completion the
 * observer is unsubscribed, Result is built and the view finalized; then the chosen message box is
 * shown and the finish or cancel callback is invoked.
 */
using System;

using BizAgi.Commons;
using BizAgi.Commons.ProgressStatus;
using BizAgi.Commons.Patterns;

namespace Vision.Forms.ProgressStatus
{
	public class ExecutionManager<TArgument>
	{
		/// <summary>
		/// Milliseconds used as the model's NotifyInterval in the constructor (200 ms).
		/// </summary>
		const int NotifyProgressInterval = 200;

		GenericBackgroundWorker.BackgroundWorker<TArgument, IProgressStatus, bool> _backgroundWorker;

		ProgressStatusObservable _progressModel;
		ProgressStatusView _progressView;
		ProgressStatusWorkerObserver<TArgument, bool> _progressObserver;

		ExecuteDelegate<TArgument> _executeDelegate;
		NotifyFinishDelegate _onFinishDelegate;
		NotifyCancelDelegate _onCancelDelegate;

		/// <summary>
		/// UI culture of the thread that built the manager; BackgroundWorker_DoWork reapplies it to
		/// the worker thread so the delegate runs under the same culture.
		/// </summary>
		System.Globalization.CultureInfo _currentUICulture;

		/// <summary>
		/// These flags are set on each RunWorkerAsync call and read only later, by
		/// RunWorkerFinished and RunWorkerCanceled, once the worker completes.
		/// </summary>
		bool _showSuccessMessage;
		bool _showErrorMessage;
		bool _showCancelMessage;

		/// <summary>
		/// Null until the worker completes or starting it fails; it then holds the success flag and
		/// any exception.
		/// </summary>
		ExecutionManagerCompletedResult _result;

		public IProgressStatus ProgressModel { get { return _progressModel; } }
		public ProgressStatusView ProgressView { get { return _progressView; } }	
		public ExecuteDelegate<TArgument> ExecuteDelegate { get { return _executeDelegate; } }
		public NotifyFinishDelegate OnFinishDelegate { get { return _onFinishDelegate; } }
		public NotifyCancelDelegate OnCancelDelegate { get { return _onCancelDelegate; } }
		public ExecutionManagerCompletedResult Result { get { return _result; } }

		private ExecutionManager()
		{	
		}

		public ExecutionManager(ExecuteDelegate<TArgument> executeDelegate, ProgressStatusView progressView)
			: this(executeDelegate, null, null, progressView)
		{
		}

		public ExecutionManager(ExecuteDelegate<TArgument> executeDelegate, NotifyFinishDelegate onFinishDelegate, ProgressStatusView progressView)
			: this(executeDelegate, onFinishDelegate, null, progressView)
		{
		}

		/// <summary>
		/// progressView must not be null, because its progress bar is given the model below. The
		/// finish and cancel callbacks may be null and are then skipped on completion.
		/// </summary>
		public ExecutionManager(ExecuteDelegate<TArgument> executeDelegate, NotifyFinishDelegate onFinishDelegate, NotifyCancelDelegate onCancelDelegate, ProgressStatusView progressView)
		{	
			_executeDelegate = executeDelegate;

			_onFinishDelegate = onFinishDelegate;
			_onCancelDelegate = onCancelDelegate;
		  
			_progressModel = new ProgressStatusObservable();
			_progressModel.IsNotifyEnabled = true;
			_progressModel.NotifyInterval = new TimeSpan(0, 0, 0, 0, NotifyProgressInterval);

			_progressView = progressView;
			_progressView.ProgressBarControl.Model = _progressModel;
			_currentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;

			_backgroundWorker = new GenericBackgroundWorker.BackgroundWorker<TArgument, IProgressStatus, bool>();
			
			_backgroundWorker.WorkerReportsProgress = true;
			_backgroundWorker.WorkerSupportsCancellation = false;

			_backgroundWorker.DoWork += BackgroundWorker_DoWork;
			_backgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
			_backgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;

			// The observer subscribes to the model as it is built, so from here on model
			// notifications become ReportProgress calls that reach
			// BackgroundWorker_ProgressChanged.
			_progressObserver = new ProgressStatusWorkerObserver<TArgument,bool>(_backgroundWorker, _progressModel);
		}

		/// <summary>
		/// Runs on the worker thread. A missing delegate throws before the pause, so no work is
		/// attempted.
		/// </summary>
		void BackgroundWorker_DoWork(object sender, GenericBackgroundWorker.DoWorkEventArgs<TArgument, bool> args)
		{
			if (_executeDelegate == null)
			{
				throw new NullReferenceException("ExecuteDelegate");
			}

			//Wait for a little to give a try to render form/userControl related with progress
			System.Threading.Thread.Sleep(1000);

			// The current thread id, changes inside this method
			System.Threading.Thread.CurrentThread.CurrentUICulture = _currentUICulture;
			// The delegate gets the shared model and drives the bar by updating it.
			_executeDelegate.Invoke(args.Argument, _progressModel);
		}

		private void BackgroundWorker_ProgressChanged(object sender, GenericBackgroundWorker.ProgressChangedEventArgs<IProgressStatus> e)
		{
			_progressView.ProgressBarControl.RegisterProgressChange();
		}

		/// <summary>
		/// Unsubscribing first keeps progress reports from reaching a view that is about to be
		/// finalized. Success is true only when the run was neither cancelled nor failed:
		/// Cancelled=false with Error=null gives true, and any non-null Error gives false.
		/// </summary>
		private void BackgroundWorker_RunWorkerCompleted(object sender, GenericBackgroundWorker.RunWorkerCompletedEventArgs<bool> args)
		{
			_progressObserver.Unsubscribe();

			// Assemble completed result.
			_result = new ExecutionManagerCompletedResult(!args.Cancelled && args.Error == null, args.Error);

			// Finalize progress status.
			_progressView.FinalizeViewExecution();

			if (args.Cancelled)
			{
				RunWorkerCanceled();
			}
			else
			{				
				RunWorkerFinished();
			}
		}

		private void RunWorkerFinished()
		{  
			// Outcome and flag must match, so a failed run with only SuccessMessage requested
			// shows nothing. On this path a failure means args.Error was non-null, so
			// ExecptionError.Message can be read.
			if (_result.Success && _showSuccessMessage ||
			    !_result.Success && _showErrorMessage)
			{
				UtilCommon.Assert(!_progressView.ParentForm.InvokeRequired);

				string messageText = _result.Success ? "Process terminated successfully." : 
					String.Format("Error ocurred. {0}", _result.ExecptionError.Message);

				MessageBoxVision.Show(_progressView.ParentForm,
					messageText, "Process result ...",
					System.Windows.Forms.MessageBoxButtons.OK,
					_result.Success ? System.Windows.Forms.MessageBoxIcon.Information : System.Windows.Forms.MessageBoxIcon.Error);
			}

			// Runs whether or not a message was shown.
			if (_onFinishDelegate != null)
			{
				_onFinishDelegate.Invoke(_result);
			}
		}

		private void RunWorkerCanceled()
		{
			if (_showCancelMessage)
			{
				UtilCommon.Assert(!_progressView.ParentForm.InvokeRequired);

				// A cancellation may carry no exception, so the message then ends with an empty
				// suffix.
				string messageText = String.Format("Process was cancelled. {0}", _result.ExecptionError != null ? _result.ExecptionError.Message : String.Empty);

				MessageBoxVision.Show(_progressView.ParentForm,
					messageText, "Process cancelled ...",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Warning);
			}

			if (_onCancelDelegate != null)
			{
				_onCancelDelegate.Invoke();
			}
		}

		public void RunWorkerAsync(TArgument argument)
		{
			RunWorkerAsync(argument, EMessagesToShow.None, false);
		}

		public void RunWorkerAsync(TArgument argument, bool useProgressBarLoopMode)
		{
			RunWorkerAsync(argument, EMessagesToShow.None, useProgressBarLoopMode);
		}

		public void RunWorkerAsync(TArgument argument, EMessagesToShow messagesToShow )
		{
			RunWorkerAsync(argument, messagesToShow, false);
		}

		/// <summary>
		/// Each flag is tested by masking, so combined values work. For example, SuccessMessage |
		/// ErrorMessage sets the first two booleans and leaves showCancelMessage false.
		/// </summary>
		public void RunWorkerAsync(TArgument argument, EMessagesToShow messagesToShow, bool useProgressBarLoopMode)
		{
			bool showSuccessMessage =  (messagesToShow & EMessagesToShow.SuccessMessage) == EMessagesToShow.SuccessMessage;
			bool showErrorMessage = (messagesToShow & EMessagesToShow.ErrorMessage) == EMessagesToShow.ErrorMessage;
			bool showCancelMessage = (messagesToShow & EMessagesToShow.CancelMessage) == EMessagesToShow.CancelMessage;

			RunWorkerAsync(argument, showSuccessMessage, showErrorMessage, showCancelMessage, useProgressBarLoopMode);
		}

		/// <summary>
		/// Order matters in modal mode: InitializeViewForExecution calls ShowDialog, which blocks
		/// until FinalizeViewExecution closes the form, so the worker has to be started first. An
		/// embedded bar is set up before the start so it is running when the work begins.
		/// </summary>
		private void RunWorkerAsync(TArgument argument, bool showSuccessMessage, bool showErrorMessage, bool showCancelMessage, bool useProgressBarLoopMode)
		{
			try
			{
				_showSuccessMessage = showSuccessMessage;
				_showErrorMessage = showErrorMessage;
				_showCancelMessage = showCancelMessage;
				
				if (useProgressBarLoopMode)
				{
					// Loop mode is only switched on here; passing false leaves the model's mode as
					// it was.
					_progressModel.InitializeInInfiniteLoopMode();
				}

				if (!_progressView.UseModalForm)
				{
					_progressView.InitializeViewForExecution();
				}

				_backgroundWorker.RunWorkerAsync(argument);
				
				if (_progressView.UseModalForm)
				{
					_progressView.InitializeViewForExecution();
				}
			}
			catch (Exception ex)
			{
				// Any failure during start-up, including one from the view, is wrapped, recorded
				// as a failed Result and rethrown to the caller.
				Exception exWrapped = new ApplicationException(String.Format("Error ocurred starting background operation: {0}", ex.Message), ex);
				_result = new ExecutionManagerCompletedResult(false, exWrapped);

				throw exWrapped;
			}
		}
	}
}
