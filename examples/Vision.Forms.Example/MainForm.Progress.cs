using System;
using System.IO;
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
		/// The work: runs on a background thread, copies the files of the example's own folder into a new
		/// folder under the system temp folder and reports each into oStatus, on the board log too if asked.
		/// </summary>
		private static int CopyFiles(bool bBoardLog, IProgressStatus oStatus)
		{
			string[] aFiles = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory);
			string sTarget = Path.Combine(Path.GetTempPath(), "Vision.Forms.Example." + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(sTarget);
			oStatus.MaximumValue = aFiles.Length;
			oStatus.CurrentMessage = "Copying the example files";
			oStatus.IsBoardLogActive = bBoardLog;
			oStatus.IsInitialized = true;
			oStatus.AddBoardLogDetail("Into " + sTarget);
			int iBytes = 0;
			for (int i = 0; i < aFiles.Length; i++)
			{
				string sName = Path.GetFileName(aFiles[i]);
				string sCopy = Path.Combine(sTarget, sName);
				Thread.Sleep(600);
				File.Copy(aFiles[i], sCopy);
				int iSize = (int)new FileInfo(sCopy).Length;
				iBytes += iSize;
				oStatus.CurrentSubMessage = "File " + (i + 1) + " of " + aFiles.Length + ": " + sName + ", " + iSize + " bytes";
				oStatus.CurrentValue = i + 1;
				oStatus.AddBoardLogResume("Copied " + sName);
				oStatus.AddBoardLogDetail(sName + ": " + iSize + " bytes, " + iBytes + " in all");
			}
			return iBytes;
		}
	}
}
