/*
 * Exercises the generic BackgroundWorker from the caller's side. The first test checks that DoWork
 * runs off the calling thread while ProgressChanged and RunWorkerCompleted are raised back on it.
 * It also checks that a second start while busy throws, and that CancelAsync throws once
 * cancellation support is turned off. The theory checks that an exception or a cancel ends the run
 * with the default result instead of the one DoWork set. The constructor installs a Windows Forms
 * synchronization context for the thread checks to rely on.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Vision.Forms.GenericBackgroundWorker;
using Xunit;

namespace Vision.Forms.Tests
{
	public class BackgroundWorkerTests
	{
		public BackgroundWorkerTests()
		{
			// Gives the test thread a context that the worker can post its progress and completion
			// events to.
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
		}

		[Fact]
		public void TheWorkRunsOnAnotherThreadAndItsProgressAndResultComeBackOnTheCallersThread()
		{
			BackgroundWorker<int, string, int> oWorker = new BackgroundWorker<int, string, int>();
			int iThread = Thread.CurrentThread.ManagedThreadId;
			// Starts equal to the test thread, so the NotEqual check further down fails if DoWork
			// never ran.
			int iWorkThread = iThread;
			bool bOnCallersThread = true;
			string sProgress = null;
			RunWorkerCompletedEventArgs<int> oDone = null;
			oWorker.DoWork += (s, e) =>
			{
				iWorkThread = Thread.CurrentThread.ManagedThreadId;
				oWorker.ReportProgress(50, "half");
				e.Result = e.Argument * 2;
			};
			oWorker.ProgressChanged += (s, e) =>
			{
				sProgress = e.ProgressPercentage + " " + e.UserState;
				bOnCallersThread &= Thread.CurrentThread.ManagedThreadId == iThread;
			};
			oWorker.RunWorkerCompleted += (s, e) =>
			{
				oDone = e;
				bOnCallersThread &= Thread.CurrentThread.ManagedThreadId == iThread;
			};

			oWorker.RunWorkerAsync(21);
			Assert.True(oWorker.IsBusy);
			// A second start is expected to be refused while the first run is still busy.
			Assert.Throws<InvalidOperationException>(() => oWorker.RunWorkerAsync(1));
			Assert.True(UiTest.WaitFor(() => oDone != null));
			Assert.False(oWorker.IsBusy);
			Assert.NotEqual(iThread, iWorkThread);
			Assert.True(bOnCallersThread);
			Assert.Equal("50 half", sProgress);
			// DoWork doubles the argument, so 21 gives 42.
			Assert.Equal(42, oDone.Result);
			Assert.Null(oDone.Error);
			Assert.False(oDone.Cancelled);

			oWorker.WorkerSupportsCancellation = false;
			Assert.Throws<InvalidOperationException>(() => oWorker.CancelAsync());
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void AnErrorOrACancelEndsTheRunWithoutItsResult(bool bCancel)
		{
			BackgroundWorker<int, int, int> oWorker = new BackgroundWorker<int, int, int>();
			ManualResetEvent oAsked = new ManualResetEvent(false);
			RunWorkerCompletedEventArgs<int> oDone = null;
			oWorker.DoWork += (s, e) =>
			{
				e.Result = 7;
				if (!bCancel)
				{
					throw new InvalidOperationException("Disk full");
				}
				// Waits up to five seconds so that the cancel request is already made before
				// DoWork reads CancellationPending.
				oAsked.WaitOne(5000);
				e.Cancel = oWorker.CancellationPending;
			};
			oWorker.RunWorkerCompleted += (s, e) => oDone = e;

			oWorker.RunWorkerAsync();
			if (bCancel)
			{
				oWorker.CancelAsync();
				oAsked.Set();
			}
			Assert.True(UiTest.WaitFor(() => oDone != null));
			// DoWork set 7, yet an error or a cancel gives the completion the int default of 0.
			Assert.Equal(0, oDone.Result);
			Assert.Equal(bCancel, oDone.Cancelled);
			Assert.Equal(bCancel ? null : "Disk full", oDone.Error == null ? null : oDone.Error.Message);
			// The pending cancel is expected to be cleared once the run has completed.
			Assert.False(oWorker.CancellationPending);
		}
	}
}
