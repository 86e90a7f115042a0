using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Vision.Forms.ProgressStatus
{
	/// <summary>
	/// Borderless dialog used in modal mode. It hosts the progress bar and refuses to close until
	/// AllowClose is set.
	/// </summary>
	public class FrmProgressBar : HelpForm
	{
		private ProgressStatusView _progressView;
		bool _allowClose;
		private System.ComponentModel.IContainer components;
		
		#region Properties

		public bool AllowClose { get { return _allowClose; } set { _allowClose = value; } }

		#endregion

		#region Designer generated code

		///<summary>
		///Required method for Designer support - do not modify
		///the contents of this method with the code editor.
		///</summary>

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.BottomLeftCornerSize = 0;
			this.BottomRightCornerSize = 0;
			this.ClientSize = new System.Drawing.Size(344, 219);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmProgressBar";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Progress Status";
			this.TopLeftCornerSize = 0;
			this.TopRightCornerSize = 0;
			this.Load += new System.EventHandler(this.FrmProgressBar_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmProgressBar_Closing);
			this.ResumeLayout(false);

		}

		#endregion

		#region Events

		private void FrmProgressBar_Load(object sender, System.EventArgs e)
		{
			// Sets form title.
			this.Text = "Progress Status";

			// Adapt size to fit ProgressView control, then centre at that size.
			this.ConfigureSize();
			this.CenterToParent();
			
			// The bar starts on Load, once the dialog is shown, because ShowDialog does not return
			// until execution ends.
			this.StartExecution();
		}

		private void FrmProgressBar_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Blocks every close, including Close() from code. FinalizeViewExecution sets
			// AllowClose first.
			if (!_allowClose)
			{
				e.Cancel = true;
			}
		}

		#endregion

		public FrmProgressBar(ProgressStatusView progressView)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			_progressView = progressView;
		}

		private void StartExecution()
		{
			_progressView.InitializeProgressBarControlInternal();
		}

		/// <summary>
		/// Fit height and width required for contained progress bar control.
		/// </summary>
		public void ConfigureSize()
		{
			try
			{
				// Resizing is switched off while the form changes size. The finally block always
				// switches it back on before the bounds are recomputed.
				this._progressView.ProgressBarControl.AllowResize = false;

				int borderSizes = 12;
			
				// With a 12 px margin, a 300×100 bar gives width 324 and height 124 plus the
				// form's non-client height.
				this.Width = this._progressView.ProgressBarControl.Width + 2 * borderSizes;
				this.Height = this._progressView.ProgressBarControl.Height + (2 * borderSizes) + (this.Height - this.ClientSize.Height);

			}
			finally
			{
				this._progressView.ProgressBarControl.AllowResize = true;

				this._progressView.ProgressBarControl.ConfigureBounds();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
