namespace Vision.Forms
{
	using Infragistics.Win.UltraWinEditors;
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
    using Vision.Util.String;
    using System.Reflection;

	[ProvideProperty("ValDisplayName", typeof(System.Windows.Forms.Control))]
	[ProvideProperty("ValMinValue", typeof(System.Windows.Forms.Control))] 
	[ProvideProperty("ValMaxValue", typeof(System.Windows.Forms.Control))]
	[ProvideProperty("ValRequired", typeof(System.Windows.Forms.Control))]
	[ProvideProperty("ValDataType", typeof(System.Windows.Forms.Control))]
	[ProvideProperty("ValRegularExpression", typeof(System.Windows.Forms.Control))]
	public class TextBoxValidator : System.ComponentModel.Component, IExtenderProvider
	{
		private System.ComponentModel.Container components;
		private IExtenderProvider m_ErrorProvider;	// This is the control used to display
													// messages about invalid data.
	/// <summary>
	/// Keep a collection of the controls and their associated Validator Providers
	/// </summary>
		public Hashtable htProvidedProperties = new Hashtable();
        public TextBoxValidator(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
        }

        public TextBoxValidator()
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            InitializeComponent();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion


        [Description("The control used to display an icon and a validation error message for invalid controls")]
		public IExtenderProvider ErrorProvider
		{
			get { return m_ErrorProvider; }
			set { m_ErrorProvider = value; }
		}

		public ArrayList InvalidMessages 
		{
			get 
			{
				if(DesignMode)
					return null;

				string sError;
				SortedList sl = new SortedList();
				foreach(Control ctrl in htProvidedProperties.Keys)
				{
					// This call will generate the error message by
					// examining all the control's properties
					sError = GetErrorMessage (ctrl);

					// GetErrorMessage will return a length zero string
					// if it does not find a problem with the control's value
					if (sError != String.Empty)
					{
						// Ordered by TabIndex; the count keeps controls with the same TabIndex apart.
						sl.Add((long)ctrl.TabIndex * htProvidedProperties.Count + sl.Count, sError);  
					}
				}
				ArrayList sArr = new ArrayList();
            
				foreach(object o in sl.Values)
				{
					sError = (string) o;
					sArr.Add(sError);
				}
				return sArr;
			}
		}
		
		public string ValidationSummary
		{
			get
			{
				if(DesignMode) return String.Empty;

				ArrayList sl = InvalidMessages;
				if( (sl == null) || (sl.Count == 0) )
				{
					return String.Empty;
				}
				else if( sl.Count == 1 )
				{
					return (string) sl[0];
				}  
				return " - " + String.Join("\n - ", (string []) sl.ToArray(typeof(string)));   
			}
		}

		
		public bool CanExtend(Object extendee)
		{
// PARA PODER EXTENDER LOS CONTROLES ORIGINALES A LOS ULTRA
			string sTypeName = extendee.GetType().Name;

			return	sTypeName == "TextBox" ||
					sTypeName == "UltraTextEditor" ||
					sTypeName == "ComboBox" ||
					sTypeName == "UltraComboEditor" ||
					sTypeName == "ListBox";
		}

		private TextboxValidatorProvidedProperties GetAddControl(Control ctrl)
		{
			if (htProvidedProperties.Contains(ctrl))
				return (TextboxValidatorProvidedProperties) htProvidedProperties[ctrl];
			else
			{
				TextboxValidatorProvidedProperties oProv = new  TextboxValidatorProvidedProperties();
				htProvidedProperties.Add(ctrl, oProv);
				ctrl.Validating += new CancelEventHandler(ValidatingHandler);
				ctrl.KeyUp += new KeyEventHandler(CheckOnKeystrokeHandler);
				return oProv;
			}
		}

		#region Textbox Validator Events for the User ----------------

		private void ValidatingHandler( object sender, CancelEventArgs e )
		{
			Control ctrl = (Control) sender;
			ProcessError(ctrl);
		}

		private void CheckOnKeystrokeHandler( object sender, KeyEventArgs e )
		{
			Control ctrl = (Control) sender;
			 ProcessError(ctrl);
		}

