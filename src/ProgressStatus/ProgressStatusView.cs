using System;
using System.Windows.Forms;

using BizAgi.Commons;

namespace Vision.Forms.ProgressStatus
{
	/// <summary>
	/// Places the progress bar in one of three ways: embedded in a form, fitted over a control, or
	/// inside its own modal dialog.
	/// </summary>
	public class ProgressStatusView
	{
		CtrlProgressBar _progressBarControl;
		bool _useModalForm;

		#region Properties
		Form _originalParentForm;
		public Form ParentForm
		{
			get
			{
				// In modal mode, close blocking and message boxes apply to the temporary dialog,
				// not to the owner passed in.
				return _useModalForm ? _modalTempForm : _originalParentForm;
			}
		}

		FrmProgressBar _modalTempForm;
		Form _modalTempFormOwner;

		public CtrlProgressBar ProgressBarControl { get { return _progressBarControl; } }
		public bool UseModalForm { get { return _useModalForm; } }

		#endregion

		public ProgressStatusView(CtrlProgressBar progressBarControl)
		{
			// A custom control must already sit on a form.
			UtilCommon.Assert(progressBarControl.ParentForm != null);

			// Progress bar in progress bar control, will be the same owner form
			_progressBarControl = progressBarControl;
			_progressBarControl.OwnerForm = progressBarControl.ParentForm;
			_useModalForm = false;
			_originalParentForm = progressBarControl.ParentForm;
		}

		public static ProgressStatusView CreateCustomProgressStatus(CtrlProgressBar progressBarControl)
		{
			return new ProgressStatusView(progressBarControl);
		}

		public ProgressStatusView(Form parentForm)
			: this(false, parentForm)
		{
		}

		public static ProgressStatusView CreateCenteredProgressStatus(Form parentForm)
		{
			return new ProgressStatusView(parentForm);
		}

		public ProgressStatusView(Form parentForm, Control controlToFit)
		{
			_progressBarControl = new CtrlProgressBar();
			_progressBarControl.OwnerForm = parentForm;
			_progressBarControl.ControlToFit = controlToFit;
			_useModalForm = false;

			_originalParentForm = parentForm;
		}

		public static ProgressStatusView CreateFitInControlProgressStatus(Form parentForm, Control controlToFit)
		{
			return new ProgressStatusView(parentForm, controlToFit);
		}

		public ProgressStatusView(bool useModalForm, Form form)
		{
			if (useModalForm)
			{
				InitializeModalForm(form);
			}
			else
			{
				InitializeParentForm(form);
			}
		}

		public static ProgressStatusView CreateModalProgressStatus(Form modalFormOwner)
		{
			return new ProgressStatusView(true, modalFormOwner); 
		}

		private void InitializeParentForm(Form parentForm)
		{
			UtilCommon.Assert(parentForm != null);

			// Progress bar embeded in parent form that will do the execution.
			_useModalForm = false;
			_progressBarControl = new CtrlProgressBar();
			_progressBarControl.OwnerForm = parentForm;
			_originalParentForm = parentForm;
		}

		private void InitializeModalForm(Form modalFormOwner)
		{
			UtilCommon.Assert(modalFormOwner != null);

			// Progress bar in modal form will be the owner for the execution.
			// Modal form with progress bar in it.
			_useModalForm = true;
			// The dialog gets this view so that it can start the bar from its Load event.
			_modalTempForm = new FrmProgressBar(this);
			_modalTempFormOwner = modalFormOwner;

			// Progress bar embeed into modal form
			_progressBarControl = new CtrlProgressBar();
			_progressBarControl.OwnerForm = _modalTempForm;
			_progressBarControl.Dock = DockStyle.Fill;
		}

		private void ParentForm_DisableFormClosing(object sender, FormClosingEventArgs e)
		{
			// Only closes by the user are blocked. Closing from code or by Windows still proceeds.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
			}
		}

		public void InitializeViewForExecution()
		{
			if (_useModalForm)
			{
				InitializeModalFormForExecution();
			} 
			else
			{
				InitializeProgressBarControlForExecution();
			}
		}

		/// <summary>
		/// Initializes progress bar embedded in parent form.
		/// </summary>
		private void InitializeProgressBarControlForExecution()
		{
			UtilCommon.Assert(!_useModalForm);

			InitializeProgressBarControlInternal();
		}

		/// <summary>
		/// Actual initialization of progress bar to start background execution.
		/// (can be use by Progress bar form).
		/// </summary>
		internal void InitializeProgressBarControlInternal()
		{
			UtilCommon.Assert(!(_progressBarControl == null || this.ParentForm == null));

			// Disable close button and close events.
			ParentForm.ControlBox = false;
			// Added on every execution and removed in FinalizeViewExecution. Removal works with a
			// new delegate instance because delegates with the same target and method compare
			// equal.
			ParentForm.FormClosing += new FormClosingEventHandler(ParentForm_DisableFormClosing);

			// Change owner form (triggers initializing animation)				
			_progressBarControl.OwnerForm = ParentForm;
			_progressBarControl.Run();
		}

		private void InitializeModalFormForExecution()
		{
			// ShowDialog blocks here until FinalizeViewExecution closes the dialog.
			UtilCommon.Assert(!(!_useModalForm || _modalTempForm == null || _modalTempFormOwner == null || _modalTempFormOwner.InvokeRequired));
			
			// Start modal form in modal mode.
			_modalTempForm.ShowDialog(_modalTempFormOwner);
		}

		public void FinalizeViewExecution()
		{
			UtilCommon.Assert(!ParentForm.InvokeRequired);

			// Finalize animation.
			_progressBarControl.Stop();

			// Enable close button and remove close event restriction.
			ParentForm.ControlBox = true;
			ParentForm.FormClosing -= new FormClosingEventHandler(ParentForm_DisableFormClosing);

			// Close modal temporal form if used.
			if (_useModalForm)
			{
				UtilCommon.Assert(!_modalTempForm.InvokeRequired);

				// Must be set before Close, or the dialog cancels its own closing.
				_modalTempForm.AllowClose = true;
				_modalTempForm.Close();				
			}
		}
	}
}
