/*
 * Starts the example: it enables visual styles, then runs the main window on an STA thread until
 * that window closes.
 */
using System;
using System.Windows.Forms;

namespace Vision.Forms.Example
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}
	}
}
