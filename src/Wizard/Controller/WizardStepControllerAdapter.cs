/*
 * Base class for wizard step controllers. It holds the wizard controller, model, business facade
 * and view, and gives default behaviour: validation passes with an empty reason, and the previous
 * step comes from the wizard controller's stack. Subclasses must supply GetNextStepView.
 * Initialize must run before GetPreviousStepView, because that method calls through
 * _wizardController.
 */
using Vision.Forms.Wizard.View;

namespace Vision.Forms.Wizard.Controller
{
	public abstract class WizardStepControllerAdapter<TWizardController, TModel, TBusinessFacade> : IWizardStepController

        where TWizardController : IWizardController where TModel : IModel where TBusinessFacade : IBusinessFacade

	{
        #region Atributes
		protected TWizardController _wizardController;
		protected TModel _model;
        protected TBusinessFacade _businessFacade;
        protected IWizardStepViewComplex<TModel, TBusinessFacade> _view;
        #endregion
		
		
		#region Properties
		public TModel Model
		{
			get { return _model; }
		}

        public TBusinessFacade BusinessFacade
		{
			get { return _businessFacade; }
		}

        public TWizardController WizardController
        {
            get { return _wizardController; }
        }

        public IWizardStepViewComplex ViewInternal
        {
            get { return _view; }
            // The cast throws InvalidCastException for a non-null view that does not implement the
            // generic interface with this controller's model and facade types.
            set { _view = (IWizardStepViewComplex<TModel, TBusinessFacade>)value; }
        }

        public IWizardStepViewComplex<TModel, TBusinessFacade> View
        {
            get { return _view; }
            set { _view = value; }
        }
        #endregion

        #region Constructors 
        public WizardStepControllerAdapter()
        {
        }

        /// <summary>
        /// Using this constructor is the same as calling the parameterless one and then Initialize.
        /// </summary>
        public WizardStepControllerAdapter(TWizardController wizardController, IModel model, IBusinessFacade businessFacade)
        {
            Initialize(wizardController, model, businessFacade);
        }
		#endregion

        #region Methods
        public abstract IWizardStepView GetNextStepView();

        public virtual IWizardStepView GetPreviousStepView()
		{
			return _wizardController.GetPreviousStackStep();
		}

		public void Initialize(IWizardController wizardController, IModel model, IBusinessFacade businessFacade)
		{
            // Converts interface-typed arguments to the generic types. An argument of another type
            // throws InvalidCastException.
            Initialize((TWizardController) wizardController, (TModel) model, (TBusinessFacade) businessFacade);
		}

		internal void Initialize(TWizardController wizardController, TModel model, TBusinessFacade businessFacade)
		{
			_wizardController = wizardController;
			_model = model;
			_businessFacade = businessFacade;
		}

		/// <summary>
		/// Default allows moving on with an empty reason. Subclasses override it to block and
		/// explain.
		/// </summary>
		public virtual bool ValidateNext(out string reason)
		{
			reason = string.Empty;
			return true;
		}

		public virtual bool ValidateFinish(out string reason)
		{
			reason = string.Empty;
			return true;
		}

		public virtual void OnCancel()
		{
			
		}
        #endregion

        #region Explicit implemenation
		IWizardController IWizardStepController.WizardController 
		{ 
			get { return _wizardController; }
        }

        #endregion
	}
}
