using System;

namespace Vision.Forms.Wizard.View
{
    /// <summary>
    /// Represents a page chane event args
    /// </summary>
    public class PageChangeEventArgs : System.EventArgs
    {
        /// <summary>
        /// Both pages stay null when the default constructor is used, and nothing checks for null,
        /// so handlers must allow for a missing page.
        /// </summary>
        private CtrlWizardPage _oldPage;
        private CtrlWizardPage _currentPage;

        /// <summary>
        /// Default constructor
        /// </summary>
        public PageChangeEventArgs() { }
        /// <summary>
        /// Parameterized constructor
        /// </summary>
        /// <param name="oldPage">The old page</param>
        /// <param name="currentPage">The current page</param>
        public PageChangeEventArgs(CtrlWizardPage oldPage, CtrlWizardPage currentPage)
        {
            this._oldPage = oldPage;
            this._currentPage = currentPage;
        }

        /// <summary>
        /// Gets or sets the old page.
        /// </summary>
        /// <value>The old page.</value>
        public CtrlWizardPage OldPage
        {
            get { return this._oldPage; }
            // Setters are public, so any handler can replace either page after the event is
            // raised; the raiser sees the change only by reading this same args object back.
            set { this._oldPage = value; }
        }

        /// <summary>
        /// Gets or sets the current page.
        /// </summary>
        /// <value>The current page.</value>
        public CtrlWizardPage CurrentPage
        {
            get { return this._currentPage; }
            set { this._currentPage = value; }
        }
    }
}
