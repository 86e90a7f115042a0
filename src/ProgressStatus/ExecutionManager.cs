using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using BizAgi.Commons;
using BizAgi.Commons.ProgressStatus;
using Vision.Forms;
using Vision.Forms.GenericBackgroundWorker;

namespace Vision.Forms.ProgressStatus
{
    /// <summary>
    /// Manage a execution of any msc delegate using a background worker
    /// </summary>
    public class ExecutionManager
    {
        private const int NotifyProgressInterval = 200;
        private BackgroundWorker<IProgressStatus, IProgressStatus, bool> _backgroundWorker;
        private ProgressStatusObservable _progressModel;
        private ProgressStatusView _progressView;
        private ProgressStatusWorkerObserver<IProgressStatus, bool> _progressObserver;
        private ExecuteDelegate _executeDelegate;
        private NotifyFinishDelegate _onFinishDelegate;
        private NotifyCancelDelegate _onCancelDelegate;
        private CultureInfo _currentUICulture;
        private bool _showSuccessMessage;
        private bool _showErrorMessage;
        private bool _showCancelMessage;

        /// <summary>
        /// Gets the progress model (observer)
        /// </summary>
        public IProgressStatus ProgressModel
        {
            get { return _progressModel; }
        }

        /// <summary>
        /// Gets the progress view
        /// </summary>
        public ProgressStatusView ProgressView
        {
            get { return _progressView; }
        }

        /// <summary>
        /// Gets the execute delegate
        /// </summary>
        public ExecuteDelegate ExecuteDelegate
        {
            get { return _executeDelegate; }
        }

        /// <summary>
        /// Gets the on finish delegate
        /// </summary>
        public NotifyFinishDelegate OnFinishDelegate
        {
            get { return _onFinishDelegate; }
        }

        /// <summary>
        /// Gets the on cancel delegate
        /// </summary>
        public NotifyCancelDelegate OnCancelDelegate
        {
            get { return _onCancelDelegate; }
        }

        private ExecutionManagerCompletedResult _result;

        /// <summary>
        /// Gets the execution result
        /// </summary>
        public ExecutionManagerCompletedResult Result
        {
            get
            {
                return _result;
            }
        }

        /// <summary>
        /// Prevents a default instance of the ExecutionManager class
        /// </summary>
        private ExecutionManager()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ExecutionManager class.
        /// </summary>
        public ExecutionManager(
            ExecuteDelegate executeDelegate,
            ProgressStatusView progressView)
            : this(executeDelegate, null, null, progressView)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ExecutionManager class.
        /// </summary>
        public ExecutionManager(
            ExecuteDelegate executeDelegate,
            NotifyFinishDelegate onFinishDelegate,
            ProgressStatusView progressView)
            : this(executeDelegate, onFinishDelegate, null, progressView)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ExecutionManager class.
        /// </summary>
        public ExecutionManager(
            ExecuteDelegate executeDelegate,
            NotifyFinishDelegate onFinishDelegate, NotifyCancelDelegate onCancelDelegate,
            ProgressStatusView progressView)
        {
            _executeDelegate = executeDelegate;
            _onFinishDelegate = onFinishDelegate;
            _onCancelDelegate = onCancelDelegate;
            _progressModel = new ProgressStatusObservable();
            _progressModel.IsNotifyEnabled = true;
            // Model notifications are spaced at 200 ms, the same period as the progress control's
            // timer.
            _progressModel.NotifyInterval = new TimeSpan(0, 0, 0, 0, NotifyProgressInterval);
            _progressView = progressView;
            // The view's control is bound to this manager's model. A view must not be shared by
            // two running managers.
            _progressView.ProgressBarControl.Model = _progressModel;
            // Captured on the constructing thread and reapplied in DoWork, so the delegate formats
            // and localizes like the UI.
            _currentUICulture = Thread.CurrentThread.CurrentUICulture;

            _backgroundWorker = new BackgroundWorker<IProgressStatus, IProgressStatus, bool>();
            _backgroundWorker.WorkerReportsProgress = true;
            _backgroundWorker.WorkerSupportsCancellation = false;
            _backgroundWorker.DoWork += new EventHandler<DoWorkEventArgs<IProgressStatus, bool>>(BackgroundWorker_DoWork);
            _backgroundWorker.ProgressChanged += new EventHandler<ProgressChangedEventArgs<IProgressStatus>>(BackgroundWorker_ProgressChanged);
            _backgroundWorker.RunWorkerCompleted += new EventHandler<RunWorkerCompletedEventArgs<bool>>(BackgroundWorker_RunWorkerCompleted);
            _progressObserver = new ProgressStatusWorkerObserver<IProgressStatus, bool>(_backgroundWorker, _progressModel);
        }

        /// <summary>
        /// Background worker do work event handler.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs<IProgressStatus, bool> args)
        {
            //Check if delegate is null
            if (_executeDelegate == null)
            {
                throw new NullReferenceException("ExecuteDelegate");
            }

            //Verify if progress bar is initialized
            Thread.Sleep(1000);
            Thread.CurrentThread.CurrentUICulture = _currentUICulture;

            //Execute the specific process
            _executeDelegate(_progressModel);
        }

        /// <summary>
        /// Background worker progress changed event handler.
        /// </summary>
        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs<IProgressStatus> e)
        {
            // Only flags a change. The control redraws on its next timer tick.
            _progressView.ProgressBarControl.RegisterProgressChange();
        }

