using System.Windows.Forms;
using Vision.Forms.Wizard.View;

namespace Vision.Forms.Wizard.Controller
{
    /// <summary>
    /// Represents the minumun behaviour of a wizard
    /// It is especially used to create WizardHelp and that all Wizards can implement it
    /// </summary>
    public interface IWizardController
    {
        /// <summary>
        /// Gets or sets the view of the current step
        /// </summary>
        /// <value>The current step view.</value>
        IWizardStepView CurrentStepView { get; set; }

        /// <summary>
        /// Go to the first page (even if is half way through the wizard)
        /// Don't use Reset is not the first step
        /// </summary>
        bool GoToFirst { get; set; }

        /// <summary>
        /// Gets the Previous called step in the stack
        /// </summary>
        /// <returns>The page witch was visited</returns>
        IWizardStepView GetPreviousStackStep();

        /// <summary>
        /// decides if the IHelpFormWizard will use a FinsihProgressViwer before FinishView
        /// </summary>
        bool UseFinishViewer { get; set; }

        /// <summary>
        /// If a task on Wizard requires a final step (such as a summary) before Closing
        /// the wizard, this propery must be set to True
        /// </summary>
        bool UseSummaryPage { get; set; }

        /// <summary>
        /// Initializes the specified form wizard.
        /// </summary>
        /// <param name="formWizard">The form wizard.</param>
        void Initialize(HelpFormWizard formWizard);

        /// <summary>
        /// Calls internal IStep the get Previous Step
        /// the class needs to know what page is current in order to
        /// call the correct method
        /// </summary>
        /// <returns>The previous page in the flow of pages as defines the concrete controller
        /// </returns>
        IWizardStepView GetPreviousStepView();

        /// <summary>
        /// Calls the internal IStep to get the next Step in the Wizard
        /// </summary>
        /// <returns>The next view</returns>
        IWizardStepView GetNextStepView();

        /// <summary>
        /// Gets the first Step in the Wizard
        /// </summary>
        /// <returns>The first view</returns>
        IWizardStepView GetFirstStepView();

        /// <summary>
        /// OnFirst
        /// </summary>
        void DoFirst();

        /// <summary>
        /// OnBack
        /// </summary>
        void DoBack();

        /// <summary>
        /// OnNext
        /// </summary>
        void DoNext();

        /// <summary>
        /// OnFinish
        /// </summary>
        void DoFinish();

        /// <summary>
        /// OnClose
        /// </summary>
        void DoClose();

        /// <summary>
        /// This class calls current's page OnCancel
        /// </summary>
        void OnCancel();

        /// <summary>
        /// Calls GoToPage the the FinishView
        /// </summary>
        void OnFinish();

        /// <summary>
        /// Calls GoToPage the the FinishView
        /// </summary>
        void OnClose();

        /// <summary>
        /// Validates data before going to next page
        /// </summary>
        /// <param name="reason">output reason if the validation fails</param>
        /// <returns>True if data is correct, false if not</returns>
        bool ValidateNext(out string reason);

        /// <summary>
        /// Validates data before finishing
        /// </summary>
        /// <param name="reason">output reason if the validation fails</param>
        /// <returns>True if data is correct, false if not</returns>
        bool ValidateFinish(out string reason);

        /// <summary>
        /// Starts the finish viewer.
        /// </summary>
        void StartFinishViewer();

        /// <summary>
        /// Immediately refreshes the current progress, message, and submessage to the user
        /// </summary>
        /// <param name="percentProgress">The percent progress.</param>
        /// <param name="currentMessage">The current message.</param>
        /// <param name="currentSubMessage">The current sub message.</param>
        /// <param name="boardMessageDetail">The board message detail.</param>
        /// <param name="boardMessageResume">The board message resume.</param>
        void ReportProgress(int percentProgress, string currentMessage, string currentSubMessage, string boardMessageDetail, string boardMessageResume);

        /// <summary>
        /// Adds the summary message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="messageType">Type of the message.</param>
        void AddSummaryMessage(string message, MessageBoxIcon messageType);

        /// <summary>
        /// Gets the summary view.
        /// </summary>
        /// <returns>The view</returns>
        IWizardStepView GetSummaryView();

        /// <summary>
        /// Clears the history.
        /// </summary>
        void ClearHistory();

        /// <summary>
        /// Clears the stack with the visited steps
        /// and disposes them
        /// </summary>
        void DisposeSteps();
    }
}

namespace Vision.Forms.Wizard.Controller
{
    /// <summary>
    /// Represents the minumun behaviour of a wizard
    /// It is especially used to create WizardHelp and that all Wizards can implement it
    /// </summary>
    /// <typeparam name="TFormWizard">The type of the form wizard.</typeparam>
    public interface IWizardController<TFormWizard> : IWizardController
        where TFormWizard : HelpFormWizard
    {
        /// <summary>
        /// Gets the form wizard.
        /// </summary>
        /// <value>The form wizard.</value>
        TFormWizard FormWizard { get; }

        /// <summary>
        /// Initializes the specified form wizard.
        /// </summary>
        /// <param name="formWizard">The form wizard.</param>
        void Initialize(TFormWizard formWizard);
    }
}
