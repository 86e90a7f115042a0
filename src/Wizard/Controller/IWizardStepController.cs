using Vision.Forms.Wizard.Controller;
using Vision.Forms.Wizard.View;

namespace Vision.Forms.Wizard.Controller
{
    /// <summary>
    /// Represents the minumun behaviour of a step in the Wizard
    /// It is especially used to create WizardHelp and that all Steps can implement it
    /// </summary>
    public interface IWizardStepController
    {
        /// <summary>
        /// Gets the related WizardController
        /// </summary>
        IWizardController WizardController { get; }

        /// <summary>
        /// Gets or sets the view witch is related to Controller
        /// There is a property with a custom object, but it is only for internal use
        /// (do not use "as" construct into derivated classes)
        /// </summary>
        IWizardStepViewComplex ViewInternal { get; set; }

        /// <summary>
        /// Initializes the specified wizard controller.
        /// </summary>
        /// <param name="wizardController">The wizard controller.</param>
        /// <param name="model">The model associated with this step.</param>
        /// <param name="businessFacade">The business facade associated with this step.</param>
        void Initialize(IWizardController wizardController, IModel model, IBusinessFacade businessFacade);

        /// <summary>
        /// Called when user presses cancel button
        /// </summary>
        void OnCancel();

        /// <summary>
        /// Called when user presses next button
        /// </summary>
        /// <returns>Next view to be shown. FInish view if it's the last step</returns>
        IWizardStepView GetNextStepView();

        /// <summary>
        /// It should return the next Previous related to this step. Could be null
        /// </summary>
        /// <returns></returns>
        IWizardStepView GetPreviousStepView();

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
    }
}
