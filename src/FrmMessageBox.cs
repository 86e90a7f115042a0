using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Vision.Util.String;
using DevComponents.DotNetBar;
using Vision.Forms.Controls;
namespace Vision.Forms
{
	/// <summary>
	/// 	Defines the structure of the message box form.
	/// </summary>
    internal class FrmMessageBox :Vision.Forms.HelpForm
    {
		#region Private Private Shared Members

		/// <summary>
		/// Defines the maximum length that a text line can get before break the line.
		/// </summary>
		private const int m_iMaxTextLength = 100;

		/// <summary>
		/// Defines the maximum height.
		/// </summary>
		private const int m_iMaxHeight = 580;

		/// <summary>
		/// Define the new line character that force a line break.
		/// </summary>
		private const string NewLine = "\n";

        #endregion

        #region Private Members

        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Defines the icon displayed.
		/// </summary>
		private System.Windows.Forms.PictureBox PictureIcon;
		/// <summary>
		/// Defines the panel used to align the <see cref="PnlButtons"/> 
		/// panel containing the buttons.
		/// </summary>
		private Controls.CTransparentPanel PnlBottom;
		/// <summary>
		/// Contains the icon image and align it
		/// </summary>
		private Controls.CTransparentPanel PnlLeft;
		/// <summary>
		/// Contains the prompt and fill the fill the entire message box.
		/// </summary>
		private Controls.CTransparentPanel PnlFill;
		/// <summary>
		/// Contains the buttons.
		/// </summary>
		private Controls.CTransparentPanel PnlButtons;
		/// <summary>
		/// Displays the third button (depends on the num of buttons displayed).
		/// </summary>
		private DevComponents.DotNetBar.ButtonX buttonX3;
		/// <summary>
		/// Displays the second button (depends on the num of buttons displayed).
		/// </summary>
		private DevComponents.DotNetBar.ButtonX buttonX2;
		/// <summary>
		/// Displays the first button (depends on the num of buttons displayed).
		/// </summary>
		private DevComponents.DotNetBar.ButtonX buttonX1;

        private Infragistics.Win.Misc.UltraLabel LblText;

        /// <summary>
        /// Defines the window owner.
        /// </summary>
        private System.Windows.Forms.IWin32Window m_oOwner;
        /// <summary>
        /// Displays the help icon.
        /// </summary>
        private System.Windows.Forms.PictureBox pboxHelp;
        /// <summary>
        /// Contains the help icon.
        /// </summary>
        private Controls.CTransparentPanel pnlImageHelp;

        #endregion

        #region Member Variables

        /// <summary>
        /// Defines text used on button Abort
        /// </summary>
        private string m_sAbort = CResources.GetResourceString("Abort", "&" + 
					DialogResult.Abort.ToString());

		/// <summary>
        /// Defines text used on button Cancel
		/// </summary>
		private string m_sCancel = CResources.GetResourceString("Cancel", "&" +
					DialogResult.Cancel.ToString());

		/// <summary>
        /// Defines text used on button Ignore
		/// </summary>
		private string m_sIgnore = CResources.GetResourceString("Ignore", "&" +
					DialogResult.Ignore.ToString());

		/// <summary>
        /// Defines text used on button No
		/// </summary>
		private string m_sNo = CResources.GetResourceString("No", "&" +
					DialogResult.No.ToString());

		/// <summary>
        /// Defines text used on button OK
		/// </summary>
		private string m_sOK = CResources.GetResourceString("OK", "&" +
					DialogResult.OK.ToString());

		/// <summary>
        /// Defines text used on button Retry
		/// </summary>
		private string m_sRetry = CResources.GetResourceString("Retry", "&" +
					DialogResult.Retry.ToString());

		/// <summary>
        /// Defines text used on button Yes
		/// </summary>
		private string m_sYes = CResources.GetResourceString("Yes", "&" +
					DialogResult.Yes.ToString());

		#endregion

		#region Construction

