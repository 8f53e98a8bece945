/*
 * Shows one camera's frames in a window and lets the user connect, disconnect, edit the camera
 * settings and save them to an XML file. Connecting reads one frame on the UI thread to size the
 * window, then starts a timer whose interval comes from the camera. Each tick stops the timer,
 * starts a background read into the shared image field and puts the latest frame on screen; the
 * completion handler clears the busy flag and restarts the timer, so reads never overlap.
 * Disconnecting stops the timer and closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace MultiCameraRecorder
{
    public partial class F_Camera : Form
    {
        #region VAR
        /// <summary>
        /// Camera number, appended to the window title and passed to the settings dialog.
        /// </summary>
        private int no;
        private Camera objCamera;
        /// <summary>
        /// Written by the background worker and read on the UI thread in the tick handler; it is
        /// null until the first background read completes, so the first tick shows an empty picture
        /// box.
        /// </summary>
        private Image image = null;
        /// <summary>
        /// Set in the tick handler and cleared on completion, so RunWorkerAsync is never called
        /// while the worker is still running, which BackgroundWorker would reject with an
        /// exception.
        /// </summary>
        private bool isBusy = false;
        /// <summary>
        /// Stays 300 by 300 until a connect succeeds, then holds the window size that shows the
        /// frame at its own pixel size.
        /// </summary>
        private Size originalSize = new Size(300, 300);
        /// <summary>
        /// Connecting waits for Load, so a camera assigned through ObjCamera after construction but
        /// before the form loads is the one that gets connected.
        /// </summary>
        private bool isConnectToLoad = false;
        #endregion

        #region PROP
        public int No
        {
            get { return no; }
            set { no = value; }
        }
        public Camera ObjCamera
        {
            get { return objCamera; }
            set { objCamera = value; }
        }
        #endregion

        #region CONSRUCTOR
        public F_Camera(int no, bool connectToLoad)
        {
            InitializeComponent();

            if (connectToLoad)
            {
                isConnectToLoad = true;
            }

            No = no;

            // For example, number 3 gives the title "Camera View 3".
            this.Text = this.Text + " " + No;
        }
        #endregion

        #region EVENT HANDLING METHODS
        /// <summary>
        /// The dialog works on the current camera; only OK copies its nine values back, field by
        /// field. The refresh timer keeps its old interval until the next connect, since only
        /// CameraConnect sets it.
        /// </summary>
        private void TSB_settings_Click(object sender, EventArgs e)
        {
            F_CameraSettings f_CameraSettings = new F_CameraSettings(No, ObjCamera);
            DialogResult drResoult = f_CameraSettings.ShowDialog();

            if (drResoult == DialogResult.OK)
            {
                this.ObjCamera.SourceURL = f_CameraSettings.ObjCamera.SourceURL;
                this.ObjCamera.FrameInterval = f_CameraSettings.ObjCamera.FrameInterval;
                this.ObjCamera.RequireLogon = f_CameraSettings.ObjCamera.RequireLogon;
                this.ObjCamera.UserName = f_CameraSettings.ObjCamera.UserName;
                this.ObjCamera.Password = f_CameraSettings.ObjCamera.Password;
                this.ObjCamera.SaveCapture = f_CameraSettings.ObjCamera.SaveCapture;
                this.ObjCamera.PathToSaveCapture = f_CameraSettings.ObjCamera.PathToSaveCapture;
                this.ObjCamera.OutFormat = f_CameraSettings.ObjCamera.OutFormat;
                this.ObjCamera.MinFreePercentOnDisc = f_CameraSettings.ObjCamera.MinFreePercentOnDisc;
            }
        }
        private void F_Camera_Load(object sender, EventArgs e)
        {
            // Without an assigned camera a default one with empty strings and false flags is
            // created, so the other handlers can read ObjCamera without a null check.
            if (this.ObjCamera == null)
            {
                this.ObjCamera = new Camera(string.Empty, false, string.Empty, string.Empty, false, string.Empty, Camera.OutputFormat.Jpeg, 100, 10);
            }

            if (isConnectToLoad)
            {
                this.CameraConnect();
            }
        }
        private void TSB_connect_Click(object sender, EventArgs e)
        {
            this.CameraConnect();
        }
        private void TSB_disconnect_Click(object sender, EventArgs e)
        {
            this.CameraDisconnect();
        }
        private void T_refresh_Tick(object sender, EventArgs e)
        {
            if (!isBusy)
            {
                // Stopping the timer before the read starts means no tick fires while a frame is
                // being fetched; the completion handler restarts it.
                this.T_refresh.Stop();
                isBusy = true;
                BW_progress.RunWorkerAsync();
                // The frame it replaces is released, unless it is the same one again.
                Image oldImage = PB_view.Image;
                PB_view.Image = image;
                if (oldImage != null && oldImage != PB_view.Image)
                {
                    oldImage.Dispose();
                }
                PB_view.Refresh();
            }
        }
        private void BW_progress_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; the frame is kept in the field rather than in e.Result
            // and is picked up by the next tick.
            image = this.ObjCamera.ReadBmpFromCamera();
        }
        private void BW_progress_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Clearing isBusy and restarting the timer here means the next tick waits until the
            // previous read has finished. Reads are therefore spaced by FrameInterval plus however
            // long a read takes. After a disconnect, which has closed the form, the timer stays
            // stopped.
            isBusy = false;
            if (!this.IsDisposed)
            {
                this.T_refresh.Start();
            }
        }

        private void TSB_setOrginalSize_Click(object sender, EventArgs e)
        {
            // A maximized window is first returned to normal, so the stored size is applied to the
            // window.
            if (WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
            }

            this.Size = originalSize;
        }

        private void TSB_saveSettings_Click(object sender, EventArgs e)
        {
            // Uses the same rule as CameraConnect: a source URL must be set and FrameInterval must
            // exceed 1, so an interval of 0 or 1 is refused.
            if ((!string.IsNullOrEmpty(this.ObjCamera.SourceURL)) && (this.ObjCamera.FrameInterval > 1))
            {
                SaveFileDialog fileDialog = new SaveFileDialog();
                fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                fileDialog.Filter = "Config Files (*.xml)|*.xml";

                if (fileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // A null encoding makes the writer produce UTF-8.
                    XmlTextWriter textWriter = new XmlTextWriter(fileDialog.FileName, null);

                    textWriter.WriteStartDocument();
                    // The explicit newlines and three-space indents put each element on its own
                    // line, since the writer is not set to indent.
                    textWriter.WriteWhitespace(Environment.NewLine);
                    textWriter.WriteComment("Simple IP Camera Recorder - file settings");
                    textWriter.WriteWhitespace(Environment.NewLine);
                    textWriter.WriteStartElement("CameraSettings");
                    textWriter.WriteWhitespace(Environment.NewLine);
                    textWriter.WriteWhitespace("   ");
                    textWriter.WriteStartElement("SourceURL", this.ObjCamera.SourceURL);
                    textWriter.WriteEndElement();
                    textWriter.WriteWhitespace(Environment.NewLine);
                    textWriter.WriteWhitespace("   ");
                    textWriter.WriteStartElement("FramePerMinute", this.ObjCamera.FrameInterval.ToString());
                    textWriter.WriteEndElement();
                    textWriter.WriteWhitespace(Environment.NewLine);
                    textWriter.WriteWhitespace("   ");
                    textWriter.WriteStartElement("RequireLogon", this.ObjCamera.RequireLogon.ToString());
                    textWriter.WriteEndElement();
                    textWriter.WriteWhitespace(Environment.NewLine);
                    textWriter.WriteWhitespace("   ");
                    textWriter.WriteStartElement("UserName", this.ObjCamera.UserName);
                    textWriter.WriteEndElement();
                    textWriter.WriteWhitespace(Environment.NewLine);
                    textWriter.WriteWhitespace("   ");
                    textWriter.WriteStartElement("Password", this.ObjCamera.Password);
                    textWriter.WriteEndElement();
                    textWriter.WriteWhitespace(Environment.NewLine);
                    textWriter.WriteWhitespace("   ");
                    textWriter.WriteStartElement("SaveCapture", this.ObjCamera.SaveCapture.ToString());
                    textWriter.WriteEndElement();
                    textWriter.WriteWhitespace(Environment.NewLine);
                    textWriter.WriteWhitespace("   ");
                    textWriter.WriteStartElement("PathSaveCapture", this.ObjCamera.PathToSaveCapture);
                    textWriter.WriteEndElement();
                    textWriter.WriteWhitespace(Environment.NewLine);
                    textWriter.WriteWhitespace("   ");
                    textWriter.WriteStartElement("OutputFormat", this.ObjCamera.OutFormat.ToString());
                    textWriter.WriteEndElement();
                    textWriter.WriteWhitespace(Environment.NewLine);
                    textWriter.WriteWhitespace("   ");
                    textWriter.WriteStartElement("MinFreePercentOnDisc", this.ObjCamera.MinFreePercentOnDisc.ToString());
                    textWriter.WriteEndElement();
                    textWriter.WriteWhitespace(Environment.NewLine);
                    // WriteEndDocument also closes the still-open CameraSettings element before
                    // the file is closed.
                    textWriter.WriteEndDocument();
                    textWriter.Close();
                }

            }
            else
            {
                MessageBox.Show("Cannot save, becouse SourceUrl and/or IntervalFrame is empty\nPlease first corretly fill settings fields", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        #region PRIVATE METHODS
        /// <summary>
        /// Does nothing when no camera is set. Timer.Interval is in milliseconds, so FrameInterval
        /// is used as a millisecond delay between reads.
        /// </summary>
        private void CameraConnect()
        {
            if (this.ObjCamera != null)
            {
                if ((!string.IsNullOrEmpty(this.ObjCamera.SourceURL)) && (this.ObjCamera.FrameInterval > 1))
                {
                    this.T_refresh.Interval = this.ObjCamera.FrameInterval;

                    // This first read is synchronous and blocks the UI until the camera answers;
                    // only the frame's size is used.
                    Bitmap tempBitmap = this.ObjCamera.ReadBmpFromCamera();

                    if (tempBitmap != null)
                    {
                        // The form grows or shrinks by the gap between frame and picture box, so
                        // the anchored picture box ends up the frame's size; for example a
                        // 640-pixel-wide frame and a 469-pixel-wide box widen the form by 171
                        // pixels.
                        this.Width = this.Width + (tempBitmap.Width - PB_view.Width);
                        this.Height = this.Height + (tempBitmap.Height - PB_view.Height);

                        originalSize.Width = this.Width;
                        originalSize.Height = this.Height;
                        // The bitmap is disposed here because only its dimensions were needed.
                        tempBitmap.Dispose();

                        this.T_refresh.Start();
                    }
                    else
                    {
                        MessageBox.Show("Can't read stream from SourceURL, disconnect...", "Waring", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // A failed first read closes the form through CameraDisconnect.
                        this.CameraDisconnect();
                    }
                }
                else
                {
                    MessageBox.Show("SourceURL or IntervalFrame is empty, please first fill camera settings!", "Waring", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
        
        /// <summary>
        /// CancelAsync only requests cancellation; DoWork does not check it, so a read already
        /// running finishes and then reaches the completion handler.
        /// </summary>
        private void CameraDisconnect()
        {
            this.T_refresh.Stop();
            this.BW_progress.CancelAsync();
            this.Close();
        }
        #endregion
    }
}
