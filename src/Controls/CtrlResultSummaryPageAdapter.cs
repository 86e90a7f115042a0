/*
 * Forwards its step controller, model and business facade to the generic wizard page base, or
 * builds the page without them.
 */
using Vision.Forms.Wizard.Controller;
using Vision.Forms.Wizard.View;

namespace Vision.Forms.Controls
{
	public class CtrlResultSummaryPageAdapter : CtrlWizardPageComplexAdapter<Wizard.IModel, Wizard.IBusinessFacade>
	{
		#region Constructors
		public CtrlResultSummaryPageAdapter(IWizardStepController<Wizard.IModel, Wizard.IBusinessFacade> stepController, Wizard.IModel model, Wizard.IBusinessFacade businessFacade)
			:
			base (stepController, model, businessFacade)  
		{ 
		}

		public CtrlResultSummaryPageAdapter()
		{ 
		}
		#endregion
	}
}
