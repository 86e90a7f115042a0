using System.Windows.Forms;
using Vision.Forms.Wizard.Controller;

namespace Vision.Forms.Wizard.View
{
    /// <summary>
    /// A page bound to one step controller, model and business facade. All three keep their default
    /// values until the constructor or Initialize supplies them.
    /// </summary>
    public class CtrlWizardPageComplexAdapter<TModel, TBusinessFacade> : CtrlWizardPage
        where TModel : IModel
        where TBusinessFacade : IBusinessFacade
    {
        #region Fields
        /// <summary>
        /// Starts false; nothing in this class changes it except the IsPostBack setter.
        /// </summary>
        protected bool _isPostBack = false;
        protected TModel _model;
        protected TBusinessFacade _businessFacade;
        protected IWizardStepController<TModel, TBusinessFacade> _stepController;
        #endregion


        #region Properties
        public bool IsPostBack
        {
            get
            {
                return _isPostBack;
            }            
            set
            {
                _isPostBack = value;
            }
        }
        public TModel Model
        {
            get
            {
                return _model;
            }
        }
        public TBusinessFacade BusinessFacade
        {
            get
            {
                return _businessFacade;
            }
        }
        public IWizardStepController<TModel, TBusinessFacade> StepController
        {
            get
            {
                return _stepController;
            }
        }
        /// <summary>
        /// Same object as StepController, typed as the non-generic interface for callers that do
        /// not know TModel or TBusinessFacade.
        /// </summary>
        public IWizardStepController StepControllerInternal
        {
            get
            {
                return _stepController;
            }
        }
        #endregion


        #region Constructors
        public CtrlWizardPageComplexAdapter(IWizardStepController<TModel, TBusinessFacade> stepController, TModel model, TBusinessFacade businessFacade)
        {
            Initialize(stepController, model, businessFacade);
        }

        /// <summary>
        /// Leaves all three members unset; Initialize must run before anything reads them.
        /// </summary>
        protected CtrlWizardPageComplexAdapter()
        {
        }
        #endregion

        #region Public Methods
        #region INSERTION POINT: Protected area for member setup
        /// <summary>
        /// Since some only constructor controlls already exists, this 
        /// function will help setup members on this pages. <b>This function is the alternative for a constructor
        /// with parameters</b> and it's recommended in wizard unlike a construcor since this is 
        /// optional and it can be use later by different kind of controller <b>Useful for late binding.</b>
        /// </summary>
        /// <param name="stepController"></param>
        /// <param name="model"></param>
        /// <param name="businessFacade"></param>
        /// <remarks>
        /// Since this wizard support late binding, this function <strong>MUST</strong> setup the 
        /// control before any change, otherwise it can raise null reference exception or other unexpected errors.
        /// </remarks>
        public void Initialize(IWizardStepController<TModel, TBusinessFacade> stepController, TModel model, TBusinessFacade businessFacade)
        {
            // There are no null checks. Calling Initialize again rebinds the page to the new
            // controller, model and facade.
            _stepController = stepController;
            _model = model;
            _businessFacade = businessFacade;
        }
        #endregion
        #endregion
    }
}
