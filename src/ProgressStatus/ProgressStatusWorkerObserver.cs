/*
 * Connects a ProgressStatusObservable to a generic background worker: every notification from the
 * model becomes a ReportProgress call, and the subscription handle is kept so it can be released.
 */
using System;

using BizAgi.Commons.Patterns;
using BizAgi.Commons.ProgressStatus;

using Vision.Forms.GenericBackgroundWorker;

namespace Vision.Forms.ProgressStatus
{
	public class ProgressStatusWorkerObserver<TArgument, TResult> : BizAgi.Commons.Patterns.IObserver<ProgressStatusObservable>
	{
		BackgroundWorker<TArgument, IProgressStatus, TResult> _backgroundWorker;
		ProgressStatusObservable _progressModel;
		IDisposable _unsubscriber;

		public ProgressStatusWorkerObserver(BackgroundWorker<TArgument, IProgressStatus, TResult> backgroundWorker, ProgressStatusObservable progressModel)
		{
			_backgroundWorker = backgroundWorker;
			_progressModel = progressModel;

			this.Subscribe(_progressModel);
		}

		/// <summary>
		/// Reports percentage 0 with the model as state; the manager's ProgressChanged handler then
		/// refreshes the bar.
		/// </summary>
		public void OnNext(ProgressStatusObservable value)
		{
			_backgroundWorker.ReportProgress(0, value);
		}

		public void OnCompleted()
		{
			Unsubscribe();
		}

		public void OnError(Exception error)
		{
		}

		/// <summary>
		/// A second subscribe while a handle is held throws; a null provider is ignored and leaves
		/// the observer unsubscribed.
		/// </summary>
		public void Subscribe(BizAgi.Commons.Patterns.IObservable<ProgressStatusObservable> provider)
		{
			if (_unsubscriber != null)
			{
				throw new InvalidOperationException("Multiple subscribe");
			}

			if (provider != null)
			{
				_unsubscriber = provider.Subscribe(this);
			}
		}

		/// <summary>
		/// After the first call, further calls do nothing, since the handle is cleared.
		/// </summary>
		public void Unsubscribe()
		{
			if (_unsubscriber != null)
			{
				_unsubscriber.Dispose();
			}

			_unsubscriber = null;
		}
	}
}
