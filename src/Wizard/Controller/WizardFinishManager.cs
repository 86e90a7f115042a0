using System.ComponentModel;
using Vision.Forms.Controls;

namespace Vision.Forms.Wizard.Controller
{
    /// <summary>
    /// Runs the finish work of a wizard in the background on a progress page, and keeps the
    /// summary page shown after it.
    /// </summary>
    public class WizardFinishManager
    {
        private CtrlProgressShower m_oProgress;
        private CtrlResultSummaryPage m_oSummary;
        private BackgroundWorker m_oWorker = new BackgroundWorker();

        /// <summary>
        /// The work that Run starts in the background.
        /// </summary>
        public DoFinishWork DoFinishWork;

        public WizardFinishManager(CtrlProgressShower oProgress)
            : this(oProgress, null)
        {
        }

        public WizardFinishManager(CtrlResultSummaryPage oSummary)
            : this(null, oSummary)
        {
        }

        public WizardFinishManager(CtrlProgressShower oProgress, CtrlResultSummaryPage oSummary)
        {
            m_oProgress = oProgress;
            m_oSummary = oSummary;
            m_oWorker.WorkerReportsProgress = true;
            m_oWorker.DoWork += delegate { DoFinishWork(); };
            m_oWorker.ProgressChanged += new ProgressChangedEventHandler(Worker_ProgressChanged);
            m_oWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
        }

        public CtrlProgressShower CtrlProgressShower
        {
            get { return m_oProgress; }
            set { m_oProgress = value; }
        }

        public CtrlResultSummaryPage CtrlSummaryPage
        {
            get { return m_oSummary; }
            set { m_oSummary = value; }
        }

        public bool UseSummaryPage
        {
            get { return m_oSummary != null; }
        }

        /// <summary>
        /// Returns at once: the progress page runs while DoFinishWork works in the background.
        /// </summary>
        public void Run()
        {
            m_oProgress.EnabledSummary = false;
            m_oProgress.Run(false);
            m_oWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Called from the finish work; the values reach the progress page on the thread that
        /// called Run, and the board shows while it has a text.
        /// </summary>
        public void ReportProgress(int iPercent, string sMessage, string sSubMessage, string sBoardDetail, string sBoardResume)
        {
            if (m_oProgress != null)
                m_oWorker.ReportProgress(iPercent, new string[] { sMessage, sSubMessage, sBoardDetail, sBoardResume });
        }

        /// <summary>
        /// Empties the progress and summary pages for a restart of the wizard.
        /// </summary>
        public void Clear()
        {
            if (m_oProgress != null)
                m_oProgress.Clear();
            if (m_oSummary != null)
                m_oSummary.Clear();
        }

        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string[] asTexts = (string[])e.UserState;
            m_oProgress.CurrentValue = e.ProgressPercentage;
            m_oProgress.CurrentMessage = asTexts[0];
            m_oProgress.CurrentSubMessage = asTexts[1];
            m_oProgress.BoardMessageDetail = asTexts[2];
            m_oProgress.BoardMessageResume = asTexts[3];
            m_oProgress.ActiveBoard = asTexts[2] != string.Empty || asTexts[3] != string.Empty;
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            m_oProgress.Stop();
            m_oProgress.EnabledClose = true;
            m_oProgress.EnabledSummary = UseSummaryPage;
        }
    }
}
