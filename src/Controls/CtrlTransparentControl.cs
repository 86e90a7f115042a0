/*
 * Paints no background of its own, adds one extra extended window style bit each time its handle
 * is created, and recreates that handle whenever the control moves.
 */
namespace Vision.Forms.Controls
{
    using System.Windows.Forms;


    public partial class CtrlTransparentControl : UserControl
    {
        public CtrlTransparentControl()
        {
            InitializeComponent();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams result = base.CreateParams;
                result.ExStyle |= 0x00000020;
                return result;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            ////Vacío
        }

        protected override void OnMove(System.EventArgs e)
        {
            RecreateHandle();
        }
    }
}
