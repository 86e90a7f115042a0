/*
 * A concrete, non-generic wizard page that binds the generic complex adapter to IModel and
 * IBusinessFacade. It adds no behaviour: it either passes the step controller, model and facade to
 * the base, or leaves them to be set later by calling Initialize.
 */
using System.Windows.Forms;
using Vision.Forms.Wizard.Controller;
using Vision.Forms.Wizard;
using Vision.Forms.Wizard.View;

namespace Vision.Forms.Controls
{
    public class CtrlProgressShowerAdapter: CtrlWizardPageComplexAdapter<IModel, IBusinessFacade>
    {
        
        #region Constructors
        public CtrlProgressShowerAdapter(IWizardStepController<IModel, IBusinessFacade> stepController, IModel model, IBusinessFacade businessFacade)
            : base(stepController, model, businessFacade)
        {
        }
        public CtrlProgressShowerAdapter()
        {
        }
        #endregion
    }
}