		/// <summary>
        /// Sets the message box depending by the parameter values.
        /// <param name="oOwner">Define the window owner</param>
        /// <param name="sText">Define the prompt used.</param>
		/// <param name="sCaption">Define the caption to be used.</param>
		/// <param name="eButtons">Define the buttons to be used.</param>
		/// <param name="eIcon">Define the icon used.</param>
		/// <param name="_eDefault">Defines the default button.</param>
		/// <param name="_eOption">Defines the message box options.</param>
		/// </summary>
        public FrmMessageBox(IWin32Window oOwner, string sText, string sCaption, 
			MessageBoxButtons eButtons, MessageBoxIcon eIcon, MessageBoxDefaultButton 
			_eDefault, MessageBoxOptions _eOption, string sPathHelp)
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
            // The inherited help icon is hidden, and the help link shown here is pboxHelp, driven
            // by sPathHelp.
            this.IsHelpIconVisible = false;
			//
			// Configure the form.
			//
            m_oOwner = oOwner;
			this.Text = sCaption;
			this.LblText.Text = sText;
			//Configure the buttons.
			int iNumButtons = this.PaintButtons(eButtons);
			//Paint the icon based on the parameter.
			this.PaintIcon(eIcon);
            //Config de default button.
            PaintDefaultButton(_eDefault, iNumButtons);

            //Show icon help if specified.
            this.ShowIconHelp(sPathHelp);
		}

		#endregion

        #region Events.

