/*
 * Shows a summary message in a read-only multiline text box on a result summary page. Callers
 * build the message through SummaryMessage, but the text box is refreshed only when the page loads
 * or the response is set to the model, each time after the base class step. Clear empties the
 * stored message and leaves the box unchanged until the next refresh.
 */
namespace Vision.Forms.Controls
{
    #region Using Directives

    using Infragistics.Win.UltraWinEditors;

    #endregion

    public partial class CtrlResultSummaryPageDefault : CtrlResultSummaryPage
    {
        #region Constructores

        public string SummaryMessage
        {
            get
            {
                return _summaryMessage;
            }
            set
            {
                // Assigning appends rather than replaces: with "A" stored, setting "B" gives
                // "A\r\nB", while the first assignment after construction or Clear stores the
                // value alone.
                if (_summaryMessage != string.Empty)
                {
                    _summaryMessage = _summaryMessage + "\r\n" + value;
                }
                else
                {
                    _summaryMessage = value;
                }
            }
        }

        public CtrlResultSummaryPageDefault()
        {
            InitializeComponent();
        }

        #endregion

        #region Members

        private string _summaryMessage = string.Empty;

        #endregion

        #region Private Methods

        private void SetSummaryMessage()
        {
            // Writing only on a difference keeps a repeated refresh from resetting the box's text.
            if (uiTxtSummary.Text != _summaryMessage)
            {
                uiTxtSummary.Text = _summaryMessage;
            }
        }
        #endregion

        #region Public Methods
        
        /// <summary>
        /// Override del método clear del padre
        /// </summary>
        public override void Clear()
        {
            _summaryMessage = "";
        }

        public override void OnLoadPage()
        {
            base.OnLoadPage();

            SetSummaryMessage();
        }

        public override void SetResponseToModel()
        {
            base.SetResponseToModel();

            SetSummaryMessage();
        }

        #endregion

    }
}
