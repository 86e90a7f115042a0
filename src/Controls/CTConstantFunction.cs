/*
 * Hosts a constant-value editor inside a dialog that calls back into it through the IDialogControl
 * methods. It pairs a text box with a two-item option set. The string constructor splits a stored
 * value into text plus the selected option. ValidateControl decides whether an OK close may go
 * ahead: it shows an error next to the text box and returns false when the text is empty. It also
 * returns false when option 1 is chosen and the text is not a number.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

namespace Vision.Forms.Controls
{
	/// <summary>
	/// Summary description for CTConstantFunction.
	/// </summary>
	public class CTConstantFunction : System.Windows.Forms.UserControl, IDialogControl
	{
		#region Private Fields

		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.PanelEx panelEx1;
		public Infragistics.Win.UltraWinEditors.UltraOptionSet optConstant;
		public Infragistics.Win.UltraWinEditors.UltraTextEditor txtConstant;
		private System.Windows.Forms.ErrorProvider errorProvider;

		#endregion

		#region Constructor

		public CTConstantFunction()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();			
		}

		public CTConstantFunction(string value)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();	
			
			// A leading quote selects option 0 and strips quotes from both ends, so "\"abc\""
			// becomes abc. Any other value is kept as is with option 1, so "12.5" stays 12.5.
			if(value.StartsWith("\""))
			{
				txtConstant.Text = value.TrimStart('"').TrimEnd('"');
				optConstant.CheckedIndex = 0;
			}
			else
			{
				txtConstant.Text = value;
				optConstant.CheckedIndex = 1;
			}
		}

		#endregion

		#region IDialogControl Members

		public System.Windows.Forms.DialogResult AuxiliaryButtonClicked()
		{
			// ControlDialogForm assigns this None to its DialogResult, which keeps the dialog open
			// and leaves IsAuxiliaryClosed false.
			return System.Windows.Forms.DialogResult.None;
		}

		public bool ValidateControl()
		{
			if(string.IsNullOrEmpty(txtConstant.Text))
			{
				string errorText = Vision.Util.String.CResources.GetResourceString("CTConstantFunction_ConstantValueRequired", "Value requiered");
				errorProvider.SetError(txtConstant, errorText );
				
				return false;
			}
			else
			{
				//Valida si se ingresó un número
				if(optConstant.CheckedIndex == 1)
				{
					double aux;
					// TryParse follows the current culture, so whether "1,5" counts as a number
					// depends on the user's settings.
					bool convertOk = double.TryParse(txtConstant.Text, out aux);
					
					if(! convertOk)
					{
						string errorText = Vision.Util.String.CResources.GetResourceString("CTConstantFunction_NumberConstant", "Entry is not numeric");
						errorProvider.SetError(txtConstant, errorText );
						return false;
					}
				}
			}
			// Reached only when every check passed; the empty string removes any error shown by an
			// earlier failed call.
			errorProvider.SetError(txtConstant, string.Empty);
			return true;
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

		#region Windows.Forms Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CTConstantFunction));
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.optConstant = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.txtConstant = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.panelEx1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.optConstant)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtConstant)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.panelEx1.Controls.Add(this.optConstant);
			this.panelEx1.Controls.Add(this.txtConstant);
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			// 
			// optConstant
			// 
			this.optConstant.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.optConstant.CheckedIndex = 0;
			valueListItem1.DataValue = 0;
			resources.ApplyResources(valueListItem1, "valueListItem1");
			valueListItem2.DataValue = 1;
			resources.ApplyResources(valueListItem2, "valueListItem2");
			this.optConstant.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
			resources.ApplyResources(this.optConstant, "optConstant");
			this.optConstant.Name = "optConstant";
			// 
			// txtConstant
			// 
			resources.ApplyResources(this.txtConstant, "txtConstant");
			this.txtConstant.Name = "txtConstant";
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// CTConstantFunction
			// 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelEx1);
            this.Name = "CTConstantFunction";
			this.panelEx1.ResumeLayout(false);
			this.panelEx1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.optConstant)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtConstant)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
