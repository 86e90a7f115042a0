using System;
using System.Threading;
using BizAgi.Commons.ProgressStatus;
using Vision.Forms.ProgressStatus;

namespace Vision.Forms.Example
{
	public partial class MainForm
	{
		private void RunCenteredProgress(object sender, EventArgs e)
		{
			this.RunCopy(ProgressStatusView.CreateCenteredProgressStatus(this), true, EMessagesToShow.None);
		}

		private void RunModalProgress(object sender, EventArgs e)
		{
			// The dialog is sized on opening for the main message and bar only, so this run keeps no board
			// log; it ends with the library's message box.
			this.RunCopy(ProgressStatusView.CreateModalProgressStatus(this), false, EMessagesToShow.SuccessMessage | EMessagesToShow.ErrorMessage);
		}

		private void RunCopy(ProgressStatusView oView, bool bBoardLog, EMessagesToShow eMessages)
		{
			this.ShowResult("Copying ...");
			ExecutionManager<bool, int> oManager = new ExecutionManager<bool, int>(CopyFiles,
				delegate(int iBytes, ExecutionManagerCompletedResult oResult)
				{
					this.ShowResult(oResult.Success ? "Finished: copied " + iBytes + " bytes" : "Failed: " + oResult.ExecptionError.Message);
				}, oView);
			oManager.RunWorkerAsync(bBoardLog, eMessages);
		}

		/// <summary>
		/// The work: runs on a background thread and reports into oStatus, on the board log too if asked.
		/// </summary>
		private static int CopyFiles(bool bBoardLog, IProgressStatus oStatus)
		{
			int iFiles = 6;
			oStatus.MaximumValue = iFiles;
			oStatus.CurrentMessage = "Copying the example files";
			oStatus.IsBoardLogActive = bBoardLog;
			oStatus.IsInitialized = true;
			int iBytes = 0;
			for (int i = 1; i <= iFiles; i++)
			{
				oStatus.CurrentSubMessage = "File " + i + " of " + iFiles;
				Thread.Sleep(600);
				iBytes += i * 1024;
				oStatus.CurrentValue = i;
				oStatus.AddBoardLogResume("Copied file" + i + ".txt");
				oStatus.AddBoardLogDetail("file" + i + ".txt: " + (i * 1024) + " bytes, " + iBytes + " in all");
			}
			return iBytes;
		}
	}
}
