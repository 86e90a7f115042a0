/*
 * Runs work off the calling thread with typed argument, progress and result. RunWorkerAsync stores
 * the argument as the user state of an AsyncOperation created on the caller's synchronization
 * context, then starts WorkerThreadStart asynchronously through a delegate's BeginInvoke. That
 * method raises DoWork, captures exactly one outcome and posts it back through the operation,
 * where the busy and cancellation flags are reset before RunWorkerCompleted fires. Progress
 * reports go through the same operation. Cancellation is cooperative: CancelAsync only sets a flag
 * that DoWork handlers must read and answer by setting Cancel.
 */
namespace Vision.Forms.GenericBackgroundWorker
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Threading;

    #endregion

    public class BackgroundWorker<TArgument, TProgress, TResult>
    {
        #region Constantes

        /// <summary>
        /// Nominal bounds for a percentage; ReportProgress passes its argument through without
        /// checking them.
        /// </summary>
        public const int MinProgress = 0;
        public const int MaxProgress = 100;
        #endregion


        #region Delegados
        private delegate void WorkerThreadStartDelegate();
        #endregion

        #region Eventos
        public event EventHandler<DoWorkEventArgs<TArgument, TResult>> DoWork;
        public event EventHandler<ProgressChangedEventArgs<TProgress>> ProgressChanged;
        public event EventHandler<RunWorkerCompletedEventArgs<TResult>> RunWorkerCompleted;
        #endregion

        #region Campos
        /// <summary>
        /// Created per run in RunWorkerAsync; before the first run it is null, so ReportProgress
        /// calls its handler directly.
        /// </summary>
        private AsyncOperation _asyncOperation;

        private readonly WorkerThreadStartDelegate _threadStart;
        private readonly SendOrPostCallback _operationCompleted;
        private readonly SendOrPostCallback _progressReporter;

        /// <summary>
        /// Set by CancelAsync and read by DoWork handlers through CancellationPending; cleared at
        /// the start of each run and on completion.
        /// </summary>
        private bool _cancellationPending;
        private bool _isBusy;

        private bool _workerReportsProgress;
        private bool _workerSupportsCancellation;
        #endregion

        #region Construtores

        public BackgroundWorker()
        {
            _threadStart = WorkerThreadStart;
            _operationCompleted = AsyncOperationCompleted;
            _progressReporter = ProgressReporter;

            // Both features start enabled, so ReportProgress and CancelAsync work without setup.
            _workerReportsProgress = true;
            _workerSupportsCancellation = true;
        }

        #endregion

        #region Propiedades
        public bool CancellationPending
        {
            get { return _cancellationPending; }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
        }

        public bool WorkerReportsProgress
        {
            get { return _workerReportsProgress; }
            set { _workerReportsProgress = value; }
        }

        public bool WorkerSupportsCancellation
        {
            get { return _workerSupportsCancellation; }
            set { _workerSupportsCancellation = value; }
        }
        #endregion

        #region Métodos Públicas
        public void CancelAsync()
        {
            if (!WorkerSupportsCancellation)
            {
                throw new InvalidOperationException("BackgroundWorker - Worker Doesn't Support Cancellation");
            }
            _cancellationPending = true;
        }

        public bool ReportProgress(int percentProgress)
        {
            return ReportProgress(percentProgress, default(TProgress));
        }

        public bool ReportProgress(int percentProgress, TProgress userState)
        {
            // With reporting off the call does nothing and returns false instead of throwing.
            if (!WorkerReportsProgress)
            {
                return false;
            }

            ProgressChangedEventArgs<TProgress> args = new ProgressChangedEventArgs<TProgress>(percentProgress, userState);
            // Posting runs the handler on the context captured by RunWorkerAsync, such as the UI
            // thread in Windows Forms.
            if (_asyncOperation != null)
            {
                _asyncOperation.Post(_progressReporter, args);
            }
            else
            {
                _progressReporter(args);
            }

            return true;
        }

        public void RunWorkerAsync()
        {
            RunWorkerAsync(default(TArgument));
        }

        public void RunWorkerAsync(TArgument argument)
        {
            // IsBusy stays true until AsyncOperationCompleted runs, so a second call before
            // RunWorkerCompleted throws.
            if (IsBusy)
            {
                throw new InvalidOperationException("BackgroundWorker - Worker Already Running");
            }

            _isBusy = true;
            _cancellationPending = false;

            // The argument travels as the operation's user state and is cast back in
            // WorkerThreadStart.
            _asyncOperation = AsyncOperationManager.CreateOperation(argument);

            _threadStart.BeginInvoke(null, null);
        }
        #endregion

        #region Eventos Disparadores
        protected virtual void OnDoWork(DoWorkEventArgs<TArgument, TResult> e)
        {
            // Copying the event to a local means a handler removed on another thread between the
            // check and the call cannot leave a null delegate.
            EventHandler<DoWorkEventArgs<TArgument, TResult>> handler = DoWork;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnProgressChanged(ProgressChangedEventArgs<TProgress> e)
        {
            EventHandler<ProgressChangedEventArgs<TProgress>> handler = ProgressChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnRunWorkerCompleted(RunWorkerCompletedEventArgs<TResult> e)
        {
            EventHandler<RunWorkerCompletedEventArgs<TResult>> handler = RunWorkerCompleted;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion

        #region Métodos Privados

        private void WorkerThreadStart()
        {
            // Outcomes exclude each other: an exception leaves result default and cancelled false;
            // Cancel set means cancelled with default result even if the handler also set Result =
            // 5; otherwise the handler's Result is kept.
            TResult result = default(TResult);
            Exception error = null;
            bool cancelled = false;

            try
            {
                DoWorkEventArgs<TArgument, TResult> e =
                    new DoWorkEventArgs<TArgument, TResult>((TArgument)_asyncOperation.UserSuppliedState);

                OnDoWork(e);
                if (e.Cancel)
                {
                    cancelled = true;
                }
                else
                {
                    result = e.Result;
                }
            }
            catch (Exception exception)
            {
                error = exception;
            }

            RunWorkerCompletedEventArgs<TResult> completedArgs = new RunWorkerCompletedEventArgs<TResult>(result, error, cancelled);
            // Ends the operation and runs AsyncOperationCompleted on the captured context.
            _asyncOperation.PostOperationCompleted(_operationCompleted, completedArgs);
        }

        private void AsyncOperationCompleted(Object state)
        {
            // Flags are reset before the event fires so a RunWorkerCompleted handler can start a
            // new run.
            _isBusy = false;
            _cancellationPending = false;

            OnRunWorkerCompleted((RunWorkerCompletedEventArgs<TResult>)state);
        }

        private void ProgressReporter(Object state)
        {
            OnProgressChanged((ProgressChangedEventArgs<TProgress>)state);
        }
        #endregion
    }
}
