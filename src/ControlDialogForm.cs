using System;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Vision.Util.String;

namespace Vision.Forms
{
	/// <summary>
	/// Summary description for ControlDialogForm.
	/// </summary>
	public class ControlDialogForm : HelpForm
	{
		private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx panButtons;
		private DevComponents.DotNetBar.ButtonX btnAuxiliary;
		private DevComponents.DotNetBar.ButtonX btnAccept;
		private DevComponents.DotNetBar.ButtonX btnCancel;
		private DevComponents.DotNetBar.PanelEx panMain;

		public ControlDialogForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs after InitializeComponent, which creates and styles panButtons; copying its
			// resolved background colour makes panMain match the button bar.
			panMain.BackColor = panButtons.Style.BackColor1.Color;
		}

		#region Fields

		private System.Windows.Forms.Control _containedControl;
		private IDialogControl _dialogControl;
		private bool _isAuxiliaryClosed;

		#endregion

		#region Events

		/// <summary>
		/// Backing delegate for AuxiliaryButtonClick. It stays null until a handler is added, which
		/// is why OnAuxiliaryButtonClick checks it.
		/// </summary>
		private System.ComponentModel.CancelEventHandler AuxiliaryButtonClickEvent;

		[Description("Called when the user clicks the auxiliary button")]
		[Category("Action")]
		public event System.ComponentModel.CancelEventHandler AuxiliaryButtonClick
		{ 
			add   
			{ 
				AuxiliaryButtonClickEvent = (System.ComponentModel.CancelEventHandler)System.Delegate.Combine(AuxiliaryButtonClickEvent, value);
			} 
			remove  
			{ 
				AuxiliaryButtonClickEvent = (System.ComponentModel.CancelEventHandler)System.Delegate.Remove(AuxiliaryButtonClickEvent, value);  
			}  
		}
		#endregion