        #region Form.

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on the managed path. The base Form then
            // releases the window handle and its child controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMessageBox));
            this.PictureIcon = new System.Windows.Forms.PictureBox();
            this.PnlBottom = new Vision.Forms.Controls.CTransparentPanel();
            this.pnlImageHelp = new Vision.Forms.Controls.CTransparentPanel();
            this.pboxHelp = new System.Windows.Forms.PictureBox();
            this.PnlButtons = new Vision.Forms.Controls.CTransparentPanel();
            this.buttonX3 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.PnlLeft = new Vision.Forms.Controls.CTransparentPanel();
            this.PnlFill = new Vision.Forms.Controls.CTransparentPanel();
            this.LblText = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.PictureIcon)).BeginInit();
            this.PnlBottom.SuspendLayout();
            this.pnlImageHelp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pboxHelp)).BeginInit();
            this.PnlButtons.SuspendLayout();
            this.PnlLeft.SuspendLayout();
            this.PnlFill.SuspendLayout();
            this.SuspendLayout();
            // 
            // PictureIcon
            // 
            this.PictureIcon.Location = new System.Drawing.Point(8, 16);
            this.PictureIcon.Name = "PictureIcon";
            this.PictureIcon.Size = new System.Drawing.Size(50, 50);
            this.PictureIcon.TabIndex = 0;
            this.PictureIcon.TabStop = false;
            // 
            // PnlBottom
            // 
            this.PnlBottom.Controls.Add(this.pnlImageHelp);
            this.PnlBottom.Controls.Add(this.PnlButtons);
            this.PnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PnlBottom.Location = new System.Drawing.Point(0, 136);
            this.PnlBottom.Name = "PnlBottom";
            this.PnlBottom.Size = new System.Drawing.Size(362, 40);
            this.PnlBottom.TabIndex = 5;
            // 
            // pnlImageHelp
            // 
            this.pnlImageHelp.Controls.Add(this.pboxHelp);
            this.pnlImageHelp.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlImageHelp.Location = new System.Drawing.Point(0, 0);
            this.pnlImageHelp.Name = "pnlImageHelp";
            this.pnlImageHelp.Size = new System.Drawing.Size(33, 40);
            this.pnlImageHelp.TabIndex = 3;
            // 
            // pboxHelp
            // 
            this.pboxHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pboxHelp.Image = ((System.Drawing.Image)(resources.GetObject("pboxHelp.Image")));
            this.pboxHelp.Location = new System.Drawing.Point(8, 10);
            this.pboxHelp.Name = "pboxHelp";
            this.pboxHelp.Size = new System.Drawing.Size(23, 22);
            this.pboxHelp.TabIndex = 18;
            this.pboxHelp.TabStop = false;
            this.pboxHelp.Visible = false;
            this.pboxHelp.Click += new System.EventHandler(this.pboxHelp_Click);
            // 
            // PnlButtons
            // 
            this.PnlButtons.Controls.Add(this.buttonX3);
            this.PnlButtons.Controls.Add(this.buttonX2);
            this.PnlButtons.Controls.Add(this.buttonX1);
            this.PnlButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.PnlButtons.Location = new System.Drawing.Point(82, 0);
            this.PnlButtons.Name = "PnlButtons";
            this.PnlButtons.Size = new System.Drawing.Size(280, 40);
            this.PnlButtons.TabIndex = 8;
            // 
            // buttonX3
            // 
            this.buttonX3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX3.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            this.buttonX3.Location = new System.Drawing.Point(192, 9);
            this.buttonX3.Name = "buttonX3";
            this.buttonX3.Size = new System.Drawing.Size(75, 23);
            this.buttonX3.TabIndex = 10;
            this.buttonX3.Visible = false;
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            this.buttonX2.Location = new System.Drawing.Point(104, 9);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new System.Drawing.Size(75, 23);
            this.buttonX2.TabIndex = 9;
            this.buttonX2.Visible = false;
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            this.buttonX1.Location = new System.Drawing.Point(16, 9);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(75, 23);
            this.buttonX1.TabIndex = 8;
            this.buttonX1.Visible = false;
            // 
            // PnlLeft
            // 
            this.PnlLeft.Controls.Add(this.PictureIcon);
            this.PnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.PnlLeft.Location = new System.Drawing.Point(0, 0);
            this.PnlLeft.Name = "PnlLeft";
            this.PnlLeft.Size = new System.Drawing.Size(64, 136);
            this.PnlLeft.TabIndex = 6;
            // 
            // PnlFill
            // 
            this.PnlFill.Controls.Add(this.LblText);
            this.PnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PnlFill.Location = new System.Drawing.Point(64, 0);
            this.PnlFill.Name = "PnlFill";
            this.PnlFill.Padding = new System.Windows.Forms.Padding(10);
            this.PnlFill.Size = new System.Drawing.Size(298, 136);
            this.PnlFill.TabIndex = 7;
            // 
            // LblText
            // 
            this.LblText.AutoSize = true;
            this.LblText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LblText.Location = new System.Drawing.Point(10, 10);
            this.LblText.Name = "LblText";
            this.LblText.Size = new System.Drawing.Size(32, 17);
            this.LblText.TabIndex = 2;
            this.LblText.Text = "[Text]";
            this.LblText.WrapText = false;
            // 
            // FrmMessageBox
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
            this.ClientSize = new System.Drawing.Size(362, 176);
            this.ControlBox = false;
            this.Controls.Add(this.PnlFill);
            this.Controls.Add(this.PnlLeft);
            this.Controls.Add(this.PnlBottom);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMessageBox";
            this.ShowInTaskbar = false;
            this.Text = "";
            this.Load += new System.EventHandler(this.FrmMessageBox_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PictureIcon)).EndInit();
            this.PnlBottom.ResumeLayout(false);
            this.pnlImageHelp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pboxHelp)).EndInit();
            this.PnlButtons.ResumeLayout(false);
            this.PnlLeft.ResumeLayout(false);
            this.PnlFill.ResumeLayout(false);
            this.PnlFill.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        #endregion

        #region Private Methods.

		/// <summary>
		/// Configure the buttons
		/// </summary>
		/// <param name="eButtons">Defines the buttons to be used</param>
		/// <returns>Return the num of buttons to be displayed.</returns>
        private int PaintButtons(MessageBoxButtons eButtons)
        {
			// Buttons are filled from the right. A single button always uses buttonX3, and two
			// buttons use buttonX2 and buttonX3. The return value drives PaintDefaultButton, which
			// relies on this layout.
			int iNumButtons = 1;

			switch (eButtons)
            {
                case MessageBoxButtons.AbortRetryIgnore:
					iNumButtons = 3;
					this.buttonX1.DialogResult = System.Windows.Forms.DialogResult.Abort;
					this.buttonX1.Text = this.m_sAbort;
					this.buttonX2.DialogResult = System.Windows.Forms.DialogResult.Retry;
					this.buttonX2.Text = this.m_sRetry;
					this.buttonX3.DialogResult = System.Windows.Forms.DialogResult.Ignore;
					this.buttonX3.Text = this.m_sIgnore;

					this.buttonX1.Visible =	this.buttonX2.Visible =	this.buttonX3.Visible = true;
					break;
				case MessageBoxButtons.OK:
					iNumButtons = 1;
					this.buttonX3.DialogResult = System.Windows.Forms.DialogResult.OK;
					this.buttonX3.Text = this.m_sOK;
					this.buttonX3.Visible = true;
					break;
				case MessageBoxButtons.OKCancel:
					iNumButtons = 2;
					this.buttonX2.DialogResult = System.Windows.Forms.DialogResult.OK;
					this.buttonX2.Text = this.m_sOK;
					this.buttonX3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
					this.buttonX3.Text = this.m_sCancel;

					this.buttonX2.Visible = this.buttonX3.Visible = true;
					break;
				case MessageBoxButtons.RetryCancel:
					iNumButtons = 2;
					this.buttonX2.DialogResult = System.Windows.Forms.DialogResult.Retry;
					this.buttonX2.Text = this.m_sRetry;
					this.buttonX3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
					this.buttonX3.Text = this.m_sCancel;

					this.buttonX2.Visible = this.buttonX3.Visible = true;
					break;
				case MessageBoxButtons.YesNo:
					iNumButtons = 2;
					this.buttonX2.DialogResult = System.Windows.Forms.DialogResult.Yes;
					this.buttonX2.Text = this.m_sYes;
					this.buttonX3.DialogResult = System.Windows.Forms.DialogResult.No;
					this.buttonX3.Text = this.m_sNo;
					this.buttonX2.Visible = this.buttonX3.Visible = true;
					break;
				case MessageBoxButtons.YesNoCancel:
					iNumButtons = 3;
					this.buttonX1.DialogResult = System.Windows.Forms.DialogResult.Yes;
					this.buttonX1.Text = this.m_sYes;
					this.buttonX2.DialogResult = System.Windows.Forms.DialogResult.No;
					this.buttonX2.Text = this.m_sNo;
					this.buttonX3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
					this.buttonX3.Text = this.m_sCancel;

					this.buttonX1.Visible = this.buttonX2.Visible = this.buttonX3.Visible = true;
					break;
				// Any value not listed falls back to a single OK button, the same as
				// MessageBoxButtons.OK.
				default:
					iNumButtons = 1;
					this.buttonX3.DialogResult = System.Windows.Forms.DialogResult.OK;
					this.buttonX3.Text = this.m_sOK;
					this.buttonX3.Visible = true;
					break;
			}

			return iNumButtons;
		}

		/// <summary>
		/// Draws the current icon based on the parameter values.
		/// </summary>
		/// <param name="eIcon">Defines the icon type to be draw</param>
		/// <example>
		/// PaintIcon(MessageBoxIcon.Error);
		/// </example>
        private void PaintIcon(MessageBoxIcon eIcon)
        {
            //Message Box icon is defined in the resources of this assembly.
            //This icon is identified based on the icon type and send to Icon Picture 
            //box as a bitmap.

            Bitmap bImage = null;
			bImage = null;

            // The resource base name must match the embedded MessageBoxIcons resource of this
            // assembly. GetObject returns null for a missing name, which hides the icon panel.
            System.Resources.ResourceManager oResourceManager = new 
				System.Resources.ResourceManager("Vision." + "Forms" + 
				".Resources.MessageBoxIcons", GetType().Assembly);

            // Asterisk, Hand and Exclamation share values with Information, Error/Stop and
            // Warning, so those members land in these same cases.
            switch (eIcon)
            {
                case MessageBoxIcon.Asterisk:
                    bImage = (Bitmap)oResourceManager.GetObject("Information");
                    break;
                case MessageBoxIcon.Hand:
                    bImage = (Bitmap)oResourceManager.GetObject("Error");
                    break;
                case MessageBoxIcon.Exclamation:
                    bImage = (Bitmap)oResourceManager.GetObject("Warning");
                    break;
                case MessageBoxIcon.None:
                    bImage = null;
                    break;
                case MessageBoxIcon.Question:
                    bImage = (Bitmap)oResourceManager.GetObject("Question");
                    break;
                default:
                    bImage = null;
                    break;
            }

            // Hiding PnlLeft lets PnlFill take the whole width, and PaintSize leaves the icon out
            // of both width and height.
            if (bImage != null)
            {
                PictureIcon.Image = bImage;
                PnlLeft.Visible = true;

            }
            else
            {
                PnlLeft.Visible = false;
            }
        }

		#region Dynamic Size

        /// <summary>
		/// Sets the form size
		/// </summary>
		private void PaintSize()
		{
			// The text must be wrapped before LblText.Width and Height are read. The label is
			// AutoSize, so its size follows the wrapped text.
			this.FixText();

			//Config the size depending by the Prompt size
			int iWidth = 0 ;

			if (PnlLeft.Visible)
			{
				iWidth = PnlLeft.Width;
			}

			iWidth += this.LblText.Width;

            //Checks if prompt text length is shorter than the buttons length
			if (iWidth < PnlButtons.Width)
			{
				iWidth = PnlButtons.Width;
			}

			// The extra 20 pixels give a margin around the content.
			this.Width = iWidth + 20; //offset

			//Config the height depending on the bigger text element
			int iHeight = 0;

			if (PnlLeft.Visible)
			{
				iHeight = PictureIcon.Height;
			}

			if (iHeight < this.LblText.Height)
			{
				iHeight = this.LblText.Height;
			}

			// The extra 50 pixels cover the caption bar and padding. The result is not capped
			// until the next line.
			this.Height = PnlButtons.Height + iHeight + 50 ; //Offset

			// Any height above m_iMaxHeight (580) is capped there; a computed 460 is kept.
			this.Height = this.Height > m_iMaxHeight ? m_iMaxHeight : this.Height;

			// The designer sets no border, and the fixed dialog border is applied only after
			// sizing. The caption set in the constructor becomes visible from this point.
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
		}

		#endregion

		 /// <summary>
        /// Sets the default button in form.
        /// </summary>
        /// <param name="eDefault">Define the default button.</param>
        /// <param name="iNumButtons">Defines the number of buttons in total.</param>
        private void PaintDefaultButton(MessageBoxDefaultButton eDefault, int iNumButtons)   
        {
            //Checks the number of buttons defined to config the default button.
            //The default button is used to display the button having focus when the dialog opens.
            //If the number of buttons is 1 the focus was set to OK.
            //If the buttons are two the left button is set as default, unless the 
            //default button is 2, then the right button is set as default.
            //If the buttons are three, the button in the position of the default button 
            //is set as default.

            if (iNumButtons == 1)
            {
                //This is for Nice style
                this.ActiveControl = buttonX3;

            }
            else if (iNumButtons == 2)
            {
                // With two buttons, Button1 maps to buttonX2 and Button2 to buttonX3. Button3 has
                // no third button, so it falls back to the left one.
                switch (eDefault)
                {
                    case MessageBoxDefaultButton.Button1:
                        //This is for Nice style
                        this.ActiveControl = buttonX2;
                        break;
                    case MessageBoxDefaultButton.Button2:
                        //This is for Nice style
                        this.ActiveControl = buttonX3;
                        break;
                    case MessageBoxDefaultButton.Button3: //No item for this.
                        //This is for Nice style
                        this.ActiveControl = buttonX2;
                        break;
                }
            }
            else if (iNumButtons == 3)
            {
                switch (eDefault)
                {
                    case MessageBoxDefaultButton.Button1:
                        //This is for Nice style
                        this.ActiveControl = buttonX1;
                        break;
                    case MessageBoxDefaultButton.Button2:
                        //This is for Nice style
                        this.ActiveControl = buttonX2;
                        break;
                    case MessageBoxDefaultButton.Button3:
                        //This is for Nice style
                        this.ActiveControl = buttonX3;
                        break;
                }
            }
        }

		
		/// <summary>
		/// Wraps every line of the label text longer than m_iMaxTextLength by inserting "\n",
		/// preferring the first space at or after each break point. It is called from PaintSize
		/// before the label size is read, so the measured size matches the wrapped text.
		/// </summary>
		private void FixText()
		{
			//Convert text in array divided by line break
			string[] asLines = this.LblText.Text.Split(NewLine.ToCharArray());

			//Check the lenght of each line, if bigger than the max length break the line
			for (int iTextLine = 0; iTextLine < asLines.Length; iTextLine++)
			{
				string sTextLine = asLines[iTextLine];

				if (sTextLine.Length > m_iMaxTextLength)
				{
					// Ceiling of length / 100: the number of 100-character segments. For a
					// 250-character line, 2.5 rounds up to 3 segments, which gives 2 break points.
					Double rResul = sTextLine.Length / (double)m_iMaxTextLength;
					int iPosition = (int)rResul;
					double rRemaind = rResul - iPosition;
					if (rRemaind > 0)
					{
						iPosition++;
					}

					//Variable to config the right possition after each line break
					int iNumLinesBreak = 0;

					// Break points sit at multiples of 100 plus the shift caused by earlier
					// breaks, so each later search starts past text already moved right. With no
					// space after a break point, the break is forced at exactly that multiple.
					for (int iBreakLine = 1; iBreakLine < iPosition; iBreakLine++)
					{	
						//Search the begin position to break the line (same characters)
						int iPos = iBreakLine * m_iMaxTextLength;

						// If the line is not longer than the search start, iEPos stays at the line
						// end and the newline is appended there.
						int iEPos = sTextLine.Length;

						//Checks if the text is longer than the break position.
                        if (sTextLine.Length > iPos + iNumLinesBreak)
						{
							//Search for a ' ' character to configure the new beginning.
							iEPos = sTextLine.IndexOf(" ", iPos + iNumLinesBreak);
						}

						// IndexOf returns -1 when no space follows the search start, so the line
						// is cut mid-word at the plain break position.
						if (iEPos == -1)
                          {
								iEPos = iPos;
						}
                        // When the break moves right to a space, the extra distance is stored and
                        // added to the next search start. For a space found at 108 instead of 100,
                        // the next search starts at 208.
                        if (iEPos > iPos)
						{
							//Calculanting the num of extra characters that was added.(Line Break)
							iNumLinesBreak = iNumLinesBreak + (iEPos - iPos);
						}

                        //Insert before selected character the new line character
						sTextLine = sTextLine.Insert(iEPos, NewLine);
					}
				}

				//Assign the fixed text
				asLines[iTextLine] = sTextLine;
			}

			// The lines are rejoined with the same "\n" they were split on, so existing line
			// breaks are kept. A "\r\n" pair leaves its "\r" at the end of the previous line.
			this.LblText.Text = string.Join(NewLine, asLines);
		}

        /// <summary>
        /// Method to show icon help.
        /// </summary>
        /// <param name="sPathHelp">Path of help.</param>
        private void ShowIconHelp(string sPathHelp)
        {
            //Checks if exist a help path defined.
            this.pboxHelp.Visible = !string.IsNullOrEmpty(sPathHelp);       //Set value.
            // pboxHelp is brought to the front so it sits above other content in pnlImageHelp.
            this.pboxHelp.BringToFront();
            // The path is kept in Tag for pboxHelp_Click. The click can only happen when the icon
            // is visible, which requires a non-empty path.
            this.pboxHelp.Tag = sPathHelp;                                  //Set tag.
        }

        #endregion 

        #region Help Icon.

        /// <summary>
        /// Method to invoke dynamic help.
        /// </summary>
        /// <param name="sender">Object that send the message.</param>
        /// <param name="e">Event arguments.</param>
        private void pboxHelp_Click(object sender, EventArgs e)
        {
            CDynamicHelp.ShowDynamicHelp(this.pboxHelp.Tag.ToString());
        }

		#endregion

        /// <summary>
        /// Sizing runs on Load rather than in the constructor, so the label has been laid out with
        /// its final text. Centering comes after sizing so the window is centred at its final size.
        /// </summary>
        private void FrmMessageBox_Load(object sender, EventArgs e)
        {
            this.PaintSize();
            this.CenterToScreen();
        }
    }
}