		#endregion

		#region Methods for the Hashtable -------------------------

		public void ProcessError(Control ctrl)
		{
			TextboxValidatorProvidedProperties oProp = (TextboxValidatorProvidedProperties) htProvidedProperties[ctrl];
            string ErrMessage = GetErrorMessage(ctrl);
			// Set the error indicator next to the problem control
			if (ErrorProvider != null)
			{
				ErrorProvider oErrProvider = ErrorProvider as System.Windows.Forms.ErrorProvider;
				if (oErrProvider!=null)
					oErrProvider.SetError(ctrl, ErrMessage);
			}
		}

        #endregion

        #region Methods to get/set Provded Properties ---------------

        [Category("TextBoxValidator")]
        public DataTypeConstants GetValDataType(Control ctrl)
        {
            if (htProvidedProperties.Contains(ctrl))
                return ((TextboxValidatorProvidedProperties)htProvidedProperties[ctrl]).ValDataType;
            else
                return DataTypeConstants.StringType;
        }

        public void SetValDataType(Control ctrl, DataTypeConstants val)
        {
            GetAddControl(ctrl).ValDataType = val;
        }

        [Category("TextBoxValidator")]
        public string GetValRegularExpression(Control ctrl)
        {
            if (htProvidedProperties.Contains(ctrl))
                return ((TextboxValidatorProvidedProperties)htProvidedProperties[ctrl]).ValRegularExpression;
            else
                return string.Empty;
        }

        public void SetValRegularExpression(Control ctrl, String val)
        {
            if (val == null)
                val = string.Empty;

            GetAddControl(ctrl).ValRegularExpression = val;
        }

        [Category("TextBoxValidator")]
        public string GetValMinValue(Control ctrl)
        {
            if (htProvidedProperties.Contains(ctrl))
                return ((TextboxValidatorProvidedProperties)htProvidedProperties[ctrl]).ValMinValue;
            else
                return string.Empty;
        }

        public void SetValMinValue(Control ctrl, String val)
        {
            if (val == null)
                val = string.Empty;

            GetAddControl(ctrl).ValMinValue = val;
        }

        [Category("TextBoxValidator")]
        public string GetValMaxValue(Control ctrl)
        {
            if (htProvidedProperties.Contains(ctrl))
                return ((TextboxValidatorProvidedProperties)htProvidedProperties[ctrl]).ValMaxValue;
            else
                return string.Empty;
        }

        public void SetValMaxValue(Control ctrl, String val)
        {
            if (val == null)
                val = string.Empty;

            GetAddControl(ctrl).ValMaxValue = val;
        }

        [Category("TextBoxValidator")]
        public bool GetValRequired(Control ctrl)
        {
            if (htProvidedProperties.Contains(ctrl))
                return ((TextboxValidatorProvidedProperties)htProvidedProperties[ctrl]).ValRequired;
            else
                return false;
        }

        public void SetValRequired(Control ctrl, bool val)
        {
            GetAddControl(ctrl).ValRequired = val;
        }

        [Category("TextBoxValidator")]
        [Localizable(true)]
        public string GetValDisplayName(Control ctrl)
        {
            if (htProvidedProperties.Contains(ctrl))
                return ((TextboxValidatorProvidedProperties)htProvidedProperties[ctrl]).ValDisplayName;
            else
                return string.Empty;
        }

        public void SetValDisplayName(Control ctrl, string val)
        {
            if (val == null)
                val = string.Empty;

            GetAddControl(ctrl).ValDisplayName = val;
        }

        #endregion

		#region Methods for Internal Use

