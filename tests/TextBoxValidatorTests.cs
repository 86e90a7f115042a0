/*
 * Checks a validator that attaches rules to individual controls (required, display name, data
 * type, minimum, maximum, pattern) and reports one message per control. A form-level test drives
 * it through ValidateChildren and an ErrorProvider and reads the combined summary. The theories
 * call GetErrorMessage directly through a helper that builds a single field under the invariant
 * culture.
 */
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace Vision.Forms.Tests
{
	public class TextBoxValidatorTests
	{
		[Fact]
		public void ValidatingTheFormsFieldsShowsTheirMessagesAndTheSummaryListsThemInTabOrder()
		{
			using (Form oForm = new Form())
			{
				ErrorProvider oErrors = new ErrorProvider();
				TextBoxValidator oValidator = new TextBoxValidator();
				oValidator.ErrorProvider = oErrors;
				UltraTextEditor txtAge = new UltraTextEditor { Name = "txtAge", Text = "12" };
				TextBox txtName = new TextBox { Name = "txtName" };
				ComboBox cboCode = new ComboBox { Name = "cboCode", Text = "AB-1" };
				// The controls are added as name, age, code, and the summary is expected in that
				// order. Each line gets a " - " prefix and lines are separated by a new line; the
				// combo box's text is checked against the pattern too.
				oForm.Controls.AddRange(new Control[] { txtName, txtAge, cboCode });
				oValidator.SetValRequired(txtName, true);
				oValidator.SetValDisplayName(txtName, "Name");
				oValidator.SetValDataType(txtAge, DataTypeConstants.Int32Type);
				oValidator.SetValMinValue(txtAge, "18");
				oValidator.SetValRegularExpression(cboCode, "[A-Z]{2}-[0-9]{2}");
				oForm.Show();

				oForm.ValidateChildren();
				Assert.Equal("Name is required.", oErrors.GetError(txtName));
				// With no display name set, the message uses the control's Name, here txtAge.
				Assert.Equal("txtAge must not be less than 18.", oErrors.GetError(txtAge));
				Assert.Equal(" - Name is required.\n - txtAge must not be less than 18.\n - cboCode is not in the right format.", oValidator.ValidationSummary);

				txtName.Text = "Ann";
				txtAge.Text = "30";
				// ProcessError re-checks one control. After it the summary lists only the
				// remaining failure, and a single entry carries no " - " prefix.
				oValidator.ProcessError(txtAge);
				Assert.Equal("", oErrors.GetError(txtAge));
				Assert.Equal("cboCode is not in the right format.", oValidator.ValidationSummary);
				cboCode.Text = "AB-12";
				// The summary is expected to be built from the controls' current text, so fixing
				// cboCode empties it without another call.
				Assert.Equal("", oValidator.ValidationSummary);
			}
		}

		[Fact]
		public void TheSummaryListsFieldsOfOtherContainersWithTheSameTabIndex()
		{
			TextBoxValidator oValidator = new TextBoxValidator();
			TextBox txtFirst = new TextBox { Name = "txtFirst", TabIndex = 1 };
			TextBox txtSecond = new TextBox { Name = "txtSecond", TabIndex = 1 };
			TextBox txtLast = new TextBox { Name = "txtLast", TabIndex = 2 };
			// The fields are registered in reverse order. txtFirst and txtSecond share TabIndex 1
			// and have no parent, yet both must appear, so the summary has three lines with the
			// TabIndex 2 field last.
			foreach (TextBox txtField in new[] { txtLast, txtSecond, txtFirst })
				oValidator.SetValRequired(txtField, true);
			string[] asLines = oValidator.ValidationSummary.Split('\n');
			Assert.Equal(3, asLines.Length);
			Assert.Equal(" - txtLast is required.", asLines[2]);
		}

		private static string Message(DataTypeConstants eType, string sValue, bool bRequired = false, string sRegex = "", string sMin = "", string sMax = "")
		{
			// The culture is switched to invariant for the call and restored in finally. Decimal
			// points and dates then parse the same on any machine, and an exception from the
			// validator leaves the thread's culture unchanged.
			CultureInfo oCulture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			try
			{
				TextBox txtField = new TextBox { Name = "txtField", Text = sValue };
				TextBoxValidator oValidator = new TextBoxValidator();
				oValidator.SetValDataType(txtField, eType);
				oValidator.SetValDisplayName(txtField, "Field");
				oValidator.SetValRequired(txtField, bRequired);
				oValidator.SetValRegularExpression(txtField, sRegex);
				oValidator.SetValMinValue(txtField, sMin);
				oValidator.SetValMaxValue(txtField, sMax);
				return oValidator.GetErrorMessage(txtField);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = oCulture;
			}
		}

		/// <summary>
		/// Byte and Int16 values outside their ranges count as not whole numbers. Money accepts no
		/// decimals or exactly two, so 12 and 12.50 pass but 12.5 fails. Dates must exist, so
		/// 2024-02-29 passes and 2023-02-29 does not.
		/// </summary>
		[Theory]
		[InlineData(DataTypeConstants.StringType, "any text 1.5", "")]
		[InlineData(DataTypeConstants.ByteType, "255", "")]
		[InlineData(DataTypeConstants.ByteType, "256", "Field must be a whole number.")]
		[InlineData(DataTypeConstants.Int16Type, "-32768", "")]
		[InlineData(DataTypeConstants.Int16Type, "40000", "Field must be a whole number.")]
		[InlineData(DataTypeConstants.Int32Type, "-12", "")]
		[InlineData(DataTypeConstants.Int32Type, "1.5", "Field must be a whole number.")]
		[InlineData(DataTypeConstants.Int64Type, "9000000000", "")]
		[InlineData(DataTypeConstants.Int64Type, "12a", "Field must be a whole number.")]
		[InlineData(DataTypeConstants.SingleType, "1.5", "")]
		[InlineData(DataTypeConstants.SingleType, "1/2", "Field must be a decimal number.")]
		[InlineData(DataTypeConstants.DoubleType, "-2.25E3", "")]
		[InlineData(DataTypeConstants.DoubleType, "two", "Field must be a decimal number.")]
		[InlineData(DataTypeConstants.DecimalType, "10.125", "")]
		[InlineData(DataTypeConstants.DecimalType, "1.2.3", "Field must be a decimal number.")]
		[InlineData(DataTypeConstants.DateTimeType, "2024-02-29", "")]
		[InlineData(DataTypeConstants.DateTimeType, "2023-02-29", "Field must be a date.")]
		[InlineData(DataTypeConstants.NameType, "_order2", "")]
		[InlineData(DataTypeConstants.NameType, "2order", "Field is not a valid name.")]
		[InlineData(DataTypeConstants.MoneyType, "12.50", "")]
		[InlineData(DataTypeConstants.MoneyType, "12", "")]
		[InlineData(DataTypeConstants.MoneyType, "12.5", "Field must have two digits after the decimal separator.")]
		[InlineData(DataTypeConstants.MoneyType, "twelve", "Field must be a money amount.")]
		public void EachDataTypeAcceptsItsValuesAndNamesItselfWhenItRefusesOne(DataTypeConstants eType, string sValue, string sMessage)
		{
			Assert.Equal(sMessage, Message(eType, sValue));
		}

		/// <summary>
		/// A blank value passes unless it is required. The pattern must match the whole value, so
		/// 1234 fails [0-9]{3} even with an alternative. Minimum and maximum are inclusive: 10 and
		/// 100 pass for the range 10 to 100.
		/// </summary>
		[Theory]
		[InlineData(" ", false, "", "", "", "")]
		[InlineData(" ", true, "", "", "", "Field is required.")]
		[InlineData("1234", true, "[0-9]{3}", "", "", "Field is not in the right format.")]
		[InlineData("123", true, "[0-9]{3}", "", "", "")]
		[InlineData("1234", true, "[0-9]{3}|x", "", "", "Field is not in the right format.")]
		[InlineData("9", false, "", "10", "", "Field must not be less than 10.")]
		[InlineData("10", false, "", "10", "100", "")]
		[InlineData("100", false, "", "10", "100", "")]
		[InlineData("101", false, "", "10", "100", "Field must not be greater than 100.")]
		public void RequiredFormatMinimumAndMaximumAreChecked(string sValue, bool bRequired, string sRegex, string sMin, string sMax, string sMessage)
		{
			Assert.Equal(sMessage, Message(DataTypeConstants.Int32Type, sValue, bRequired, sRegex, sMin, sMax));
		}
	}
}
