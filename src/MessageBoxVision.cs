using System.Windows.Forms;

namespace Vision.Forms
{
    /// <summary>
    /// Static entry points only; every overload funnels into the eight-argument Show, so defaults
    /// live in the forwarding calls rather than in FrmMessageBox.
    /// </summary>
    public struct MessageBoxVision
    {
        /// <summary>
        /// Default button is Button1, the option is DefaultDesktopOnly and the help path is empty,
        /// as in every shorter overload below.
        /// </summary>
        public static DialogResult Show(IWin32Window oOwner, string sText)
        {
            return Show(oOwner, sText, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly, string.Empty);
        }

        public static DialogResult Show(IWin32Window oOwner, string sText, string sCaption)
        {
            return Show(oOwner, sText, sCaption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly, string.Empty);
        }

        public static DialogResult Show(IWin32Window oOwner, string sText, string sCaption, MessageBoxButtons eButtons)
        {
            return Show(oOwner, sText, sCaption, eButtons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly, string.Empty);
        }

        public static DialogResult Show(IWin32Window oOwner, string sText, string sCaption, MessageBoxButtons eButtons, MessageBoxIcon eIcon)
        {
            return Show(oOwner, sText, sCaption, eButtons, eIcon, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly, string.Empty);
        }

        public static DialogResult Show(IWin32Window oOwner, string sText, string sCaption, MessageBoxButtons eButtons, MessageBoxIcon eIcon, MessageBoxDefaultButton eDefault)
        {
            return Show(oOwner, sText, sCaption, eButtons, eIcon, eDefault, MessageBoxOptions.DefaultDesktopOnly, string.Empty);
        }

        /// <summary>
        /// Differs from the six-argument overload above only by taking a help path string instead
        /// of a default button, so the argument type alone picks the overload.
        /// </summary>
        public static DialogResult Show(IWin32Window oOwner, string sText, string sCaption, MessageBoxButtons eButtons, MessageBoxIcon eIcon, string sPathHelp)
        {
            return Show(oOwner, sText, sCaption, eButtons, eIcon, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly, sPathHelp);
        }

        public static DialogResult Show(IWin32Window oOwner, string sText, string sCaption, MessageBoxButtons eButtons, MessageBoxIcon eIcon, MessageBoxDefaultButton eDefault, string sPathHelp)
        {
            return Show(oOwner, sText, sCaption, eButtons, eIcon, eDefault, MessageBoxOptions.DefaultDesktopOnly, sPathHelp);
        }

        /// <summary>
        /// Blocks until the dialog closes and returns the button the user chose; it must run on a
        /// thread that can own a modal form.
        /// </summary>
        public static DialogResult Show(IWin32Window oOwner, string sText, string sCaption, MessageBoxButtons eButtons, MessageBoxIcon eIcon, MessageBoxDefaultButton eDefault, MessageBoxOptions eOptions, string sPathHelp)
        {
            DialogResult eResult;
            // The owner is passed to the form as well as to ShowDialog, so the form receives it
            // even when it is null.
            FrmMessageBox frmMsgBox = new FrmMessageBox(oOwner, sText, sCaption, eButtons, eIcon,
                                                        eDefault, eOptions, sPathHelp);

            // With a null owner the parameterless ShowDialog is used and the box is shown without
            // an owner window.
            if (oOwner != null)
                eResult = frmMsgBox.ShowDialog(oOwner);
            else
                eResult = frmMsgBox.ShowDialog();

            frmMsgBox.Dispose();
            return eResult;
        }

        public static DialogResult Show(string sText)
        {
            // The cast sends the call to the owner-taking overload with no owner, so the ownerless
            // overloads share one implementation.
            return Show((IWin32Window) null, sText, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly, string.Empty);
        }

        public static DialogResult Show(string sText, string sCaption)
        {
            return Show((IWin32Window) null, sText, sCaption, MessageBoxButtons.OK, MessageBoxIcon.None,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly, string.Empty);
        }

        public static DialogResult Show(string sText, string sCaption, MessageBoxButtons eButtons)
        {
            return Show((IWin32Window) null, sText, sCaption, eButtons, MessageBoxIcon.None,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly, string.Empty);
        }

        public static DialogResult Show(string sText, string sCaption, MessageBoxButtons eButtons, MessageBoxIcon eIcon)
        {
            return Show((IWin32Window) null, sText, sCaption, eButtons, eIcon,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly, string.Empty);
        }

        public static DialogResult Show(string sText, string sCaption, MessageBoxButtons eButtons, MessageBoxIcon eIcon, MessageBoxDefaultButton eDefault)
        {
            return Show((IWin32Window) null, sText, sCaption, eButtons, eIcon,
                        eDefault, MessageBoxOptions.DefaultDesktopOnly, string.Empty);
        }

        public static DialogResult Show(string sText, string sCaption, MessageBoxButtons eButtons, MessageBoxIcon eIcon, MessageBoxDefaultButton eDefault, MessageBoxOptions eOptions)
        {
            return Show((IWin32Window) null, sText, sCaption, eButtons, eIcon,
                        eDefault, eOptions, string.Empty);
        }

        public static DialogResult Show(string sText, string sCaption, MessageBoxButtons eButtons, MessageBoxIcon eIcon, string sPathHelp)
        {
            return Show((IWin32Window) null, sText, sCaption, eButtons, eIcon, MessageBoxDefaultButton.Button1,
                        MessageBoxOptions.DefaultDesktopOnly, sPathHelp);
        }

        public static DialogResult Show(string sText, string sCaption, MessageBoxButtons eButtons, MessageBoxIcon eIcon, MessageBoxDefaultButton eDefault, string sPathHelp)
        {
            return Show((IWin32Window) null, sText, sCaption, eButtons, eIcon,
                        eDefault, MessageBoxOptions.DefaultDesktopOnly, sPathHelp);
        }

