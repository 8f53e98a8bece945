/*
 * Wraps each setting control of the dialog in a read-write property, so a caller fills the fields
 * before showing it and reads them back after OK; the values live only in the controls.
 */
using System.Windows.Forms;

namespace CameraRecorder
{
	public partial class F_CameraSettings : Form
	{
		// constructor
		public F_CameraSettings()
		{
			InitializeComponent();
		}
		// URL of the camera's snapshot
		public string SourceURL
		{
			get { return TB_sourceURL.Text; }
			set { TB_sourceURL.Text = value; }
		}
		// timer interval in milliseconds
		public int FrameInterval
		{
			get { return (int)NUD_frameInterval.Value; }
			// Values below 1 make the NumericUpDown throw ArgumentOutOfRangeException, because the
			// designer sets its Minimum to 1.
			set { NUD_frameInterval.Value = value; }
		}
		// credentials required
		public bool RequireLogon
		{
			get { return CB_requireLogon.Checked; }
			set { CB_requireLogon.Checked = value; }
		}
		public string UserName
		{
			get { return TB_userName.Text; }
			set { TB_userName.Text = value; }
		}
		public string Password
		{
			// Returned as plain text; the box only masks it on screen.
			get { return TB_password.Text; }
			set { TB_password.Text = value; }
		}
		// save capture to jpeg files
		public bool SaveCapture
		{
			get { return CB_saveCapture.Checked; }
			set { CB_saveCapture.Checked = value; }
		}
		public string PathSaveCapture
		{
			get { return TB_pathSaveCapture.Text; }
			set { TB_pathSaveCapture.Text = value; }
		}
	}
}