        #region Properties

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ,
		Browsable(false)
		]
		public string AuxiliaryButtonText
		{
			get { return btnAuxiliary.Text; }
			set { btnAuxiliary.Text = value; }
		}

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ,
		Browsable(false)
		]
		public string AuxiliaryButtonTooltip
		{
			get { return btnAuxiliary.Tooltip; }
			set { btnAuxiliary.Tooltip = value; }
		}

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ,
		Browsable(false)
		]
		public bool AuxiliaryButtonVisible
		{
			get { return btnAuxiliary.Visible; }
			set { btnAuxiliary.Visible = value; }
		}


		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ,
		Browsable(false)
		]
		public string CancelButtonText
		{
			get { return btnCancel.Text; }
			set { btnCancel.Text = value; }
		}

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ,
		Browsable(false)
		]
		public string CancelButtonTooltip
		{
			get { return btnCancel.Tooltip; }
			set { btnCancel.Tooltip = value; }
		}

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ,
		Browsable(false)
		]
        public Control ContainedControl
		{
			get { return _containedControl; }
			// Setting a new control first removes whatever panMain held. With null, panMain is
			// left empty and the form keeps its size. _dialogControl is null for any control that
			// does not implement IDialogControl. That switches off the OK validation in OnClosing
			// and sends the auxiliary button through the event alone.
			set
			{
				_containedControl = value;
				_dialogControl = value as IDialogControl;
				panMain.Controls.Clear();
				if (_containedControl != null)
				{
					//Añade el tamaño del control al tamaño del formulario
					Size sizeDif = new Size(this.Width - panMain.Width, this.Height - panMain.Height) ;
					// The form grows so panMain ends up the control's size. Example: a 400x300
					// form with a 380x220 panMain gives a difference of 20x80, so a 500x250
					// control makes the form 520x330.
					Size = new Size(_containedControl.Width + sizeDif.Width, _containedControl.Height + sizeDif.Height);
					// Docking comes after the size is read, so the control's own Width and Height
					// decide the form size. After that, the control follows panMain.
					_containedControl.Dock = DockStyle.Fill;
					panMain.Controls.Add(_containedControl);
				}
			}
		}

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ,
		Browsable(false)
		]
		public bool IsAuxiliaryClosed
		{
			// The auxiliary button handler sets this. ShowDialogImplementation reads it only when
			// the dialog returns OK.
			get { return _isAuxiliaryClosed; }
			set { _isAuxiliaryClosed = value; }
		}


		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ,
		Browsable(false)
		]
		public string OkButtonText
		{
			get { return btnAccept.Text; }
			set { btnAccept.Text = value; }
		}

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ,
		Browsable(false)
		]
		public string OkButtonTooltip
		{
			get { return btnAccept.Tooltip; }
			set { btnAccept.Tooltip = value; }
		}

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ,
		Browsable(false)
		]
		public bool OkButtonVisible
		{
			get { return btnAccept.Visible; }
			set { btnAccept.Visible = value; }
		}

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ,
		Browsable(false)
		]
		public bool OkButtonEnabled
		{
			get { return btnAccept.Enabled; }
			set { btnAccept.Enabled = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Each call moves heights by panButtons.Height, so call this only while the bar is shown.
		/// Calling it twice shrinks the form twice.
		/// </summary>
		public void HideButtonsBar()
		{
			SetButtonsBarVisibility(false);
		}

		/// <summary>
		/// The contained control is docked Fill, so it follows the form when the user resizes it.
		/// </summary>
		public void SetSizableBorderStyle()
		{
			FormBorderStyle = FormBorderStyle.Sizable;
			MaximizeBox = true;
		}

		/// <summary>
		/// Call this only while the bar is hidden, for the same reason as HideButtonsBar.
		/// </summary>
		public void ShowButtonsBar()
		{
			SetButtonsBarVisibility(true);
		}

        #endregion

		#region Overrides
        /// <summary>
        /// F1 and Ctrl+Shift+F5 are both consumed by returning true, even with no contained
        /// control, so neither key reaches focused controls. Ctrl+Shift+F5 puts CAsymmetric.GetMd5
        /// of the contained control's full type name on the clipboard.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F1)
            {
                ShowDynamicHelp();
                return true;
            }
            else 
                if (keyData == (Keys.F5 | Keys.Shift | Keys.Control))
                {
                    string strPath = string.Empty;
                    if (_containedControl != null)
                    {
                        strPath = _containedControl.GetType().FullName;
                        Clipboard.SetDataObject(CAsymmetric.GetMd5(strPath));
                    }
                    return true;
                }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void pboxHelp_Click(object sender, EventArgs e)
        {            
            ShowDynamicHelp();
        }

        /// <summary>
        /// Help is looked up by the contained control's full type name. With no contained control,
        /// nothing is shown.
        /// </summary>
        private void ShowDynamicHelp()
        {
            string strPath = string.Empty;
            if (_containedControl != null)
            {
                strPath = _containedControl.GetType().FullName;
            }

            if (!string.IsNullOrEmpty(strPath))
                CDynamicHelp.ShowDynamicHelp(strPath);
        }

		/// <summary>
		/// Every handler gets the same CancelEventArgs. Its Cancel flag is read only when the
		/// contained control is not an IDialogControl.
		/// </summary>
		protected virtual void OnAuxiliaryButtonClick(System.ComponentModel.CancelEventArgs e)
		{
			if (AuxiliaryButtonClickEvent != null) AuxiliaryButtonClickEvent(this, e);
		}

		/// <summary>
		/// base.OnClosing raises Closing before validation, so subscribers cannot see or undo this
		/// veto. Only an OK close is checked. A failed ValidateControl keeps the dialog open and
		/// forgets an auxiliary click, while Cancel and other results close without any check.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing (e);
			if (DialogResult == DialogResult.OK && _dialogControl != null  && !_dialogControl.ValidateControl())
			{	//Cancela el cierre del control dialogo
				e.Cancel = true;
				_isAuxiliaryClosed = false;
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Example with a 40-pixel bar: hiding makes panMain 40 taller and the form 40 shorter, and
		/// showing reverses both.
		/// </summary>
		private void SetButtonsBarVisibility(bool visible)
		{
			if (visible)
			{
				panMain.Height -= panButtons.Height;
				this.Height += panButtons.Height;
			}
			else
			{
				panMain.Height += panButtons.Height;
				this.Height -= panButtons.Height;
			}
			panButtons.Visible = visible;
		}

		/// <summary>
		/// The handlers always run first. With an IDialogControl, its AuxiliaryButtonClicked result
		/// becomes DialogResult and the handlers' Cancel is ignored. None keeps the form open, and
		/// any other value closes it. Without an IDialogControl, the form closes with OK unless a
		/// handler set Cancel. An OK set here still passes through ValidateControl in OnClosing.
		/// </summary>
		private void btnAuxiliary_Click(object sender, System.EventArgs e)
		{
			CancelEventArgs cancelArgs = new CancelEventArgs();
			OnAuxiliaryButtonClick(cancelArgs);
			if(_dialogControl != null)
			{
				DialogResult = _dialogControl.AuxiliaryButtonClicked();
				_isAuxiliaryClosed = DialogResult != DialogResult.None;
			}
			else
			{
				if(!cancelArgs.Cancel)
				{
					DialogResult = DialogResult.OK;
					_isAuxiliaryClosed = true;
				}
			}
		}

		#endregion

		#region Shared Methods

		/// <summary>
		/// Displays a dialog box with the specified text and control.
		/// </summary>
		/// <param name="text">The name of the dialog box.</param>
		/// <param name="control">Control to display on the dialog box</param>
		/// <returns>A DialogResult value.</returns>
		public static DialogResult ShowDialog(string text, Control control)
		{
			return ShowDialog(text, control, false);
		}

		/// <summary>
		/// Displays a dialog box with the specified text and control.
		/// </summary>
		/// <param name="text">The name of the dialog box.</param>
		/// <param name="control">Control to display on the dialog box.</param>
		/// <param name="isSizable">Allows the form border to be sizable.</param>
		/// <returns>A DialogResult value.</returns>
		public static DialogResult ShowDialog(string text, Control control, bool isSizable)
		{
			return ShowDialog(text, control, null, isSizable);
		}

		/// <summary>
		/// Displays a dialog box with the specified text, control and auxiliaryButtonText.
		/// </summary>
		/// <param name="text">The name of the dialog box.</param>
		/// <param name="control">Control to display on the dialog box.</param>
		/// <param name="auxiliaryButtonText">Auxiliary button caption.</param>
		/// <returns>A DialogResult value.</returns>
		public static DialogResult ShowDialog(string text, Control control, string auxiliaryButtonText)
		{
			return ShowDialog(text, control, auxiliaryButtonText, false);
		}

		/// <summary>
		/// Displays a dialog box with the specified text, control and auxiliaryButtonText.
		/// </summary>
		/// <param name="text">The name of the dialog box.</param>
		/// <param name="control">Control to display on the dialog box.</param>
		/// <param name="auxiliaryButtonText">Auxiliary button caption.</param>
		/// <param name="isSizable">Allows the form border to be sizable.</param>
		/// <returns>A DialogResult value.</returns>
		public static DialogResult ShowDialog(string text, Control control, string auxiliaryButtonText, bool isSizable)
		{
			return ShowDialog(text, control, auxiliaryButtonText, string.Empty, isSizable);
		}

		/// <summary>
		/// Displays a dialog box with the specified text, control, auxiliaryButtonText and tooltip.
		/// </summary>
		/// <param name="text">The name of the dialog box.</param>
		/// <param name="control">Control to display on the dialog box.</param>
		/// <param name="auxiliaryButtonText">Auxiliary button caption.</param>
		/// <param name="auxiliaryButtonTooltip">Auxiliary button tooltip.</param>
		/// <returns>A DialogResult value.</returns>
		public static DialogResult ShowDialog(string text, Control control, string auxiliaryButtonText, string auxiliaryButtonTooltip)
		{
			return ShowDialog(text, control, auxiliaryButtonText, auxiliaryButtonTooltip, false);
		}

		public static DialogResult ShowDialog(string text, Control control, string auxiliaryButtonText, string auxiliaryButtonTooltip, out bool isAuxiliaryClosed)
		{
			return ShowDialog(text, control, auxiliaryButtonText, auxiliaryButtonTooltip, false, out isAuxiliaryClosed);
		}

		/// <summary>
		/// Displays a dialog box with the specified text, control, auxiliaryButtonText, tooltip and sizable border.
		/// </summary>
		/// <param name="text">The name of the dialog box.</param>
		/// <param name="control">Control to display on the dialog box.</param>
		/// <param name="auxiliaryButtonText">Auxiliary button caption.</param>
		/// <param name="auxiliaryButtonTooltip">Auxiliary button tooltip.</param>
		/// <param name="isSizable">Allows the form border to be sizable.</param>
		/// <returns>A DialogResult value.</returns>
		public static DialogResult ShowDialog(string text, Control control, string auxiliaryButtonText, string auxiliaryButtonTooltip, bool isSizable)
		{
			bool isAuxiliaryClosed;
			return ShowDialog(text, control, auxiliaryButtonText, auxiliaryButtonTooltip, isSizable, out isAuxiliaryClosed);
		}

		/// <summary>
		/// Displays a dialog box with the specified text, control, auxiliaryButtonText, tooltip and sizable border.
		/// </summary>
		/// <param name="text">The name of the dialog box.</param>
		/// <param name="control">Control to display on the dialog box.</param>
		/// <param name="auxiliaryButtonText">Auxiliary button caption.</param>
		/// <param name="auxiliaryButtonTooltip">Auxiliary button tooltip.</param>
		/// <param name="isSizable">Allows the form border to be sizable.</param>
		/// <param name="isAuxiliaryClosed">Indicates if the was closed with the auxiliary button.</param>
		/// <returns>A DialogResult value.</returns>
        public static DialogResult ShowDialog(string text, Control control, string auxiliaryButtonText, string auxiliaryButtonTooltip, bool isSizable, out bool isAuxiliaryClosed)
        {
            return ShowDialogImplementation(text, control, auxiliaryButtonText, auxiliaryButtonTooltip, null, isSizable, out isAuxiliaryClosed);
        }

		/// <summary>
		/// Displays a dialog box with the specified text, control, auxiliaryButtonText, tooltip and sizable border.
		/// </summary>
		/// <param name="text">The name of the dialog box.</param>
		/// <param name="control">Control to display on the dialog box.</param>
		/// <param name="auxiliaryButtonText">Auxiliary button caption.</param>
		/// <param name="auxiliaryButtonTooltip">Auxiliary button tooltip.</param>
		/// <param name="auxiliaryButtonClickHandler">Auxiliary button CancelEventHandler.</param>
		/// <returns>A DialogResult value.</returns>
		public static DialogResult ShowDialog(string text, Control control, string auxiliaryButtonText, string auxiliaryButtonTooltip, System.ComponentModel.CancelEventHandler auxiliaryButtonClickHandler)
		{
			return ShowDialog(text, control, auxiliaryButtonText, auxiliaryButtonTooltip, auxiliaryButtonClickHandler, false);
		}

		/// <summary>
		/// Displays a dialog box with the specified text, control, auxiliaryButtonText, tooltip and sizable border.
		/// </summary>
		/// <param name="text">The name of the dialog box.</param>
		/// <param name="control">Control to display on the dialog box.</param>
		/// <param name="auxiliaryButtonText">Auxiliary button caption.</param>
		/// <param name="auxiliaryButtonTooltip">Auxiliary button tooltip.</param>
		/// <param name="auxiliaryButtonClickHandler">Auxiliary button CancelEventHandler.</param>
		/// <param name="isSizable">Allows the form border to be sizable.</param>
		/// <returns>A DialogResult value.</returns>
		public static DialogResult ShowDialog(string text, Control control, string auxiliaryButtonText, string auxiliaryButtonTooltip, System.ComponentModel.CancelEventHandler auxiliaryButtonClickHandler, bool isSizable)
		{
			bool isAuxiliaryClosed;
			return ShowDialogImplementation(text, control, auxiliaryButtonText, auxiliaryButtonTooltip, auxiliaryButtonClickHandler, isSizable, out isAuxiliaryClosed);
		}

		/// <summary>
		/// A new form is created and disposed on each call. The caller's control ends up inside
		/// panMain, so disposing the form also disposes that control.
		/// </summary>
		static private DialogResult ShowDialogImplementation(string text, Control control, string auxiliaryButtonText, string auxiliaryButtonTooltip, System.ComponentModel.CancelEventHandler auxiliaryButtonClickHandler, bool isSizable, out bool isAuxiliaryClosed)
		{
			isAuxiliaryClosed = false;
			using(ControlDialogForm dialogForm = new ControlDialogForm())
			{
				// Sets both the window caption and HelpForm's TitleText.
				dialogForm.Text = dialogForm.TitleText = text;
				dialogForm.ContainedControl = control;
				// The auxiliary button is shown, and the handler attached, only when
				// auxiliaryButtonText is non-empty. A handler passed with null or empty text is
				// never subscribed.
				if (!string.IsNullOrEmpty(auxiliaryButtonText))
				{
					dialogForm.AuxiliaryButtonVisible = true;
					dialogForm.AuxiliaryButtonText = auxiliaryButtonText;
					dialogForm.AuxiliaryButtonTooltip = auxiliaryButtonTooltip;
                    if (auxiliaryButtonClickHandler != null)
                    {
                        dialogForm.AuxiliaryButtonClick += auxiliaryButtonClickHandler;
                    }
				}
				if(isSizable)
				{
					dialogForm.SetSizableBorderStyle();
				}

				DialogResult dlgResult = dialogForm.ShowDialog();
				// isAuxiliaryClosed stays false for any result other than OK.
				if(dlgResult == DialogResult.OK)
				{
					isAuxiliaryClosed = dialogForm.IsAuxiliaryClosed;					
				}
				return dlgResult;
			}
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code



		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlDialogForm));
            this.panMain = new DevComponents.DotNetBar.PanelEx();
            this.panButtons = new DevComponents.DotNetBar.PanelEx();
            this.btnAuxiliary = new DevComponents.DotNetBar.ButtonX();
            this.btnAccept = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.panButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panMain
            // 
            resources.ApplyResources(this.panMain, "panMain");
            // 
            // 
            // 
            this.panMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.panMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panMain.Name = "panMain";
            this.panMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panMain.Style.GradientAngle = 90;
            // 
            // panButtons
            // 
            resources.ApplyResources(this.panButtons, "panButtons");
            // 
            // 
            // 
            this.panButtons.CanvasColor = System.Drawing.SystemColors.Control;
            this.panButtons.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panButtons.Controls.Add(this.btnAuxiliary);
            this.panButtons.Controls.Add(this.btnAccept);
            this.panButtons.Controls.Add(this.btnCancel);
            this.panButtons.Name = "panButtons";
            this.panButtons.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panButtons.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panButtons.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panButtons.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panButtons.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panButtons.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panButtons.Style.GradientAngle = 90;
            // 
            // btnAuxiliary
            // 
            this.btnAuxiliary.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAuxiliary, "btnAuxiliary");
            this.btnAuxiliary.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnAuxiliary.Name = "btnAuxiliary";
            this.btnAuxiliary.Click += new System.EventHandler(this.btnAuxiliary_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAccept, "btnAccept");
            this.btnAccept.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAccept.Name = "btnAccept";
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.CausesValidation = false;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // ControlDialogForm
            // 
            this.AcceptButton = this.btnAccept;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panButtons);
            this.Controls.Add(this.panMain);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ControlDialogForm";
            this.TitleText = "Prirenor Dialog";
            this.panButtons.ResumeLayout(false);
            this.ResumeLayout(false);
		}
		#endregion
	}
}