        public static DialogResult Show(string sText, string sCaption, MessageBoxButtons eButtons, MessageBoxIcon eIcon, MessageBoxDefaultButton eDefault, MessageBoxOptions eOptions, string sPathHelp)
        {
            return Show((IWin32Window) null, sText, sCaption, eButtons, eIcon,
                        eDefault, eOptions, sPathHelp);
        }

        /// <summary>
        /// Permet d'afficher la messagebox dans un thread parent
        /// sinon la messagebox peux s'afficher dans un autre thread
        /// et l'application ne voit plus la msgbox on trouve le process mais aussi au niveau des focus
        /// vu la gestion des lock des thread WinForms ça bloque sinon
        /// </summary>
        public static DialogResult ShowInParentThread(IWin32Window oOwner, string sText)
        {
            // Same defaults as Show; the help path is always empty on this path because the full
            // overload takes none.
            return ShowInParentThread(oOwner, sText, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
        }

        /// <summary>
        /// Permet d'afficher la messagebox dans un thread parent
        /// sinon la messagebox peux s'afficher dans un autre thread
        /// et l'application ne voit plus la msgbox on trouve le process mais aussi au niveau des focus
        /// vu la gestion des lock des thread WinForms ça bloque sinon
        /// </summary>
        public static DialogResult ShowInParentThread(IWin32Window oOwner, string sText, string sCaption)
        {
            return ShowInParentThread(oOwner, sText, sCaption, MessageBoxButtons.OK, MessageBoxIcon.None,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
        }

        /// <summary>
        /// Permet d'afficher la messagebox dans un thread parent
        /// sinon la messagebox peux s'afficher dans un autre thread
        /// et l'application ne voit plus la msgbox on trouve le process mais aussi au niveau des focus
        /// vu la gestion des lock des thread WinForms ça bloque sinon
        /// </summary>
        public static DialogResult ShowInParentThread(IWin32Window oOwner, string sText, string sCaption, MessageBoxButtons eButtons)
        {
            return ShowInParentThread(oOwner, sText, sCaption, eButtons, MessageBoxIcon.None,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
        }

        /// <summary>
        /// Permet d'afficher la messagebox dans un thread parent
        /// sinon la messagebox peux s'afficher dans un autre thread
        /// et l'application ne voit plus la msgbox on trouve le process mais aussi au niveau des focus
        /// vu la gestion des lock des thread WinForms ça bloque sinon
        /// </summary>
        public static DialogResult ShowInParentThread(IWin32Window oOwner, string sText, string sCaption, MessageBoxButtons eButtons, MessageBoxIcon eIcon)
        {
            return ShowInParentThread(oOwner, sText, sCaption, eButtons, eIcon, MessageBoxDefaultButton.Button1,
                        MessageBoxOptions.DefaultDesktopOnly);
        }

        /// <summary>
        /// Permet d'afficher la messagebox dans un thread parent
        /// sinon la messagebox peux s'afficher dans un autre thread
        /// et l'application ne voit plus la msgbox on trouve le process mais aussi au niveau des focus
        /// vu la gestion des lock des thread WinForms ça bloque sinon
        /// </summary>
        public static DialogResult ShowInParentThread(IWin32Window oOwner, string sText, string sCaption, MessageBoxButtons eButtons, MessageBoxIcon eIcon, MessageBoxDefaultButton eDefault)
        {
            return ShowInParentThread(oOwner, sText, sCaption, eButtons, eIcon,
                        eDefault, MessageBoxOptions.DefaultDesktopOnly);
        }

        /// <summary>
        /// Permet d'afficher la messagebox dans un thread parent
        /// sinon la messagebox peux s'afficher dans un autre thread
        /// et l'application ne voit plus la msgbox on trouve le process mais aussi au niveau des focus
        /// vu la gestion des lock des thread WinForms ça bloque sinon
        /// </summary>
        public static DialogResult ShowInParentThread(IWin32Window oOwner, string sText, string sCaption, MessageBoxButtons eButtons, MessageBoxIcon eIcon, MessageBoxDefaultButton eDefault, MessageBoxOptions eOptions)
        {
            // An owner that is not a Form, or a null owner, falls back to the active form of the
            // application; that can also be null, and the box is then shown with no owner on the
            // calling thread.
            Form _frmOwner = oOwner is Form ? ((Form) oOwner) : Form.ActiveForm;
            
            // InvokeRequired is true only when the calling thread is not the one that created the
            // owner form; the dialog must then be built and shown on that thread so it is modal to
            // the owner and can take focus.
            if (_frmOwner != null && _frmOwner.InvokeRequired)
            {
                // Invoke blocks the calling thread until the dialog is closed on the owner's
                // thread and hands back the result as an object, hence the cast back to
                // DialogResult.
                return (DialogResult)_frmOwner.Invoke(new ShowDialogDelegate(()=>
                                                                                Show(_frmOwner, sText, sCaption,
                                                                                     eButtons, eIcon,
                                                                                     eDefault, eOptions, string.Empty)));
            }
            else
            {
                // Already on the owner's thread, or with no owner at all, so the dialog is shown
                // directly.
                return Show(_frmOwner, sText, sCaption, eButtons, eIcon,
                                        eDefault, eOptions, string.Empty);
            }
        }

        private delegate DialogResult ShowDelegate(IWin32Window oOwner, string sText, string sCaption, MessageBoxButtons eButtons, MessageBoxIcon eIcon, MessageBoxDefaultButton eDefault, MessageBoxOptions eOptions, string sPathHelp);
    }
}
