/*
 * Extends ErrorProvider with a balloon tip, a one-second timer and an alert mode. SetError sends a
 * non-empty message to the base provider in both listed modes. A null or empty message clears the
 * error. When the timer ticks it stops itself and removes every balloon tip. Dispose releases the
 * timer and the balloon before the base provider.
 */
using System;
using System.Windows.Forms;

namespace Vision.Forms.Controls
{
    public class CtrlErrorProviderInfo : ErrorProvider
    {
        #region Fields

        DevComponents.DotNetBar.BalloonTip ballon = new DevComponents.DotNetBar.BalloonTip();
        Timer timer = new Timer();
        /// <summary>
        /// Blink is the mode used until AlertMode is set.
        /// </summary>
        EErrorProviderAlert m_eAlertMode = EErrorProviderAlert.Blink;

        #endregion


        #region Constructor

        public CtrlErrorProviderInfo()
        {
            // 1000 ms; because timer_Tick stops the timer, each start yields a single tick one
            // second later.
            timer.Interval = 1000;
            timer.Tick += new EventHandler(timer_Tick);
        }
        public CtrlErrorProviderInfo(System.ComponentModel.IContainer controlContainer)
            : base(controlContainer) 
        {
            timer.Interval = 1000;
            timer.Tick += new EventHandler(timer_Tick);
        }

        #endregion


        #region Properties

        [System.ComponentModel.Browsable(true)]
        public EErrorProviderAlert AlertMode
        {
            get{return m_eAlertMode;}
            set{m_eAlertMode = value;}
        }
        #endregion
        #region Methods
        /// <summary>
        /// Establecer el error de un control
        /// </summary>
        /// <param name="control"></param>
        /// <param name="Value"></param>
        public new void SetError(Control control, string Value)
        {
            // Null or empty Value clears the control's error. Because this hides rather than
            // overrides SetError, calls made through an ErrorProvider reference go straight to the
            // base method.
            if (Value!= null && Value!= string.Empty)
            switch(m_eAlertMode)
            {
                case EErrorProviderAlert.Ballon:
                    base.SetError(control, Value);
                    break;
                case EErrorProviderAlert.Blink:
                    base.SetError(control, Value);
                    break;
            }
            else
                base.SetError(control, Value);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The finally block makes base.Dispose run even if disposing the timer or balloon
            // throws.
            try
            {
                timer.Dispose();
                ballon.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        private void timer_Tick(object sender, EventArgs e)
        {
            // Stopping first prevents a repeat tick while the balloons are removed.
            timer.Stop();
            ballon.RemoveAll();
        }
    }
}