		public string GetErrorMessage(Control ctrl)
		{
			// This function returns a string containing the message
            Type[] ArrayObj ={ typeof(string), typeof(byte), typeof(short), typeof(int), typeof(long), typeof(float), typeof(double), typeof(decimal), typeof(DateTime), typeof(string),typeof(decimal)};
            
			string sCtrl = String.Empty;
			string sMess = String.Empty;
            string sType = string.Empty;

            TextboxValidatorProvidedProperties oProp = (TextboxValidatorProvidedProperties)htProvidedProperties[ctrl];
            string sVal = (ctrl.Text != null) ? ctrl.Text : string.Empty;
            Type tType = ArrayObj[(int)oProp.ValDataType];

            switch (oProp.ValDataType)
            {
                
                case DataTypeConstants.StringType:
                    sType = CResources.GetResourceStringFromAssembly("TextBoxValidatorTypeString", "Vision.Forms.Resources.TxtRsrc", System.Reflection.Assembly.GetExecutingAssembly(), true);
                    break;
                case DataTypeConstants.ByteType:
                case DataTypeConstants.Int16Type:
                case DataTypeConstants.Int32Type:
                case DataTypeConstants.Int64Type:
                    sType = CResources.GetResourceStringFromAssembly("TextBoxValidatorTypeNumber", "Vision.Forms.Resources.TxtRsrc", System.Reflection.Assembly.GetExecutingAssembly(), true);
                    break;
                case DataTypeConstants.SingleType:
                case DataTypeConstants.DoubleType:
                case DataTypeConstants.DecimalType:
                    sType = CResources.GetResourceStringFromAssembly("TextBoxValidatorTypeDecimalNumber", "Vision.Forms.Resources.TxtRsrc", System.Reflection.Assembly.GetExecutingAssembly(), true);
                    break;
                case DataTypeConstants.DateTimeType:
                    sType = CResources.GetResourceStringFromAssembly("TextBoxValidatorTypeDatetime", "Vision.Forms.Resources.TxtRsrc", System.Reflection.Assembly.GetExecutingAssembly(), true);
                    break;
                case DataTypeConstants.NameType:
                    sType = CResources.GetResourceStringFromAssembly("TextBoxValidatorTypeName", "Vision.Forms.Resources.TxtRsrc", System.Reflection.Assembly.GetExecutingAssembly(), true);
                    break;
                case DataTypeConstants.MoneyType:
                    sType = CResources.GetResourceStringFromAssembly("TextBoxValidatorTypeMoney", "Vision.Forms.Resources.TxtRsrc", System.Reflection.Assembly.GetExecutingAssembly(), true);
                    break;
                default:
                    sType = CResources.GetResourceStringFromAssembly("TextBoxValidatorTypeNoDatatype", "Vision.Forms.Resources.TxtRsrc", System.Reflection.Assembly.GetExecutingAssembly(), true);
                    break;
            }

            if (oProp.ValDisplayName == string.Empty)
				sCtrl = ctrl.Name;
			else
				sCtrl = oProp.ValDisplayName;

            // ------ Check for blank and required
            if (sVal.Trim().Length == 0)
			{
				if(oProp.ValRequired)
				{
                    sMess = CResources.GetResourceStringFromAssembly("TextBoxValidatorIsRequired", "Vision.Forms.Resources.TxtRsrc", System.Reflection.Assembly.GetExecutingAssembly(), true);
                    return string.Format(sMess, sCtrl);
				}
				else
					// Exit, return no error, a blank entry is allowed
					return String.Empty;
            }


            // ------ Check for type Conversion errors
            try
            {
                Convert.ChangeType(sVal, tType);
                switch (oProp.ValDataType)
                {
                    case DataTypeConstants.ByteType:
                    case DataTypeConstants.Int16Type:
                    case DataTypeConstants.Int32Type:
                        if (Convert.ToDecimal(sVal) != Convert.ToInt32(sVal))
                        {
                            sMess = CResources.GetResourceStringFromAssembly("TextBoxValidatorNoFractional", "Vision.Forms.Resources.TxtRsrc", System.Reflection.Assembly.GetExecutingAssembly(), true);
                            return string.Format(sMess, sCtrl);
                        }
                        break;
                    case DataTypeConstants.Int64Type:
                        if (Convert.ToDecimal(sVal) != Convert.ToInt64(sVal))
                        {
                            sMess = CResources.GetResourceStringFromAssembly("TextBoxValidatorNoFractional", "Vision.Forms.Resources.TxtRsrc", System.Reflection.Assembly.GetExecutingAssembly(), true);
                            return string.Format(sMess, sCtrl);
                        }
                        break;

                    case DataTypeConstants.NameType:
                        Regex regexPar = new Regex("^[a-zA-Z_]([a-zA-Z0-9_])*$", RegexOptions.Compiled);
                        if (!regexPar.IsMatch(sVal))
                        {
                            sMess = CResources.GetResourceStringFromAssembly("TextBoxValidatorNoName", "Vision.Forms.Resources.TxtRsrc", System.Reflection.Assembly.GetExecutingAssembly(), true);
                            return string.Format(sMess, sCtrl); 
                        }
                        break;
                    case DataTypeConstants.MoneyType:
                        System.Globalization.NumberFormatInfo nmFormatInfo = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat;
                        string decimalsep = nmFormatInfo.CurrencyDecimalSeparator;
                        int decimalPos=sVal.LastIndexOf(decimalsep);
                        // valida que tenga 2 digitos despues del decimal
                        if ( (decimalPos>0) && (sVal.Substring(decimalPos+decimalsep.Length).Length!=2))
                        {
                            sMess = CResources.GetResourceStringFromAssembly("TextBoxValidatorNoMoney", "Vision.Forms.Resources.TxtRsrc", System.Reflection.Assembly.GetExecutingAssembly(), true);
                            return string.Format(sMess, sCtrl);
                        }
                            
                        break;
                }
            }
            catch
            {
                sMess = CResources.GetResourceStringFromAssembly("TextBoxValidatorNoConvert", "Vision.Forms.Resources.TxtRsrc", System.Reflection.Assembly.GetExecutingAssembly(), true);
                return string.Format(sMess, sCtrl, sType);
            }

            // ------ Check to see if value follows format 
            if (oProp.ValRegularExpression.Length > 0)
            {
                if (!System.Text.RegularExpressions.Regex.IsMatch(sVal, "^(?:" + oProp.ValRegularExpression + ")$"))
                {
                    sMess = CResources.GetResourceStringFromAssembly("TextBoxValidatorNoFormat", "Vision.Forms.Resources.TxtRsrc", System.Reflection.Assembly.GetExecutingAssembly(), true);
                    return string.Format(sMess, sCtrl); 
                }
            }
    
            // ------ Check to see if value is in range
            if (oProp.ValMinValue.Length > 0)
			{
				if (0 > CompareStringObjects(sVal, oProp.ValMinValue, tType))
				{
					sMess = CResources.GetResourceStringFromAssembly("TextBoxValidatorLessMin", "Vision.Forms.Resources.TxtRsrc", System.Reflection.Assembly.GetExecutingAssembly(), true);
                    return string.Format(sMess, sCtrl, oProp.ValMinValue);
				}					
			}

			if (oProp.ValMaxValue.Length > 0)
			{
				if (0 < CompareStringObjects(sVal, oProp.ValMaxValue, tType))
				{
					sMess = CResources.GetResourceStringFromAssembly("TextBoxValidatorMoreMax", "Vision.Forms.Resources.TxtRsrc", System.Reflection.Assembly.GetExecutingAssembly(), true);
                    return string.Format(sMess, sCtrl, oProp.ValMaxValue);
				}					
			}

	        return string.Empty;
		}

		private int CompareStringObjects(string s1, string s2, Type tType)
		{
			return CompareObjects(Convert.ChangeType(s1, tType), Convert.ChangeType(s2, tType));
		}

		
		private int CompareObjects(Object o1, Object o2)
		{
			IComparable ic1 = (IComparable) o1;
			IComparable ic2 = (IComparable) o2;
			return ic1.CompareTo(ic2);
		}
		
		/// <summary>
		/// Stores the required information
		/// about the validation for
		/// a control
		/// </summary>
		private class TextboxValidatorProvidedProperties
		{		
			public DataTypeConstants ValDataType;
			public bool ValRequired;
			public string ValRegularExpression = string.Empty;
			public string ValMinValue = string.Empty;
			public string ValMaxValue = string.Empty;
			public string ValDisplayName = string.Empty;
			public TextboxValidatorProvidedProperties ()
			{
			}
		}

		#endregion 
    }
}
