/*
 * Provides a base dialog form that gives its subclasses context help and localization buttons. F1
 * or a click on the help picture box passes the form's full type name and a language number to
 * CDynamicHelp.LaunchExplorer, which opens the help page in a browser. On load, controls that
 * subclasses put in the localizable list get buttons that open the ResourcesForm dialog with a tag
 * naming the field, but only once a positive metadata id is known. Each layout pass copies every
 * control's accessible name and description into balloon tips, recursing through child controls.
 */
namespace Vision.Forms
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Resources;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using DevComponents.DotNetBar;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.UltraWinGrid;
	using Vision.Forms.Globalization;
	using Vision.Util.String;

	/// <summary>
	/// Vision windows base. this define an basic behavior for all
	/// edit forms like of records, search forms, etc.
	/// </summary>
	public class HelpForm : DevComponents.DotNetBar.Office2007Form
	{
		private DevComponents.DotNetBar.BalloonTip ballonInfo;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		protected System.Windows.Forms.PictureBox pboxHelp;
			
		/// <summary>
		/// Record id given to ShowInContainer; it is stored before the form is handed to the
		/// container manager.
		/// </summary>
		private string m_oHelpFormObjectId;		
		/// <summary>
		/// Dialog opened by the localization buttons; it must be assigned through ResourcesForm
		/// before any button is clicked.
		/// </summary>
		protected HelpForm m_frmResourcesForm;
		/// <summary>
		/// Metadata id passed to the resources form; the text-box buttons need it above zero, and a
		/// value of -1 blocks the grid buttons.
		/// </summary>
		protected int m_iHFIdLGMetadata;
		private FrmMessageBox msgBox;
		/// <summary>
		/// Holds the last grid processed by AddButton.
		/// </summary>
		private Infragistics.Win.UltraWinGrid.UltraGrid grd;
		
		[DllImport("hhctrl.ocx")] private static extern bool HtmlHelp(IntPtr handle, string file, int command, int data);

		// Keep list of localizable controls
		[NonSerialized]
		protected ArrayList m_LocalizableControls = new ArrayList();

		/// <summary>
		/// The color table is applied before InitializeComponent, and afterwards the designer's
		/// literal balloon caption is replaced with the localized resource string.
		/// </summary>
		public HelpForm()
		{			
			// Form default configuration
			this.StartPosition = FormStartPosition.CenterParent;
			RibbonPredefinedColorSchemes.ApplyOffice2007ColorTable(this);
			
			InitializeComponent();
			
			this.ballonInfo.SetBalloonCaption(this.pboxHelp, CResources.GetResourceString("HelpForm_PressF1","Click or press F1"));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}

				// Release any locale variables 
				GC.SuppressFinalize(this);
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpForm));
			this.ballonInfo = new DevComponents.DotNetBar.BalloonTip();
			this.pboxHelp = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pboxHelp)).BeginInit();
			this.SuspendLayout();
			// 
			// ballonInfo
			// 
			this.ballonInfo.DefaultBalloonWidth = 250;
			// 
			// pboxHelp
			// 
			this.pboxHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pboxHelp.BackColor = System.Drawing.Color.Transparent;
			this.ballonInfo.SetBalloonCaption(this.pboxHelp, "Click or press F1");
			this.ballonInfo.SetBalloonText(this.pboxHelp, null);
			this.pboxHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pboxHelp.Image = ((System.Drawing.Image)(resources.GetObject("pboxHelp.Image")));
			this.pboxHelp.Location = new System.Drawing.Point(0, 82);
			this.pboxHelp.Name = "pboxHelp";
			this.pboxHelp.Size = new System.Drawing.Size(26, 22);
			this.pboxHelp.TabIndex = 18;
			this.pboxHelp.TabStop = false;
			this.pboxHelp.Click += new System.EventHandler(this.pboxHelp_Click);
			// 
			// HelpForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
			this.ClientSize = new System.Drawing.Size(252, 106);
			this.Controls.Add(this.pboxHelp);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "HelpForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "HelpForm";
			this.Load += new System.EventHandler(this.HelpForm_Load);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.HelpForm_Layout);
			((System.ComponentModel.ISupportInitialize)(this.pboxHelp)).EndInit();
			this.ResumeLayout(false);

        }

		#endregion

		public VisualStylesSupport VisualStyle
		{
			get
			{
				return VisualStylesSupport.DefaultStyle;
			}
		}

		public bool IsHelpIconVisible
		{
			set
			{
				this.pboxHelp.Visible = value;
			}
		}

		private bool IsNumeric(string s)
		{
			try
			{
				// Int32.Parse throws an exception if it can't parse the value;
				// the parsed value itself is discarded.
				int x = Int32.Parse(s);

				// The value could be parsed
				return true;
			}
			catch
			{
				// The value could not be parsed
				return false;
			}
		}

		/// <summary>
		/// Returns strNuevo as a number only when it parses and is positive, otherwise intActual;
		/// for example ("7") gives 7, while ("0") or ("abc") give intActual.
		/// </summary>
		private int GetHelpId(int intActual, string strNuevo)
		{
			if(this.IsNumeric(strNuevo))
			{
				int intNuevo = Convert.ToInt32(strNuevo);
				if(intNuevo > 0)
				{
					return intNuevo;
				}
				else
				{
					return intActual;
				}
			}
			else
			{
				return intActual;
			}
		}

		/// <summary>
		/// Maps the UI culture to a language number: "en" becomes "EN" and gives 2; any other
		/// value, including "es", gives 1. If the keyed launch throws, false makes LaunchExplorer
		/// open the fixed help page instead.
		/// </summary>
		protected void ShowDynamicHelp(string sPath)
		{
			string language = CGlobalization.GetUICulture();

			// Defaul language spanish
			int languageId = 1;

			switch (language.ToUpper())
			{
				case "EN":
					languageId = 2;
					break;
				case "ES":
					languageId = 1;
					break;
				default:
					languageId = 1;
					break;
			}

			try
			{
				CDynamicHelp.LaunchExplorer(sPath, languageId, true);
			}
			catch
			{
				CDynamicHelp.LaunchExplorer(sPath, languageId, false);
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Returning true marks the key as handled, so the base form never sees F1 or
			// Ctrl+Shift+F5.
			if(keyData == Keys.F1)
			{
				// Show dynamic help (wiki)
				string sPath = this.GetType().FullName;
				this.ShowDynamicHelp(sPath);
				return true;
			}
			else if (keyData == (Keys.F5 | Keys.Shift | Keys.Control)) // Key to show the base namespace of the form
            {
				// Copies the same GetMd5 value of the type name that LaunchExplorer sends as the
				// Key parameter, so the help page key for this form can be read.
				string sNamespace = this.GetType().FullName;
				Clipboard.SetDataObject(CAsymmetric.GetMd5(sNamespace));
                return true;
            }
			else
			{
				return base.ProcessCmdKey(ref msg, keyData);
			}
		}

		/// <summary>
		/// AddButton runs here, so subclasses must fill the localizable list before the form loads.
		/// </summary>
		private void HelpForm_Load(object sender, EventArgs e)
		{
			this.KeyPreview = true;

			// Change Buttom style
			this.ChangeButtonStyle(this);

			// Pass information to Grid and textbox
            AddButton();

			if (this.DesignMode)   
			{
				this.pboxHelp.Visible = false;   
			}

			// Places the icon 5 pixels from the left and 4 pixels above the bottom edge; with a
			// client height of 106 and an icon height of 22, y = 106 - 26 = 80.
			this.pboxHelp.Location = new System.Drawing.Point(5, this.ClientSize.Height - (this.pboxHelp.Height + 4));
			this.pboxHelp.BringToFront();
		}

		protected void ChangeButtonStyle(Control ctrlParam)
		{
			// Recurses only into controls that are not ButtonX, so the children of a ButtonX are
			// not restyled.
			foreach (Control c in ctrlParam.Controls)
			{
				// Change style button
				if (c is DevComponents.DotNetBar.ButtonX)
				{
					((DevComponents.DotNetBar.ButtonX)(c)).ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
				}
				else
				{
					this.ChangeButtonStyle(c);
				}
			}
		}

		// Set Ownerwindow
		public DialogResult ShowDialogInParentThread(Form frmParenForm)			
		{			
			//If don't have a parentForm select ActiveForm
			Form _frmOwner = frmParenForm ?? Form.ActiveForm;

			// With no owner and no active form, the dialog is shown without an owner.
			if (_frmOwner != null)			
			{				
				if (_frmOwner.InvokeRequired)				
				{					
					// When the owner lives on another thread, ShowDialog is marshalled onto that
					// thread through Invoke, and the boxed result is cast back to DialogResult.
					ShowDialogDelegate sd = new ShowDialogDelegate(delegate()
										{
											return this.ShowDialog(_frmOwner);
										});
					return (DialogResult)_frmOwner.Invoke(sd);
				}				
				
				// Show this form as dialog with form owner
				return this.ShowDialog(_frmOwner);				
			}			

			// Show this form as normal dialog			
			return this.ShowDialog();		
		}

		internal string HelpFormObjectId
		{
			get { return m_oHelpFormObjectId; } 
			set { m_oHelpFormObjectId = value; }
		}

		public void ShowInContainer(string oId)
		{
			this.ShowInContainer(oId, null, null);
		}

		/// <summary>
		/// Every overload ends in the four-argument version; when no container key is given, an
		/// empty string is used.
		/// </summary>
		public void ShowInContainer(string sId, EventHandler dSave, EventHandler dClose)
		{
			this.ShowInContainer(String.Empty, sId, dSave, dClose);
		}

		public void ShowInContainer(string sContainerKey, string sId)
		{
			this.ShowInContainer(sContainerKey, sId, null, null);
		}

		public void ShowInContainer(string sContainerKey, string sId, EventHandler dSave, EventHandler dClose)
		{
			this.HelpFormObjectId = sId;
            CFormContainerManager2.AddForm(sContainerKey, this, dSave, dClose);
            CFormContainerManager2.Show(sContainerKey);
		}

		/// <summary>
		/// Runs on every layout pass, so balloon tips follow changes to accessible text.
		/// </summary>
		private void HelpForm_Layout(object sender, LayoutEventArgs e)
		{
			foreach (Control c in this.Controls)
			{
				this.SetBallonInfo(c);
			}
		}

		private void SetBallonInfo(Control control)
		{
			int maximoCaracteres = 25;

			if (control.AccessibleDescription != null && control.AccessibleDescription.Length > 0)
			{
				ballonInfo.SetBalloonText(control, control.AccessibleDescription);
			}

			// A name shorter than 25 characters is padded with dashes on both sides. "Name" (4
			// characters) gets 21 dashes per side, giving 50 characters in all. Because the padded
			// name is written back into AccessibleName, later layout passes find it long enough
			// and do not pad it again.
			if (control.AccessibleName != null && control.AccessibleName.Length > 0)
			{
				if ((control.AccessibleName.Length < maximoCaracteres) && control.AccessibleName.Length < maximoCaracteres)
				{
					int numero_val = maximoCaracteres - control.AccessibleName.Length;
					string sRepeticion = new string('-', numero_val);

					control.AccessibleName = string.Format("{0}  {1}  {0}", sRepeticion, control.AccessibleName);
				}

				ballonInfo.SetBalloonCaption(control, control.AccessibleName);
			}

			foreach (Control c in control.Controls)
			{
				this.SetBallonInfo(c);
			}
		}


		#region Attributes and Accessors

		protected ArrayList LocalizableControls
		{
			get { return m_LocalizableControls; }
			set { m_LocalizableControls = value; }
		}

		public HelpForm ResourcesForm
		{
			get { return m_frmResourcesForm; }
			set { m_frmResourcesForm = value; }
		}
		public int iHFIdLGMetadata
		{
			get { return m_iHFIdLGMetadata; }
			set { m_iHFIdLGMetadata = value; }
		}

		#endregion

		#region Localization Resources methods
        /// <summary>
        /// Processes the list that subclasses fill through LocalizableControls.
        /// </summary>
        protected virtual void AddButton()
        {
            this.AddButton(m_LocalizableControls);
        }

		/// <summary>
		/// Metodo que hace el proceso de configurar un boton en el cuadro 
		/// de texto o grid para desplegar la ventana de diccionario de datos.
		/// </summary>
		protected virtual void AddButton(ArrayList alLocalizableControls)
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HelpForm)); 
			
			foreach (System.Windows.Forms.Control oControl in alLocalizableControls)
			{
				if (oControl != null)
				{
					// Show button for text boxes
					if (oControl.GetType().ToString() == "Infragistics.Win.UltraWinEditors.UltraTextEditor" )
					{
						EditorButton oButton = new EditorButton();
						UltraTextEditor uLanguage = (UltraTextEditor)oControl;
						uLanguage.ButtonsRight.Add(oButton);
						oButton.Tag = uLanguage.Tag + "|" + uLanguage.Name;
						oButton.Appearance.Image = resources.GetObject("Language.png");
						oButton.Click +=new EditorButtonEventHandler(ShowLocalizationResourcesForm);
					}   // Show button for columns
					else if (oControl.GetType().ToString() == "Infragistics.Win.UltraWinGrid.UltraGrid" ||
						oControl.GetType().ToString() == "PrireNor.Admin.Forms.UserControls.CUltraGridControl")
					{
						//Extrea los datos del grid de traducciones en la posicion del tag donde se agrega 
						// Optiene los datos del grid
						ArrayList alItems = new ArrayList();

						// Split pairs of columns
						char[] caSepPares = { '|' };
						// Split column and tag
						char[] caSepItems = { ',' };

						grd = (UltraGrid)oControl;

						// The grid Tag holds "|"-separated items, each written as
						// "column,part1,part2". For example, "2,Tbl,Field|5,Tbl,Desc" turns
						// columns 2 and 5 of band 0 into edit buttons with column tags "Tbl|Field"
						// and "Tbl|Desc". Each item needs at least three comma-separated parts,
						// and the first must be an integer column index.
						string[] sPares = grd.Tag.ToString().Split(caSepPares);

						for (int i = 0; i < sPares.Length; i++)
						{
							alItems.Add(sPares[i]);
						}

						// Set style in grid to mode button
						grd.DisplayLayout.Override.ButtonStyle = UIElementButtonStyle.WindowsVista;
						grd.ClickCellButton += new CellEventHandler(grd_ClickCellButton);

						foreach (string sPar in alItems)
						{
							sPares = sPar.Split(caSepItems);

							UltraGridBand oBand = grd.DisplayLayout.Bands[0];
							UltraGridColumn oColums = oBand.Columns[Convert.ToInt32(sPares[0])];

							// Show image
							oColums.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.EditButton;
							oColums.CellButtonAppearance.Image = resources.GetObject("Language.png");
							oColums.Tag = sPares[1] + "|" + sPares[2];
						}
					}
				}
			}
		}

		private void grd_ClickCellButton(object sender, CellEventArgs e)
		{			
            // The first cell of the row is read as the record id; a DBNull or empty value is first
            // set to 0.
            UltraGridCell cellHFId = e.Cell.Row.Cells[0];
            UltraGridRow oRow = e.Cell.Row;
			UltraGridColumn oColumn = e.Cell.Column;

			if (oColumn.Tag != null)
			{
                if (cellHFId.Value == System.DBNull.Value || cellHFId.Value.ToString() == string.Empty)
                {
                    cellHFId.Value = 0;
                }

				//Si es un registro existente
                if ((Convert.ToInt32(cellHFId.Value) > 0) && (this.m_iHFIdLGMetadata != -1))
				{
                    this.m_iHFIdLGMetadata = Convert.ToInt32(cellHFId.Value);
					//Asigna tag a la db de recurso de traduccion
					m_frmResourcesForm.Tag = oColumn.Tag + "|" + e.Cell.Value;
					m_frmResourcesForm.iHFIdLGMetadata = this.m_iHFIdLGMetadata;
					m_frmResourcesForm.ShowDialog();
				}
				else
				{
					ShowMessageError();
				}
			}
		}

		protected virtual void ShowLocalizationResourcesForm(object sender, EditorButtonEventArgs e)
		{
			// The id must already be above zero, set either by a subclass or by an earlier grid
			// click.
			if( m_iHFIdLGMetadata > 0)
			{		
				EditorButton b = (EditorButton)e.Button;
				m_frmResourcesForm.Tag = b.Tag;

				// Create form resources
				m_frmResourcesForm.iHFIdLGMetadata = this.m_iHFIdLGMetadata;
				m_frmResourcesForm.ShowDialog();
			}
			else
			{
				ShowMessageError();
			}
		}

		private void ShowMessageError()
		{
			// Uses the resource string, with the English text as its fallback, and disposes the
			// box once the modal dialog closes.
			msgBox = new FrmMessageBox (null,Vision.Util.String.CResources.GetResourceString("MsgNoExist","The object has not been created in database, first create the object to locate"),"Error",MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,MessageBoxOptions.DefaultDesktopOnly,String.Empty);
			msgBox.ShowDialog();	
			msgBox.Dispose();
		}

		/// <summary>
		/// Runs the same help path as F1.
		/// </summary>
		protected virtual void pboxHelp_Click(object sender, System.EventArgs e)
		{	
			// Dynamic help
			string sPath = this.GetType().FullName;
			this.ShowDynamicHelp(sPath);
		}


		#endregion
	}
}
