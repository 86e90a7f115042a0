using Vision.Forms.Wizard.Controller;

namespace Vision.Forms.Wizard.View
{
    /// <summary>
    /// Represents the minimun base for a view in the wizard, in order to
    /// be generic and not using a concrete business facade or model
    /// </summary>
    /// <typeparam name="TModel">The type of the model.</typeparam>
    /// <typeparam name="TBusinessFacade">The type of the business facade.</typeparam>
    public interface IWizardStepView<TModel, TBusinessFacade> : IWizardStepView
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
        /// Initializes the specified model.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="businessFacade">The business facade.</param>
        void Initialize(TModel model, TBusinessFacade businessFacade);
    }

    /// <summary>
    /// Represents the minimun base for a view in the wizard, in order to
    /// be generic and not using a concrete business facade or model
    /// </summary>
    public interface IWizardStepViewComplex : IWizardStepView
    {
        /// <summary>
        /// Gets or sets the step controller internaly.
        /// </summary>
        /// <value>The step controller internal.</value>
        IWizardStepController StepControllerInternal { get; }
    }

    /// <summary>
    /// Represents the minimun base for a view in the wizard, in order to
    /// be generic and not using a concrete business facade or model
    /// </summary>
    /// <typeparam name="TModel">The type of the model.</typeparam>
    /// <typeparam name="TBusinessFacade">The type of the business facade.</typeparam>
    public interface IWizardStepViewComplex<TModel, TBusinessFacade> : IWizardStepViewComplex, IWizardStepView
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
        /// Gets the step controller.
        /// </summary>
        /// <value>The step controller.</value>
        IWizardStepController<TModel, TBusinessFacade> StepController { get; }

        /// <summary>
        /// Sets the response to model.
        /// </summary>
        new void SetResponseToModel();

        /// <summary>
        /// Initializes the specified step controller.
        /// </summary>
        /// <param name="stepController">The step controller.</param>
        /// <param name="model">The model.</param>
        /// <param name="businessFacade">The business facade.</param>
        void Initialize(IWizardStepController<TModel, TBusinessFacade> stepController, TModel model, TBusinessFacade businessFacade);
    }
}
