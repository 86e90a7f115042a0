using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Vision.Forms.Tests
{
	/// <summary>
	/// Helpers that act as the user: find open windows and controls, press buttons, wait.
	/// </summary>
	internal static class UiTest
	{
		/// <summary>
		/// Runs dAction on the first open form that dMatch accepts, from a timer, so that it can act on
		/// a modal dialog the test is about to show.
		/// </summary>
		public static void WhenShown(Func<Form, bool> dMatch, Action<Form> dAction)
		{
			Timer oTimer = new Timer();
			oTimer.Interval = 50;
			oTimer.Tick += delegate
			{
				Form oForm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && dMatch(f));
				if (oForm != null)
				{
					oTimer.Dispose();
					dAction(oForm);
				}
			};
			oTimer.Start();
		}

		public static void ClickWhenShown(string sFormType, string sButtonText)
		{
			WhenShown(f => f.GetType().Name == sFormType, f => Find<Button>(f, b => b.Visible && b.Text == sButtonText).PerformClick());
		}

		public static T Find<T>(Control oParent, Func<T, bool> dMatch) where T : Control
		{
			foreach (Control oControl in oParent.Controls)
			{
				T oFound = oControl as T;
				if (oFound != null && dMatch(oFound))
				{
					return oFound;
				}
				oFound = Find(oControl, dMatch);
				if (oFound != null)
				{
					return oFound;
				}
			}
			return null;
		}

		public static object Field(object oObject, string sName)
		{
			return oObject.GetType().GetField(sName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(oObject);
		}

		/// <summary>
		/// Pumps messages until dDone holds or a few seconds have passed.
		/// </summary>
		public static bool WaitFor(Func<bool> dDone)
		{
			Stopwatch oWatch = Stopwatch.StartNew();
			while (!dDone() && oWatch.ElapsedMilliseconds < 5000)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
			return dDone();
		}

		/// <summary>
		/// Points BROWSER at tests/browser.sh, which records each URL it is started with in a fresh log.
		/// </summary>
		public static string UseRecordingBrowser()
		{
			string sLog = Path.GetTempFileName();
			File.Delete(sLog);
			string sScript = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "browser.sh");
			Environment.SetEnvironmentVariable("BROWSER", sScript);
			Environment.SetEnvironmentVariable("BROWSER_LOG", sLog);
			return sLog;
		}

		public static string RecordedUrl(string sLog)
		{
			WaitFor(() => File.Exists(sLog) && File.ReadAllText(sLog).Length > 0);
			return File.ReadAllText(sLog).Trim();
		}
	}
}
