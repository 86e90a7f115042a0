using Vision.Forms.Wizard.Controller;

namespace Vision.Forms.Wizard.View
{
    /// <summary>
    /// Clase base que conoce el tipo de negocio y el modelo del mismo
    /// </summary>
    /// <typeparam name="TModel"> Tipo del modelo que conoce la vista</typeparam>
    /// <typeparam name="TBusinessFacade"> Tipo del negocio que conoce la vista</typeparam>
    public class CtrlWizardPageAdapter<TModel, TBusinessFacade> : CtrlWizardPage
        where TModel : IModel
        where TBusinessFacade : IBusinessFacade
    {
        /// <summary>
        /// Only stored here; derived pages decide what a postback means.
        /// </summary>
        protected bool _isPostBack = false;

        protected TModel _model;
        protected TBusinessFacade _businessFacade;

        /// <summary>
        /// Constructor con referencia al modelo y al negocio
        /// </summary>
        /// <param name="model"></param>
        /// <param name="businessFacade"></param>
        public CtrlWizardPageAdapter(TModel model, TBusinessFacade businessFacade)
        {
            _model = model;
            _businessFacade = businessFacade;
        }

        /// <summary>
        /// For subclasses and the designer; model and facade stay at their default values until
        /// Initialize is called.
        /// </summary>
        protected CtrlWizardPageAdapter()
        {
        }       
        #region Propiedades

        /// <summary>
        /// Indica si la vista es postback 
        /// </summary>
        public bool IsPostBack
        {
            get { return _isPostBack; }
            set { _isPostBack = value; }
        }

        /// <summary>
        /// Modelo conocido
        /// </summary>
        public TModel Model
        {
            get { return _model; }
        }
        /// <summary>
        /// Negocio conocido
        /// </summary>
        public TBusinessFacade BusinessFacade
        {
            get { return _businessFacade; }
        }

        #endregion Propiedades
        #region Public Methods
        /// <summary>
        /// Invocado por los controladores para pasar la referencia a los 
        /// objetos de negocio y al modelo en el caso de tener postback
        /// </summary>
        /// <param name="model"></param>
        /// <param name="businessFacade"></param>
        public void Initialize(
            TModel model,
            TBusinessFacade businessFacade)
        {
            _model = model;
            _businessFacade = businessFacade;
        }

        #endregion Public Methods
    }
}
