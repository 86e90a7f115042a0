/*
 * Carries the page a sequential wizard left and the page it moved to; both properties can be
 * reassigned, and both stay null when the parameterless constructor is used.
 */
namespace Vision.Forms.Wizard.SequentialWizard
{
    public class PageChangeEventArgs: System.EventArgs
    {
        private CtrlSequentialWizardPage oldPage;
        private CtrlSequentialWizardPage currentPage;

        public PageChangeEventArgs(){}

        public PageChangeEventArgs(CtrlSequentialWizardPage oldPage, CtrlSequentialWizardPage currentPage)
        {
            this.oldPage = oldPage;
            this.currentPage = currentPage;
        }

        public CtrlSequentialWizardPage OldPage
        {
            get { return this.oldPage; }
            set { this.oldPage = value; }
        }

        public CtrlSequentialWizardPage CurrentPage
        {
            get { return this.currentPage; }
            set { this.currentPage = value; }
        }
        
    }
}
