/*
 * Hosts a step-by-step wizard inside a user control. A controller given to Initialize decides
 * which step view comes first, next, previous or as the summary, and SetCurrentPage swaps that
 * view into the fill panel, keeps the controller's CurrentStepView in step and raises
 * PageChangedInternal. The Next and Finish handlers validate on the current page, copy its input
 * into the model, then validate on the controller, and they show MessageBoxVision prompts when the
 * matching Show…Message flag is set. Initialize must run before the control loads, because Load
 * calls DoFirst, which asks the controller for the first step. The control also hooks the host
 * form's Closing event so an outside close can be vetoed or confirmed, and it unhooks that event
 * when it closes the form itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Vision.Forms.Wizard.Controller;
using Vision.Settings;
using DevComponents.DotNetBar.Rendering;
using Infragistics.Win.UltraWinEditors;
using Vision.Forms.Controls;
using DevComponents.DotNetBar;

namespace Vision.Forms.Wizard.View
{
    [ToolboxItem(true)]
    public partial class CtrlWizard  : global::System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Set only by Initialize. Every navigation handler and SetCurrentPage use it without a
        /// null check, so it must be assigned before Load.
        /// </summary>
        IWizardController _controller;

        //Se usa de modo interno
        internal event EventHandler<PageChangeEventArgs> PageChangedInternal;
        /// <summary>
        /// The page shown in uiPnlFill. It stays null until the first SetCurrentPage, which is why
        /// Next, Finish and Cancel test it.
        /// </summary>
        CtrlWizardPage _currentStepPage;

        /// <summary>
        /// Backing fields for the layout toggles. Their setters also push the value to the matching
        /// panel's Visible, so field and panel stay aligned only when changed through the
        /// properties.
        /// </summary>
        bool _showSteps = true;
        bool _showLeftPanel = true;
        bool _showButtons = true;
        bool _showPanelButtons = true;

        /// <summary>
        /// Prompts are off by default. Each flag decides whether its handler asks a Yes/No question
        /// using the matching text field below.
        /// </summary>
        bool _showFinalMessage = false;
        bool _showCloseMessage = false;
        bool _showCancelMessage = false;

        /// <summary>
        /// These texts stay null until set and are shown only when the corresponding flag is on.
        /// </summary>
        string _finalMessage;
        string _cancelMessage;
        string _closeMessage;

        

        #region Constructors

        /// <summary>
        /// After the designer builds the layout, the placeholder step label it added is removed, so
        /// the step list starts empty.
        /// </summary>
        public CtrlWizard()
        {
            InitializeComponent();

            uiPnlItemSteps.Items.Clear();
        }

        #endregion

        /// <summary>
        /// The host form can only be reached through FindForm once the control is loaded, so the
        /// Closing hook and the first page are set up here rather than in the constructor.
        /// </summary>
        private void CtrlWizard_Load(object sender, EventArgs e)
        {
            CtrlWizard.CheckForIllegalCrossThreadCalls = false;

            Form frm = this.FindForm();

            if (frm != null)
            {
                // Hooked here and unhooked in CloseWizard, so only closes that bypass CloseWizard
                // reach ParentForm_Closing.
                frm.Closing += new System.ComponentModel.CancelEventHandler(ParentForm_Closing);
            }


            // The designer supplies no controller, so the first step is fetched only at run time.
            if (!DesignMode)
            {
                DoFirst();
            }

        }

        /// <summary>
        /// Shows the controller's first step and hides Back on it, since there is no earlier step.
        /// If that step is already the shown page, SetCurrentPage does nothing and only Back is
        /// hidden.
        /// </summary>
        internal void DoFirst()
        {
            IWizardStepView _step = _controller.GetFirstStepView();
           
            SetCurrentPage(_step);

            if (_currentStepPage != null)
                _currentStepPage.VisibleBack = false;
        }

        #region Navegation

        /// <summary>
        /// Back skips all validation and does not copy page input into the model. It just shows
        /// whatever the controller returns as the previous step.
        /// </summary>
        internal void BtnBack_Click(object sender, EventArgs e )
        {
            SetCurrentPage(_controller.GetPreviousStepView());
        }

        /// <summary>
        /// Validation has two stages. The page checks its own input first, then SetResponseToModel
        /// writes its values to the model so the controller validates up-to-date data, and only
        /// then does the controller supply the next step. With no current page, result stays false
        /// and nothing moves.
        /// </summary>
        internal void BtnNext_Click(object sender, EventArgs e)
        {
            bool result= false;

            string message = string.Empty;

            if (_currentStepPage != null)
                result = _currentStepPage.ValidateNext(out message);


            if (result)
            {
                ((IWizardStepView)_currentStepPage).SetResponseToModel(); 

                // Reuses message, so a controller failure reports the controller's text in place
                // of any text the page left.
                result = _controller.ValidateNext(out message);

                if (result)
                    SetCurrentPage(_controller.GetNextStepView());
            }

            // A failed check with an empty message stays silent: no dialog appears and the page
            // does not change.
            if (!result && !string.IsNullOrEmpty(message))
            {
               MessageBoxVision.Show(this, message, "Next", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
           
        }

        /// <summary>
        /// Uses the same two-stage validation as Next. What happens after that depends on the
        /// controller: a finish viewer page, a summary page, or a plain OnFinish followed by
        /// closing the host form.
        /// </summary>
        internal void BtnFinish_Click(object sender, EventArgs e)
        {
            bool result = false;

            string message = string.Empty;

            if (_currentStepPage != null)
                result = _currentStepPage.ValidateFinish(out message);

            if (result)
            {
                ((IWizardStepView)_currentStepPage).SetResponseToModel();

                result = _controller.ValidateFinish(out message);

                if (result)
                {
                    if (ShowFinalMessage)
                    {
                        DialogResult res = MessageBoxVision.Show(this, FinalMessage, "Final",
                                                                  MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        // A "No" leaves the wizard open on the same page.
                        result = res == DialogResult.Yes;
                        if (result)
                        {
                            ExecuteFinish();
                        }
                    }
                    else
                    {
                        ExecuteFinish();
                    }
                }
            }

            // A false result here covers a page failure, a controller failure and a No answer.
            // After a No, message still holds whatever the controller's validation left, so a
            // dialog appears only if that text is non-empty.
            if (!result)
            {
                if (!string.IsNullOrEmpty(message))
                    MessageBoxVision.Show(this, message, "Final", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // When a viewer or summary page follows, the wizard stays open on that page.
                // Otherwise a successful finish closes the form with OK.
                if (!_controller.UseFinishViewer && !_controller.UseSummaryPage)
                    CloseWizard();
            }
        }

        /// <summary>
        /// The three branches are exclusive and checked in order: the finish viewer wins over the
        /// summary page, and the summary page wins over a plain finish. The viewer branch reads the
        /// controller's CurrentStepView after StartFinishViewer, casts it to CtrlWizardPage,
        /// disables its Close button and shows it.
        /// </summary>
        private void ExecuteFinish()
        {
            if (_controller.UseFinishViewer)
            {
                //Iniciar lista de abrir documentos
                _controller.StartFinishViewer();

                (_controller.CurrentStepView as CtrlWizardPage).EnabledClose = false;

                SetCurrentPage(_controller.CurrentStepView);
            }
            else if (_controller.UseSummaryPage)
            {
                // OnFinish runs before GetSummaryView is called, so the summary view is requested
                // only after the finish work.
                _controller.OnFinish();
                CtrlResultSummaryPage _view = _controller.GetSummaryView() as CtrlResultSummaryPage;

                SetCurrentPage(_view);
            }
            else
            {

                _controller.OnFinish();
            }
            
           
        }

        /// <summary>
        /// The Closing handler is detached first so a successful finish is not vetoed by a disabled
        /// Cancel, and neither a finish nor a confirmed Cancel asks the cancel question again.
        /// </summary>
        private void CloseWizard(DialogResult result = DialogResult.OK)
        {
            // FindForm returns null when the control is not inside a form; in that case nothing is
            // closed.
            Form frm = this.FindForm();

            if (frm != null)
            {
                // A new delegate over the same method and target compares equal to the one added
                // in Load, so this removes that handler.
                frm.Closing -= new System.ComponentModel.CancelEventHandler(ParentForm_Closing);

                // The caller of a modal ShowDialog sees OK after Finish or Close, and Cancel after
                // Cancel.
                frm.DialogResult = result;
                frm.Close();
            }
        }

        /// <summary>
        /// Every close of the host form passes here, including the title-bar button, except those
        /// through CloseWizard, which Finish, the Close button and an enabled Cancel button use.
        /// While Cancel is disabled the form can only close through CloseWizard.
        /// </summary>
        private void ParentForm_Closing(object sender, CancelEventArgs e)
        {
            if (!EnabledCancel)
            {
                e.Cancel = true;
            }
            else
            {
                // This is reached only while Cancel is enabled. A No answer keeps the form open;
                // any other answer lets it close.
                if (ShowCancelMessage)
                {
                    DialogResult res = MessageBoxVision.Show(this, CancelMessage, "Cancel",
                                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (res == DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }

            }
        }

        /// <summary>
        /// Page cleanup runs before controller cleanup. The form closes with Cancel only while
        /// Cancel is enabled, as its Closing handler allows, without asking again.
        /// </summary>
        public void BtnCancel_Click(object sender, EventArgs e)
        {
            // Both branches run the same cleanup; the prompt only gates it. The method is public
            // and can be called while the button is disabled, in which case OnCancel still reaches
            // the page and the controller but the form stays open.
            if (ShowCancelMessage)
            {
                DialogResult res = MessageBoxVision.Show(this, CancelMessage, "Cancel",
                                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                {
                    if (_currentStepPage != null)
                        _currentStepPage.OnCancel();

                    _controller.OnCancel();

                    if (EnabledCancel)
                        CloseWizard(DialogResult.Cancel);
                }
            }
            else
            {
                if (_currentStepPage != null)
                    _currentStepPage.OnCancel();

                _controller.OnCancel();

                if (EnabledCancel)
                    CloseWizard(DialogResult.Cancel);
            }
        }


        /// <summary>
        /// Uses the same prompt pattern as Cancel, with no page validation or SetResponseToModel.
        /// After the controller's OnClose, GoToFirst chooses between restarting through the
        /// controller's DoFirst and closing the form with OK.
        /// </summary>
        internal void BtnClose_Click(object sender, EventArgs e)
        {
            if (ShowCloseMessage)
            {
                DialogResult res = MessageBoxVision.Show(this, CloseMessage, "Close", 
                                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                {
                    _controller.OnClose();

                    if (_controller.GoToFirst)
                    {
                        _controller.DoFirst();
                    }
                    else
                    {
                        CloseWizard();
                    }
                }
            }
            else
            {
                _controller.OnClose();

                if (_controller.GoToFirst)
                {
                    _controller.DoFirst();
                }
                else
                {
                    CloseWizard();
                }
            }
        }

        /// <summary>
        /// Shows the summary view, then hides the Summary button and shows Close, so the summary
        /// cannot be reopened from itself and the user leaves through Close.
        /// </summary>
        internal void BtnSummary_Click(object sender, EventArgs e)
        {
            IWizardStepView _step = _controller.GetSummaryView();

            SetCurrentPage(_step);
            EnabledSummary = false;
            EnabledClose = true;
        }

        #endregion

        /// <summary>
        /// Only stores the controller. It must be called before the control loads, because Load's
        /// DoFirst uses it.
        /// </summary>
        public void Initialize(IWizardController controller)
        {
            _controller = controller;
        }

        #region Properties

        /// <summary>
        /// The text properties pass straight through to the buttons' Text. They are hidden from the
        /// designer and not serialized, so the resource-applied captions stay unless changed at run
        /// time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string BackButtonText
        {
            get
            {
                return uiBtnBack.Text;
            }
            set
            {
                uiBtnBack.Text = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public string CancelButtonText
        {
            get
            {
                return uiBtnCancel.Text;
            }
            set
            {
                uiBtnCancel.Text = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public string CloseButtonText
        {
            get
            {
                return uiBtnClose.Text;
            }
            set
            {
                uiBtnClose.Text = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string FinishButtonText
        {
            get
            {
                return uiBtnFinish.Text;
            }
            set
            {
                uiBtnFinish.Text = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public string NextButtonText
        {
            get
            {
                return uiBtnNext.Text;
            }
            set
            {
                uiBtnNext.Text = value;
            }
        }



        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public string SummaryButtonText
        {
            get
            {
                return uiBtnSummary.Text;
            }
            set
            {
                uiBtnSummary.Text = value;
            }
        }


        /// <summary>
        /// Read-only: the page changes only through SetCurrentPage.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public CtrlWizardPage CurrentStepPage
        {
            get
            {
                return _currentStepPage;
            }
        }

        /// <summary>
        /// Enabling Back also shows it, but disabling leaves visibility as it is. A hidden button
        /// cannot be enabled without appearing, while a visible one can be greyed out.
        /// </summary>
        [Browsable(false)]
        public bool EnabledBack
        {
            get
            {
                return uiBtnBack.Enabled;
            }
            set
            {
                uiBtnBack.Enabled = value;

                if (value)
                    VisibleBack = true;
            }
        }

        /// <summary>
        /// Unlike Back, Cancel ties visibility to enabled, so false hides the button and its panel.
        /// ParentForm_Closing and BtnCancel_Click read this getter to decide whether the form may
        /// close.
        /// </summary>
        [Browsable(false)]
        public bool EnabledCancel
        {
            get
            {
                return uiBtnCancel.Enabled;
            }
            set
            {
                uiPnlCancel.Visible = uiBtnCancel.Visible = uiBtnCancel.Enabled = value;
            }
        }

        [Browsable(false)]
        public bool EnabledFinish
        {
            get
            {
                return uiBtnFinish.Enabled;
            }
            set
            {
                uiBtnFinish.Enabled = value;

                if (value)
                    VisibleFinish = true;
            }
        }

        /// <summary>
        /// The getter reports Visible, not Enabled. The setter keeps both equal and hides the
        /// wrapping panel as well.
        /// </summary>
        [Browsable(false)]
        public bool EnabledClose
        {
            get
            {
                return uiBtnClose.Visible;
            }
            set
            {
                uiPnlClose.Visible = uiPnlClose.Visible = uiBtnClose.Visible = uiBtnClose.Enabled = value;
            }
        }

        /// <summary>
        /// Follows the same pattern as Close: one flag shows, enables or hides the button and panel
        /// together, and the getter reads Visible.
        /// </summary>
        [Browsable(false)]
        public bool EnabledSummary
        {
            get
            {
                return uiBtnSummary.Visible;
            }
            set
            {
                uiPnlSummary.Visible = uiBtnSummary.Visible = uiBtnSummary.Enabled = value;
            }
        }

        /// <summary>
        /// Like Back, true also shows Next, while false only disables it.
        /// </summary>
        [Browsable(false)]
        public bool EnabledNext
        {
            get
            {
                return uiBtnNext.Enabled;
            }
            set
            {
                uiBtnNext.Enabled = value;

                if (value)
                    VisibleNext = true;
            }
        }

        /// <summary>
        /// The Visible setters change the wrapping panel together with the button and never touch
        /// Enabled.
        /// </summary>
        [Browsable(false)]
        public bool VisibleBack
        {
            get
            {
                return uiBtnBack.Visible;
            }
            set
            {
                uiPnlBack.Visible = uiBtnBack.Visible = value;
            }
        }
        
        [Browsable(false)]
        public bool VisibleNext
        {
            get
            {
                return uiBtnNext.Visible;
            }
            set
            {
                uiPnlNext.Visible = uiBtnNext.Visible = value;
            }
        }

        [Browsable(false)]
        public bool VisibleFinish
        {
            get
            {
                return uiBtnFinish.Visible;
            }
            set
            {
                uiPnlFinish.Visible = uiBtnFinish.Visible = value;
            }
        }

        /// <summary>
        /// These flags and texts have no side effects. Handlers read them only when clicked, so a
        /// change takes effect at the next click.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public bool ShowFinalMessage
        {
            get
            {
                return _showFinalMessage;
            }
            set
            {
                _showFinalMessage = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public bool ShowCloseMessage
        {
            get
            {
                return _showCloseMessage;
            }
            set
            {
                _showCloseMessage = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public bool ShowCancelMessage
        {
            get
            {
                return _showCancelMessage;
            }
            set
            {
                _showCancelMessage = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public string FinalMessage
        {
            get
            {
                return _finalMessage;
            }
            set
            {
                _finalMessage = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public string CloseMessage
        {
            get
            {
                return _closeMessage;
            }
            set
            {
                _closeMessage = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public string CancelMessage
        {
            get
            {
                return _cancelMessage;
            }
            set
            {
                _cancelMessage = value;
            }
        }

        /// <summary>
        /// The getter returns the field, not the panel's Visible, which in WinForms reads false
        /// while the control itself is not shown.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowSteps
        {
            get { return _showSteps; }
            set
            {
                _showSteps = value;
                uiPnlItemSteps.Visible = value;
            }
        }

        /// <summary>
        /// Hides the whole left column, step list and picture together.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowLeftPanel
        {
            get { return _showLeftPanel; }
            set { _showLeftPanel = value;
            uiPnlLeft.Visible = value;
            }
        }

        /// <summary>
        /// Hides only the inner button row; uiPnlButtons and the group box stay visible.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowButtons
        {
            get { return _showButtons; }
            set { _showButtons = value;
            uiPnlButtonsInternal.Visible = value;
            }
        }

        /// <summary>
        /// Hides the whole bottom area, including uiButtonsLimitator.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public bool ShowPanelButtons
        {
            get { return _showPanelButtons; }
            set
            {
                _showPanelButtons = value;
                uiPnlButtons.Visible = value;
            }
        }

        //Usar PanelMoreInfo del Control de color para mostrar informacion al lado de los botones (segun el Control de Color)
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public PanelEx PanelMoreInfo
        {
            // With no current page, each call returns a new, empty PanelEx that is not attached to
            // any control.
            get 
            {
                if (CurrentStepPage != null)
                    return CurrentStepPage.PanelMoreInfo;

                else
                    return new PanelEx();
            }    
        }
        
        
        /// <summary>
        /// Hidden from the property grid but still serialized. The left-panel picture is set
        /// through BackgroundImageWizard instead.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(false),]
        public override Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }
            set
            {
                base.BackgroundImage = value;
            }
        }

        /// <summary>
        /// Reads and writes the picture in the left panel, which the designer fixes at 128 by 128
        /// pixels.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Image BackgroundImageWizard
        {
            get
            {
                return (Image)uiBackgroundImage.Image;
            }
            set
            {
                uiBackgroundImage.Image = value;
            }
        }

        /// <summary>
        /// Read-only view of the controller passed to Initialize; it is null until then.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IWizardController Controller
        {
            get
            {
                return _controller;
            }
        }

        #endregion

       #region Page Manager

        /// <summary>
        /// The comparison is by reference, so asking for the page already shown does nothing, and
        /// OnLoadPage and the change event fire only on a real change. The steps run in order:
        /// remove the old page, dock the new page and link it to this wizard, update the
        /// controller, link a complex step controller to its view, add the page to uiPnlFill, and
        /// only then call OnLoadPage.
        /// </summary>
        internal void SetCurrentPage(IWizardStepView pageStepView)
        {
            if (pageStepView != this._currentStepPage)
            {
                //Nueva instancia del evento
                PageChangeEventArgs evento = new PageChangeEventArgs();

                //Configurar la instancia del evento
                evento.OldPage = _currentStepPage;

                if (_currentStepPage != null)
                    uiPnlFill.Controls.Remove(_currentStepPage);

                //Contener el paso actual
                _currentStepPage = (CtrlWizardPage)pageStepView;
                // The cast on the line above requires every step view to be a CtrlWizardPage.
                _currentStepPage.Dock = DockStyle.Fill;

                //Interna ... puede ser util externamente
                _currentStepPage.OwnerWizardInternal = this;
        
                // Updated before OnLoadPage, so code that runs while the page loads sees the
                // controller pointing at that page.
                _controller.CurrentStepView = pageStepView;

                //Inicializar el controlador complejo, si existe
                if (pageStepView is IWizardStepViewComplex )
                {
                    (pageStepView as IWizardStepViewComplex).StepControllerInternal.ViewInternal = (IWizardStepViewComplex)_currentStepPage;
                }
                
                uiPnlFill.Controls.Add(_currentStepPage);               
            
                // IsPostBack is set only after OnLoadPage. During a page's first load it still
                // holds its earlier value, and every later load of the same instance sees true.
                pageStepView.OnLoadPage();

                pageStepView.IsPostBack = true;

                //Notificar a la pagina que se visualizara. Esto es para el control de color
                _currentStepPage.SetAsCurrentPage();

                //Configurar la instancia del evento
                evento.CurrentPage = _currentStepPage;

                //Opcional
                OnPageChangedInternal(evento);
               
            }
        }

        #endregion
  
        #region EventArgs

        /// <summary>
        /// Raised last in SetCurrentPage with OldPage and CurrentPage filled in; a null OldPage
        /// marks the first page. The null check skips the call when nobody has subscribed.
        /// </summary>
        private void OnPageChangedInternal(PageChangeEventArgs e)
        {
            if (PageChangedInternal != null)
                PageChangedInternal(this, e);
        }

        #endregion
    }
}
