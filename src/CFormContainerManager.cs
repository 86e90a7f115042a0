/*
 * Two static managers host HelpForm instances as tabs inside FrmFormContainer windows.
 * CFormContainerManager keeps a single shared window, and CFormContainerManager2 keeps one window
 * per string key, titled with that key. Callers add forms first, optionally with save and close
 * handlers that go to the tab control, and then call Show. Each add also copies the added form's
 * icon to the host window. A host window that was closed and disposed is replaced by a new one the
 * next time it is used.
 */
using System;
using DevComponents.DotNetBar;

namespace Vision.Forms
{
    /// <summary>
    ///  Clase que gestiona el formulario contenedor de formularios 
    /// </summary>
    public class CFormContainerManager
    {
        /// <summary>
        /// The single shared window. It is null until FormContainer is first read.
        /// </summary>
        static FrmFormContainer m_oFrmFormContainer;
        /// <summary>
        /// Creates the window on first use, and again after a close has disposed it. The window
        /// sets CloseParentForm to true, so it closes itself when its last tab closes.
        /// </summary>
        static FrmFormContainer FormContainer
        {
            get
            {
                if (m_oFrmFormContainer == null)
                    m_oFrmFormContainer = new FrmFormContainer();
                else
                    if (m_oFrmFormContainer.IsDisposed)
                        m_oFrmFormContainer = new FrmFormContainer();
                return m_oFrmFormContainer;
            }
        }

        public static void AddForm(HelpForm oForm)
        {
            // The window icon follows whichever form was added last.
            FormContainer.Icon = oForm.Icon;
            // If a form with the same HelpFormObjectId is already hosted, the tab control only
            // selects the existing tab.
            FormContainer.CtrlTabContainer.AddForm(oForm);
        }
         public static void AddForm(HelpForm oForm, EventHandler dSave, EventHandler dClose)
        {
            FormContainer.Icon = oForm.Icon;
            FormContainer.CtrlTabContainer.AddForm(oForm,dSave,dClose);
        }

        /// <summary>
        /// Meant to be called after AddForm. Called on its own, it shows an empty window.
        /// </summary>
        public static void Show()
        {
            FormContainer.Show();
            FormContainer.BringToFront();
        }
    }
     public class CFormContainerManager2
     {

         /// <summary>
         /// Maps each key to its window. Entries are never removed; a disposed window is replaced
         /// under the same key.
         /// </summary>
         private static System.Collections.Hashtable m_htContainers;

         /// <summary>
         /// Created lazily. It is not locked; GetContainerFromKey keeps its use on the UI thread
         /// instead.
         /// </summary>
         private static System.Collections.Hashtable  Containers
         {
             get
             {
                 if (m_htContainers==null)
                 {
                     m_htContainers = new System.Collections.Hashtable();
                 }
                 return m_htContainers;
             }
         }


         /// <summary>
         /// Forms added under the same key share one window, each on its own tab.
         /// </summary>
         public static void AddForm(string sContainerKey,HelpForm oForm)
         {
             FrmFormContainer oContainer = GetContainerFromKey(sContainerKey);
             oContainer.Icon = oForm.Icon;
             oContainer.CtrlTabContainer.AddForm(oForm);
         }

         public static void AddForm(string sContainerKey, HelpForm oForm, EventHandler dSave, EventHandler dClose)
         {
             FrmFormContainer oContainer = GetContainerFromKey(sContainerKey);
             oContainer.Icon = oForm.Icon;
             oContainer.CtrlTabContainer.AddForm(oForm, dSave, dClose);
         }

         public static void Show(string sContainerKey)
         {
             FrmFormContainer oContainer = GetContainerFromKey(sContainerKey);
             // A window's members may only be used on the thread that created its handle.
             if (!oContainer.InvokeRequired)
             {
                 Show(oContainer, null);
             }
             else
             {
                 // Invoke blocks until Show runs on the window's thread. The window travels as the
                 // sender argument.
                 oContainer.Invoke(new EventHandler(Show), new object[] { oContainer, null });
             }
         }

         /// <summary>
         /// Has the EventHandler shape so that it can be wrapped for Invoke. A minimized window is
         /// restored first, because Show and BringToFront alone would leave it minimized.
         /// </summary>
         private static void Show(object sender, System.EventArgs e)
         {
             FrmFormContainer oContainer = (FrmFormContainer)sender;
             if (oContainer.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                 oContainer.WindowState = System.Windows.Forms.FormWindowState.Normal;
             oContainer.Show();
             oContainer.BringToFront();
         }

         /// <summary>
         /// Creates a host window for a new key, and replaces a window that was disposed when its
         /// last tab closed. A null key makes the Hashtable throw. Called from another thread, it
         /// runs on the UI thread of the first open form, so the Hashtable is used there alone and
         /// a new window gets its handle there, which Show then marshals to.
         /// </summary>
         private static FrmFormContainer GetContainerFromKey(string sContainerKey)
         {
             // The first open form serves as the reference for the UI thread. With no open forms,
             // the method runs on the calling thread.
             System.Windows.Forms.Form oUiForm = System.Windows.Forms.Application.OpenForms.Count > 0
                 ? System.Windows.Forms.Application.OpenForms[0] : null;
             // Calls itself again with the same key on the UI thread. There InvokeRequired is
             // false, so the call goes on to the lookup.
             if (oUiForm != null && oUiForm.InvokeRequired)
                 return (FrmFormContainer)oUiForm.Invoke(new Func<string, FrmFormContainer>(GetContainerFromKey), sContainerKey);

             FrmFormContainer oContainer;
             // A key that is present but holds a disposed window gets a new window stored in its
             // place.
             if (Containers.ContainsKey(sContainerKey))
             {
                 oContainer = (FrmFormContainer)Containers[sContainerKey];
                 if (oContainer.IsDisposed)
                 {
                     oContainer = new FrmFormContainer();
                     oContainer.Text = sContainerKey;
                     Containers[sContainerKey] = oContainer;
                 }
             }
             else
             {
                 // The window caption is set to the key.
                 oContainer = new FrmFormContainer();
                 oContainer.Text = sContainerKey;
                 Containers.Add(sContainerKey, oContainer);
             }
             // Reading Handle creates the window on this thread.
             IntPtr hWindow = oContainer.Handle;
             return oContainer;

         }



     }
}
