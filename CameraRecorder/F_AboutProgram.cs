/*
 * Shows a fixed-size About dialog whose version label is filled from the running assembly when the
 * dialog is constructed.
 */
using System.Reflection;
using System.Windows.Forms;

namespace CameraRecorder
{
	public partial class F_AboutProgram : Form
	{
		// constructor
		public F_AboutProgram()
		{
			InitializeComponent();
			// show the assembly's version
			L_version.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
		}
	}
}
