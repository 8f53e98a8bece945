/*
 * Edits one camera's settings in a modal dialog. The constructor copies the given camera into the
 * controls. Clicking OK builds a new Camera from the controls into ObjCamera, and the code here
 * never writes to the passed camera. ObjCamera stays null if the dialog closes without OK.
 */
using System;
using System.Windows.Forms;

namespace MultiCameraRecorder
{
    public partial class F_CameraSettings : Form
    {
        #region PROP
        // The edited settings, in a camera of the dialog's own, set by OK
        public Camera ObjCamera { get; private set; }
        #endregion

        #region CONSRUCTOR
        public F_CameraSettings(int no, Camera camera)
        {
            InitializeComponent();

            // Appends the camera number to the designer title, as the camera view does.
            this.Text = this.Text + " " + no;

            // The combo lists every OutputFormat value, so the SelectedItem assignment below can
            // match the camera's format.
            foreach (Camera.OutputFormat format in Enum.GetValues(typeof(Camera.OutputFormat)))
            {
                CB_outFormat.Items.Add(format);
            }

            TB_sourceURL.Text = camera.SourceURL;
            // Throws ArgumentOutOfRangeException if the camera's interval is below 1 or its free
            // percent is outside the designer range of 0 to 100.
            NUD_frameInterval.Value = camera.FrameInterval;
            CB_requireLogon.Checked = camera.RequireLogon;
            TB_userName.Text = camera.UserName;
            TB_password.Text = camera.Password;
            CB_saveCapture.Checked = camera.SaveCapture;
            TB_pathToSaveCapture.Text = camera.PathToSaveCapture;
            CB_outFormat.SelectedItem = camera.OutFormat;
            NUD_minFreePercentOnDisc.Value = camera.MinFreePercentOnDisc;
        }
        #endregion

        #region EVENT HANDLING METHODS
        private void B_ok_Click(object sender, EventArgs e)
        {
            this.ObjCamera = new Camera(TB_sourceURL.Text, CB_requireLogon.Checked, TB_userName.Text, TB_password.Text, CB_saveCapture.Checked, TB_pathToSaveCapture.Text, (Camera.OutputFormat)CB_outFormat.SelectedItem, (int)NUD_frameInterval.Value, (int)NUD_minFreePercentOnDisc.Value);
        }
        #endregion
    }
}
