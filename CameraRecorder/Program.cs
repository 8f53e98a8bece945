using System;
using System.Windows.Forms;

namespace CameraRecorder
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Visual styles must be enabled before any form is created.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// Blocks until the main form closes.
			Application.Run(new F_Main());
		}
	}
}
