using Vision.Forms.Wizard.Controller;

namespace Vision.Forms.Wizard.View
{
    /// <summary>
    /// Represents the minimun base for a view in the wizard, in order to
    /// be generic and not using a concrete business facade or model
    /// </summary>
    public interface IWizardStepView
    {
        /// <summary>
        /// If set to true, the OnInit method (the page's OnLoad) will not 
        /// be called on the next GoToPage call.
        /// and the property is set to false when OnLoad is called
        /// </summary>
        bool IsPostBack { get; set; }

        /// <summary>
        /// This step is called when any page of the wizard is loaded 
        /// it also allow to indicate page it came from
        /// </summary>
        void OnLoadPage();

        /// <summary>
        /// Assings the result to the model
        /// </summary>
        void SetResponseToModel();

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
        /// Called by the WizardController when Cancel button is pressed
        /// So the page can do some operations (for instance, compensations)
        /// </summary>
        void OnCancel();
    }
}
