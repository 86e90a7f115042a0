/*
 * Runs a caller-supplied function on a generic background worker while a ProgressStatusView shows
 * progress, and hands its return value to the finish callback. The flow matches the argument-only
 * manager. A ProgressStatusObservable is bound to the view's bar, and a
 * ProgressStatusWorkerObserver forwards its notifications as worker progress events.
 * RunWorkerAsync records the message flags, prepares the view and starts the worker. The
 * completion handler unsubscribes the observer, builds Result and finalizes the view; it then
 * shows the selected message and calls either the finish callback, with the worker's result and
 * Result, or the cancel callback.
 */
using System;

using BizAgi.Commons;
using BizAgi.Commons.ProgressStatus;
using BizAgi.Commons.Patterns;

namespace Vision.Forms.ProgressStatus
{
	public class ExecutionManager<TArgument, TResult>
	{
		/// <summary>
		/// Milliseconds used as the model's NotifyInterval in the constructor (200 ms).
		/// </summary>
		const int NotifyProgressInterval = 200;

		GenericBackgroundWorker.BackgroundWorker<TArgument, IProgressStatus, TResult> _backgroundWorker;

		ProgressStatusObservable _progressModel;
		ProgressStatusView _progressView;
		ProgressStatusWorkerObserver<TArgument, TResult> _progressObserver;

		ExecuteDelegate<TArgument, TResult> _executeDelegate;
		NotifyFinishDelegate<TResult> _onFinishDelegate;
		NotifyCancelDelegate _onCancelDelegate;

		/// <summary>
		/// UI culture captured when the manager is constructed; reapplied on the worker thread
		/// before the delegate runs.
		/// </summary>
		System.Globalization.CultureInfo _currentUICulture;

		/// <summary>
		/// Written by each RunWorkerAsync call and consulted only when the worker completes.
		/// </summary>
		bool _showSuccessMessage;
		bool _showErrorMessage;
		bool _showCancelMessage;

		/// <summary>
		/// Stays null until completion or a failed start.
		/// </summary>
		ExecutionManagerCompletedResult _result;

		public IProgressStatus ProgressModel { get { return _progressModel; } }
		public ProgressStatusView ProgressView { get { return _progressView; } }	
		public ExecuteDelegate<TArgument, TResult> ExecuteDelegate { get { return _executeDelegate; } }
		public NotifyFinishDelegate<TResult> OnFinishDelegate { get { return _onFinishDelegate; } }
		public NotifyCancelDelegate OnCancelDelegate { get { return _onCancelDelegate; } }
		public ExecutionManagerCompletedResult Result { get { return _result; } }

		private ExecutionManager()
		{	
		}

		public ExecutionManager(ExecuteDelegate<TArgument, TResult> executeDelegate, ProgressStatusView progressView)
			: this(executeDelegate, null, null, progressView)
		{
		}

		public ExecutionManager(ExecuteDelegate<TArgument, TResult> executeDelegate, NotifyFinishDelegate<TResult> onFinishDelegate, ProgressStatusView progressView)
			: this(executeDelegate, onFinishDelegate, null, progressView)
		{
		}

		/// <summary>
		/// progressView is dereferenced immediately, so it cannot be null; null callbacks are
		/// allowed and simply skipped later.
		/// </summary>
		public ExecutionManager(ExecuteDelegate<TArgument, TResult> executeDelegate, NotifyFinishDelegate<TResult> onFinishDelegate, NotifyCancelDelegate onCancelDelegate, ProgressStatusView progressView)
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

			_backgroundWorker = new GenericBackgroundWorker.BackgroundWorker<TArgument, IProgressStatus, TResult>();
			
			_backgroundWorker.WorkerReportsProgress = true;
			_backgroundWorker.WorkerSupportsCancellation = false;

			_backgroundWorker.DoWork += BackgroundWorker_DoWork;
			_backgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
			_backgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;

			// Subscription happens inside the observer's constructor, linking model notifications
			// to BackgroundWorker_ProgressChanged from this point on.
			_progressObserver = new ProgressStatusWorkerObserver<TArgument,TResult>(_backgroundWorker, _progressModel);
		}

		/// <summary>
		/// Executes on the worker thread and throws before pausing if no delegate was supplied.
		/// </summary>
		void BackgroundWorker_DoWork(object sender, GenericBackgroundWorker.DoWorkEventArgs<TArgument, TResult> args)
		{
			if (_executeDelegate == null)
			{
				throw new NullReferenceException("ExecuteDelegate");
			}

			//Wait for a little to give a try to render form/userControl related with progress 
			System.Threading.Thread.Sleep(1000);

			// The current thread id, changes inside this method
			System.Threading.Thread.CurrentThread.CurrentUICulture = _currentUICulture;
			// The return value is stored in args.Result so the completion handler can forward it
			// to the finish callback.
			args.Result = _executeDelegate.Invoke(args.Argument, _progressModel);

		}

		private void BackgroundWorker_ProgressChanged(object sender, GenericBackgroundWorker.ProgressChangedEventArgs<IProgressStatus> e)
		{
			_progressView.ProgressBarControl.RegisterProgressChange();
		}

		/// <summary>
		/// The observer is detached before the view is finalized, so no late progress reaches it.
		/// Success requires both Cancelled=false and Error=null; for instance, a run that threw
		/// gives Success=false with that exception attached.
		/// </summary>
		private void BackgroundWorker_RunWorkerCompleted(object sender, GenericBackgroundWorker.RunWorkerCompletedEventArgs<TResult> args)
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
				// Only this branch passes the worker's value on, because the cancel callback takes
				// no arguments.
				RunWorkerFinished(args.Result);
			}
		}

		private void RunWorkerFinished(TResult customResult)
		{  
			// A message appears only when the outcome matches its flag. Here, failure implies
			// args.Error was set, so reading ExecptionError.Message is valid.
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

			// The callback receives the function's value beside the completed result and runs
			// regardless of any message.
			if (_onFinishDelegate != null)
			{
				_onFinishDelegate.Invoke(customResult, _result);
			}
		}

		private void RunWorkerCanceled()
		{
			if (_showCancelMessage)
			{
				UtilCommon.Assert(!_progressView.ParentForm.InvokeRequired);

				// The exception text is appended when present, otherwise nothing is added.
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

		public void RunWorkerAsync(TArgument argument, EMessagesToShow messagesToShow, bool useProgressBarLoopMode)
		{
			// Masking lets flags combine: ErrorMessage | CancelMessage yields false, true, true.
			bool showSuccessMessage =  (messagesToShow & EMessagesToShow.SuccessMessage) == EMessagesToShow.SuccessMessage;
			bool showErrorMessage = (messagesToShow & EMessagesToShow.ErrorMessage) == EMessagesToShow.ErrorMessage;
			bool showCancelMessage = (messagesToShow & EMessagesToShow.CancelMessage) == EMessagesToShow.CancelMessage;

			RunWorkerAsync(argument, showSuccessMessage, showErrorMessage, showCancelMessage, useProgressBarLoopMode);
		}

		/// <summary>
		/// In modal mode the worker starts before ShowDialog, since that call does not return until
		/// FinalizeViewExecution closes the dialog. An embedded bar is initialized beforehand so
		/// its animation is already running.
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
					// Nothing turns loop mode back off when false is passed.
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
				// Start-up failures become an ApplicationException with the cause as inner
				// exception; they are stored in Result and rethrown.
				Exception exWrapped = new ApplicationException(String.Format("Error ocurred starting background operation: {0}", ex.Message), ex);
				_result = new ExecutionManagerCompletedResult(false, exWrapped);

				throw exWrapped;
			}
		}
	}
}
