using System.Collections.Generic;
using System.Windows.Forms;
using Vision.Forms.Controls;
using Vision.Forms.Wizard.View;

namespace Vision.Forms.Wizard.Controller
{
    /// <summary>
    /// Base controller for wizards that keeps a history stack of visited steps, delegates
    /// navigation and validation to each step's controller, and optionally runs a progress viewer
    /// and summary page at finish.
    /// </summary>
    public abstract class WizardControllerComplex<TFormWizard> : IWizardController
        where TFormWizard : HelpFormWizard
    {
        #region Fields

        protected TFormWizard _formWizard;
        protected IWizardStepView _currentStepView;
        protected WizardFinishManager _finishManager;
        protected bool _goToFirst;
        protected bool _useFinishViewer;
        protected bool _useSummaryPage;
        private Stack<IWizardStepViewComplex> _stepsViewHistory = new Stack<IWizardStepViewComplex>();

        #endregion Fields

        #region Public Abstract Methods

        public abstract IWizardStepView GetFirstStepView();

        #endregion Public Abstract Methods

        #region Properties

        public TFormWizard FormWizard
        {
            get { return _formWizard; }
        }

        #endregion Properties

        #region Private Properties

        /// <summary>
        /// Setting pushes the step onto the history unless it is already on top, so assigning the
        /// same step twice does not duplicate it.
        /// </summary>
        private IWizardStepViewComplex CurrentStepViewComplex
        {
            get { return (IWizardStepViewComplex)_currentStepView; }
            set
            {
                _currentStepView = value;

                if (_stepsViewHistory.Count == 0 || _stepsViewHistory.Peek() != value)
                    _stepsViewHistory.Push(value);
            }
        }

        private IWizardStepController CurrentStepController
        {
            get
            {
                // Yields null for steps that are not complex views; members calling through it
                // then fail with a null reference.
                IWizardStepViewComplex currentStep = _currentStepView as IWizardStepViewComplex;
                if (null != currentStep)
                    return currentStep.StepControllerInternal;
                else
                    return null;
            }
        }

        #endregion Private Properties
        /// <summary>
        /// Pops the history to find the step to go back to; with empty history the current step is
        /// returned and nothing changes.
        /// </summary>
        public IWizardStepView GetPreviousStackStep()
        {
            if (_stepsViewHistory.Count == 0)
                return _currentStepView;
            else
            {
                IWizardStepView vistaAVisualizar = _stepsViewHistory.Pop();
                // The top is usually the current step itself, so it is discarded and the one below
                // returned; with a single entry that entry is returned.
                if (_currentStepView == vistaAVisualizar && _stepsViewHistory.Count>0)
                    vistaAVisualizar = _stepsViewHistory.Pop();
                return vistaAVisualizar;
            }
        }

        /// <summary>
        /// Gets or Sets a value that determines whether the process uses a finish viewer.
        /// </summary>
        public bool UseFinishViewer
        {
            get { return _useFinishViewer; }
            set
            {
                if (value)
                {
                    if (_finishManager == null)
                        _finishManager = new WizardFinishManager(new CtrlProgressShower());
                    else if (_finishManager.CtrlProgressShower == null)
                        _finishManager.CtrlProgressShower = new CtrlProgressShower();
                }
                else
                    if (!_useSummaryPage)
                        _finishManager = null;

                _useFinishViewer = value;
            }
        }
        /// <summary>
        /// Gets or Sets a value that determines whether the process uses a summary of results.
        /// </summary>
        public bool UseSummaryPage
        {
            get { return _useSummaryPage; }
            set
            {
                if (value)
                {
                    if (_finishManager == null)
                    {
                        if (_useFinishViewer)
                            _finishManager = new WizardFinishManager(new CtrlProgressShower(), new CtrlResultSummaryPageDefault());
                        else
                            _finishManager = new WizardFinishManager(new CtrlResultSummaryPageDefault());
                    }
                    else if (_finishManager.CtrlSummaryPage == null)
                        _finishManager.CtrlSummaryPage = new CtrlResultSummaryPageDefault();
                }
                else
                    if (!_useFinishViewer)
                        _finishManager = null;

                _useSummaryPage = value;
            }
        }
        /// <summary>
        /// Report the percent of progress
        /// </summary>
        /// <param name="percentProgress">Percent, 0-100, of progress for a job</param>
        public void ReportProgress(int percentProgress)
        {
            if (_finishManager != null)
                _finishManager.ReportProgress(percentProgress, "", "", "", "");
        }
        /// <summary>
        /// Report the percent of progress for a job and the current message to display in the Top message
        /// </summary>
        /// <param name="percentProgress">Percent, 0-100, of progress for a job </param>
        /// <param name="currentMessage">The current message to display as progress</param>
        public void ReportProgress(int percentProgress, string currentMessage)
        {
            if (_finishManager != null)
                _finishManager.ReportProgress(percentProgress, currentMessage, "", "", "");
        }
        /// <summary>
        /// Report the percent of progress for a job and the current messages to display in the top and in the bottom
        /// </summary>
        /// <param name="percentProgress">Percent, 0-100, of progress for a job</param>
        /// <param name="currentMessage">The current message to display as progress</param>
        /// <param name="currentSubMessage">The current message to display at the bottom</param>
        public void ReportProgress(int percentProgress, string currentMessage, string currentSubMessage)
        {
            if (_finishManager != null)
                _finishManager.ReportProgress(percentProgress, currentMessage, currentSubMessage, "", "");
        }
        /// <summary>
        /// Report the percent of progress for a job and the current messages to display
        /// </summary>
        /// <param name="percentProgress">Percent, 0-100, of progress for a job</param>
        /// <param name="currentMessage">The current message to display as progress</param>
        /// <param name="currentSubMessage">The current message to display at the bottom</param>
        /// <param name="boardMessageDetail">The current results detail message to use in the board message</param>
        public void ReportProgress(int percentProgress, string currentMessage, string currentSubMessage, string boardMessageDetail)
        {
            if (_finishManager != null)
                _finishManager.ReportProgress(percentProgress, currentMessage, currentSubMessage, boardMessageDetail, "");
        }

        /// <summary>
        /// Report the percent of progress for a job and the current messages to display
        /// </summary>
        /// <param name="percentProgress">Percent, 0-100, of progress for a job</param>
        /// <param name="currentMessage">The current message to display as progress</param>
        /// <param name="currentSubMessage">The current message to display at the bottom</param>
        /// <param name="boardMessageDetail">The current results detail message to use in the board message</param>
        /// <param name="boardMessageResume">The current result message to use in the board footer</param>
        public void ReportProgress(int percentProgress, string currentMessage, string currentSubMessage, string boardMessageDetail, string boardMessageResume)
        {
            if (_finishManager != null)
                _finishManager.ReportProgress(percentProgress, currentMessage, currentSubMessage, boardMessageDetail, boardMessageResume);
        }
        /// <summary>
        /// Start the finish viewer of the wizard
        /// </summary>
        public void StartFinishViewer()
        {
            // Assumes UseFinishViewer was set through its property so the manager exists; OnFinish
            // is wired once, only when no work handler is attached yet.
            if (_useFinishViewer)
            {
                if (_finishManager.DoFinishWork == null)
                    _finishManager.DoFinishWork += new DoFinishWork(OnFinish);
                // The progress viewer becomes the current step without entering the history stack,
                // so Back does not return to it.
                _currentStepView = _finishManager.CtrlProgressShower;
                _finishManager.Run();
            }
            else if (_useSummaryPage)
                _currentStepView = _finishManager.CtrlSummaryPage;
        }
        /// <summary>
        /// Gets the summary control
        /// </summary>
        /// <returns>summary control view</returns>
        public IWizardStepView GetSummaryView()
        {
            // Throws when neither the finish viewer nor the summary page is enabled, because the
            // manager is then null.
            return _finishManager.CtrlSummaryPage;
        }

        /// <summary>
        /// Add a message to the Summary page of the wizard 
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="messageType">Type icon to display</param>
        public void AddSummaryMessage(string message, MessageBoxIcon messageType)
        {
            // Only the default summary page accepts a message; each call replaces the previous one
            // rather than appending.
            if (_finishManager != null && _finishManager.UseSummaryPage &&
                _finishManager.CtrlSummaryPage is CtrlResultSummaryPageDefault)
               ((CtrlResultSummaryPageDefault)_finishManager.CtrlSummaryPage).SummaryMessage =
                   message;
        }

        public IWizardStepView CurrentStepView
        {
            get{ return CurrentStepViewComplex; }
            // The cast throws for a view that is not a complex view.
            set{ CurrentStepViewComplex = (IWizardStepViewComplex) value; }
        }
        /// <summary>
        /// Gets or Sets a value that incate if Wizard start in first step after finish.
        /// </summary>
        public bool GoToFirst
        {
            get { return _goToFirst; }
            set { _goToFirst = value; }
        } 

        /// <summary>
        /// The cast throws if the form is not of TFormWizard.
        /// </summary>
        public void Initialize(HelpFormWizard formWizard)
        {
            Initialize((TFormWizard) formWizard);
        }

        public void Initialize(TFormWizard formWizard)
        {
            _formWizard = formWizard;
        }

        #region Back

        public IWizardStepView GetPreviousStepView()
        {
            return CurrentStepController.GetPreviousStepView();
        }

        #endregion Back

        #region Move member

        public void DoBack()
        {
            // Navigation reuses the wizard control's button handlers, so the same validation and
            // events run as for a user click; null sender and args are passed.
            _formWizard.WizardControl.BtnBack_Click(null, null);
        }
        public void DoNext()
        {
            _formWizard.WizardControl.BtnNext_Click(null, null);
        }
        public void DoFinish()
        {
            _formWizard.WizardControl.BtnFinish_Click(null, null);
        }
        /// <summary>
        /// Restarts the wizard: history and finish results are cleared before the control returns
        /// to the first step, and the go-to-first request is consumed.
        /// </summary>
        public void DoFirst()
        {
            _stepsViewHistory.Clear();
            if (_finishManager != null) _finishManager.Clear(); 
            _formWizard.WizardControl.DoFirst();
            _goToFirst = false;
        }
        public void DoClose()
        {
            _formWizard.WizardControl.BtnClose_Click(null, null);
        }

        #endregion Move member

        #region Cancel

        /// <summary>
        /// Delegates to the current step's controller; a step that is not a complex view has none.
        /// </summary>
        public virtual void OnCancel()
        {
            CurrentStepController.OnCancel();
        }

        #endregion Cancel

        /// <summary>
        /// Metodo a sobreescribir en la toma de decisión de que hacer cuando se presiona el siguiente paso final
        /// </summary>
        public virtual void OnFinish()
        {
        }

        /// <summary>
        /// Metodo a sobreescribir en la toma de decision de que hacer cuando se cierra la toma de decision
        /// </summary>
        public virtual void OnClose()
        {

        }

        #region Next

        public IWizardStepView GetNextStepView()
        {
            return CurrentStepController.GetNextStepView();
        }

        public bool ValidateNext(out string reason)
        {
            return CurrentStepController.ValidateNext(out reason);
        }

        public virtual bool ValidateFinish(out string reason)
        {
            return CurrentStepController.ValidateFinish(out reason);
        }

        #endregion Next

        public void ClearHistory()
        {
            _stepsViewHistory.Clear();
        }

        public virtual void DisposeSteps()
        { }
    }
}
