using Vision.Forms.Wizard.Controller;

namespace Vision.Forms.Wizard.Controller
{
    /// <summary>
    /// Represents the wizard step controller
    /// </summary>
    /// <typeparam name="TModel">The type of the model.</typeparam>
    /// <typeparam name="TBusinessFacade">The type of the business facade.</typeparam>
    public interface IWizardStepController<TModel, TBusinessFacade> : IWizardStepController
        where TModel : IModel
        where TBusinessFacade : IBusinessFacade
    {
        /// <summary>
        /// Gets the model.
        /// </summary>
        /// <value>The model.</value>
        TModel Model { get; }

        /// <summary>
        /// Gets the business facade.
        /// </summary>
        /// <value>The business facade.</value>
        TBusinessFacade BusinessFacade { get; }

        /// <summary>
        /// Gets or sets a view with more members, but it should be used only
        /// for internal reasons. It lets use constrained view type in derivated classes without using
        /// "as" construct
        /// </summary>
        /// <value>The view.</value>
        Wizard.View.IWizardStepViewComplex<TModel, TBusinessFacade> View { get; set; }
    }
}
