/*
 * Immutable outcome of a run handed to RunWorkerCompleted: the result, the exception DoWork threw,
 * and whether the run was cancelled.
 */
namespace Vision.Forms.GenericBackgroundWorker
{
	using System;
	using System.ComponentModel;

	public sealed class RunWorkerCompletedEventArgs<T> : EventArgs
	{
		#region Campos

		private bool _cancelled;
		private Exception _error;
		private T _result;
		#endregion

		#region Constructores
		public RunWorkerCompletedEventArgs(T result, Exception error, bool cancelled)
		{
			_result = result;
			_error = error;
			_cancelled = cancelled;
		}

		/// <summary>
		/// Lets the outcome be passed where AsyncCompletedEventArgs is expected, with the result
		/// boxed into its UserState.
		/// </summary>
		public static implicit operator AsyncCompletedEventArgs(RunWorkerCompletedEventArgs<T> e)
		{
			return new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.Result);
		}
		#endregion

		#region Propiedades
		public bool Cancelled
		{
			get { return _cancelled; }
		}

		public Exception Error
		{
			get { return _error; }
		}

		public T Result
		{
			get { return _result; }
		}
		#endregion
	}
}