        /// <summary>
        /// Background worker run worker completed event handler.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(
            object sender,
            RunWorkerCompletedEventArgs<bool> args)
        {
            // Detached first, so the model stops reporting once the worker is done.
            _progressObserver.Unsubscribe();
            // Success requires both no cancellation and no error. Result is set before the view is
            // finalized or any callback runs, so callbacks can read it.
            _result = new ExecutionManagerCompletedResult(
                !args.Cancelled && args.Error == null, args.Error);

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

        /// <summary>
        /// Emit notification of operacion completed
        /// </summary>
        private void RunWorkerFinished()
        {
            if ((_result.Success && _showSuccessMessage) ||
                (!_result.Success && _showErrorMessage))
            {
                // Message boxes must be shown on the UI thread of the parent form.
                UtilCommon.Assert(_progressView.ParentForm.InvokeRequired == false);
                // In this branch the run was not cancelled, so failure implies Error is non-null
                // and its Message can be read.
                string message = _result.Success ?
                    "Process terminated successfully." :
                    string.Format("Error ocurred. {0}", _result.ExecptionError.Message);

                MessageBoxVision.Show(
                    _progressView.ParentForm,
                    message,
                    "Process result ...",
                    MessageBoxButtons.OK,
                    _result.Success ? MessageBoxIcon.Information : MessageBoxIcon.Error);
            }

            //Check if on finish notification is needed
            if (_onFinishDelegate != null)
            {
                _onFinishDelegate(_result);
            }
        }

        /// <summary>
        /// Emit notification of operacion canceled
        /// </summary>
        private void RunWorkerCanceled()
        {
            if (_showCancelMessage)
            {
                UtilCommon.Assert(_progressView.ParentForm.InvokeRequired == false);
                // Error may be null here, and then the message ends with an empty detail.
                string message = string.Format(
                    "Process was cancelled. {0}",
                    _result.ExecptionError == null ?
                    string.Empty : _result.ExecptionError.Message);

                MessageBoxVision.Show(
                    _progressView.ParentForm,
                    message,
                    "Process cancelled ...",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }

            //Check if on cancel notification is needed
            if (_onCancelDelegate != null)
            {
                _onCancelDelegate();
            }
        }

        /// <summary>
        /// Work async operation with empty messages
        /// </summary>
        public void RunWorkerAsync()
        {
            this.RunWorkerAsync(EMessagesToShow.None, false);
        }

        /// <summary>
        /// Run the worker in background-mode
        /// </summary>
        /// <param name="useProgressBarLoopMode">Indicates if update progress is in infinite loop mode</param>
        public void RunWorkerAsync(bool useProgressBarLoopMode)
        {
            this.RunWorkerAsync(EMessagesToShow.None, useProgressBarLoopMode);
        }

        /// <summary>
        /// Run the worker in background-mode
        /// </summary>
        public void RunWorkerAsync(EMessagesToShow messagesToShow)
        {
            RunWorkerAsync(messagesToShow, false);
        }

        /// <summary>
        /// Run the worker in background-mode
        /// </summary>
        /// <param name="messagesToShow">A enumeration which represents a list of messages to show when process is completed</param>
        /// <param name="useProgressBarLoopMode">Indicates if update progress is in infinite loop mode</param>
        public void RunWorkerAsync(EMessagesToShow messagesToShow, bool useProgressBarLoopMode)
        {
            // Each flag is tested independently, so any combination of the three messages can be
            // requested.
            bool showOk = (messagesToShow & EMessagesToShow.SuccessMessage) == EMessagesToShow.SuccessMessage;
            bool showError = (messagesToShow & EMessagesToShow.ErrorMessage) == EMessagesToShow.ErrorMessage;
            bool showCancel = (messagesToShow & EMessagesToShow.CancelMessage) == EMessagesToShow.CancelMessage;
            this.RunWorkerAsync(showOk, showError, showCancel, useProgressBarLoopMode);
        }

        /// <summary>
        /// Run the worker in background-mode
        /// </summary>
        private void RunWorkerAsync(bool showSuccessMessage, bool showErrorMessage, bool showCancelMessage, bool useProgressBarLoopMode)
        {
            try
            {
                _showSuccessMessage = showSuccessMessage;
                _showErrorMessage = showErrorMessage;
                _showCancelMessage = showCancelMessage;

                // Loop mode is applied to the model before the view starts, so the first update
                // already shows the marquee.
                if (useProgressBarLoopMode)
                {
                    _progressModel.InitializeInInfiniteLoopMode();
                }

                //Initialize the view
                if (!_progressView.UseModalForm)
                {
                    _progressView.InitializeViewForExecution();
                }

                // Attached again, since the previous run's completion detached it.
                _progressObserver.Unsubscribe();
                _progressObserver.Subscribe(_progressModel);

                //Start the background operation
                _backgroundWorker.RunWorkerAsync(_progressModel);

                //Initialize the view
                if (_progressView.UseModalForm)
                {
                    _progressView.InitializeViewForExecution();
                }
            }
            catch (Exception ex)
            {
                // The failure is stored in Result before rethrowing, so Result never keeps a stale
                // value from an earlier run.
                Exception newEx = new ApplicationException(
                    string.Format("Error ocurred starting background operation: {0}", ex.Message), ex);
                _result = new ExecutionManagerCompletedResult(false, newEx);
                throw newEx;
            }
        }
    }
}
