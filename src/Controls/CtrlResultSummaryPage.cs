/*
 * Wizard summary page that is shown with Back and Next hidden and Close enabled. OnLoadPage
 * enables Close again each time the page loads. Its step controller returns no next step.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Vision.Forms.Controls
{

    public class CtrlResultSummaryPage : CtrlResultSummaryPageAdapter, Vision.Forms.Wizard.View.IWizardStepViewComplex<Wizard.IModel, Wizard.IBusinessFacade>
	{
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// Sets the title and button states after InitializeComponent, then attaches a step
		/// controller with no next step.
		/// </summary>
		public CtrlResultSummaryPage()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			this.Title = "Wizard Summary";
			VisibleBack = false;
			VisibledNext = false;
			EnabledClose = true;

			_stepController = new ResultSummaryPageStepControllerAdapter();
        }

        /// <summary>
        /// Empty. Derived pages may override it to reset their contents.
        /// </summary>
        public virtual void Clear()
        {
        }


        #region Wizard implementation 
        public virtual void OnLoadPage()
		{
			// Close is enabled again on every load, whatever state was set in between.
			EnabledClose = true;
		}
		#endregion
		
		#region Methods
		public virtual void SetResponseToModel()
		{
		}
		#endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
	}

	/// <summary>
	/// Returns null from GetNextStepView, so the wizard gets no next step from the summary page.
	/// </summary>
	class ResultSummaryPageStepControllerAdapter : Vision.Forms.Wizard.Controller.WizardStepControllerAdapter<Wizard.Controller.IWizardController, Wizard.IModel, Wizard.IBusinessFacade>, Wizard.Controller.IWizardStepController<Wizard.IModel, Wizard.IBusinessFacade>, Wizard.Controller.IWizardStepController

	{
		
		#region IWizardStepController
       
		public override Vision.Forms.Wizard.View.IWizardStepView GetNextStepView()
		{
            return null;
		}
		#endregion
        
    }
    
}
