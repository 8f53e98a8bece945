/*
 * Drives the single-camera recorder's main form F_Main through its private handlers and fields,
 * using UiTest's reflection helpers, a settings file in the test's working folder, and the
 * loopback camera servers. Each test creates the form, shows it, then clicks menu items or timer
 * ticks by handler name. WithModal catches the dialogs those clicks open, and PumpUntil spins the
 * message loop until the fetches finish. The settings file is written before F_Main is created,
 * and the timer interval read right after Show already reflects it.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CameraRecorder;
using Xunit;

namespace Tests
{
    public class CameraRecorderTests : UiTest
    {
        [Fact]
        public void MainFormStarts()
        {
            using (F_Main main = new F_Main())
            {
                main.Show();
                Assert.True(main.Visible);
                Assert.Equal("Simple IP Camera Recorder", main.Text);
                Assert.Equal(new[] { "&File", "&Help" }, main.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
                // Before any connection the status label holds the literal text "null".
                Assert.Equal("null", Get<ToolStripStatusLabel>(main, "TSSL_statusLabel").Text);
            }
        }

        [Fact]
        public void SettingsFileReachesTimerAndDialog_OkHandsBackAndCancelKeeps()
        {
            // Seven values fill the elements SourceURL through PathSaveCapture; the second, 250,
            // goes into an element named FramePerMinute yet is read back as the timer's Interval.
            WriteSettings("cameraSettings.xml", CameraURL, "250", "True", "admin", "secret", "True", "C:/captures");
            using (F_Main main = new F_Main())
            {
                main.Show();
                Assert.Equal(250, Get<Timer>(main, "T_timer").Interval);

                // The dialog must open modally from the menu handler, and the first assertion
                // shows it is filled with every value from the file.
                WithModal<F_CameraSettings>(() => Click(main, "TSMI_cameraSettings_Click"), dialog =>
                {
                    Assert.Equal(new object[] { CameraURL, 250, true, "admin", "secret", true, "C:/captures" },
                        new object[] { dialog.SourceURL, dialog.FrameInterval, dialog.RequireLogon, dialog.UserName, dialog.Password, dialog.SaveCapture, dialog.PathSaveCapture });
                    dialog.SourceURL = LogonCameraURL;
                    dialog.FrameInterval = 500;
                    dialog.SaveCapture = false;
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                // After OK the main form's private fields and its timer take the edited values.
                Assert.Equal(LogonCameraURL, Get<string>(main, "sourceURL"));
                Assert.Equal(500, Get<Timer>(main, "T_timer").Interval);
                Assert.False(Get<bool>(main, "saveCapture"));

                // shown captures what the second dialog starts with: 500 rather than the file's
                // 250 shows the dialog is filled from the form's current state, not reread from
                // disk.
                int shown = 0;
                WithModal<F_CameraSettings>(() => Click(main, "TSMI_cameraSettings_Click"), dialog =>
                {
                    shown = dialog.FrameInterval;
                    dialog.SourceURL = "http://127.0.0.1:1/";
                    dialog.FrameInterval = 900;
                    ((Button)dialog.CancelButton).PerformClick();
                });
                // Cancel discards both edits, so the URL and the interval stay as the first OK
                // left them.
                Assert.Equal(500, shown);
                Assert.Equal(LogonCameraURL, Get<string>(main, "sourceURL"));
                Assert.Equal(500, Get<Timer>(main, "T_timer").Interval);
            }
        }

        [Fact]
        public void AboutProgramShowsNameAndVersion()
        {
            using (F_Main main = new F_Main())
            {
                main.Show();
                // The dialog and its label texts are copied out inside the callback so they can be
                // checked after ShowDialog has returned.
                F_AboutProgram about = null;
                string[] texts = null;
                WithModal<F_AboutProgram>(() => Click(main, "TSMI_aboutProgram_Click"), dialog =>
                {
                    about = dialog;
                    texts = dialog.Controls.OfType<Label>().Select(l => l.Text).ToArray();
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                Assert.Contains("Simple IP Camera Recorder", texts);
                Assert.Contains("Version " + typeof(F_Main).Assembly.GetName().Version, texts);
                // Accepting closes the About box, so it is no longer visible.
                Assert.False(about.Visible);
            }
        }

        [Fact]
        public void ConnectAndRecordShowsStampedFrameAndSavesJpegUnderC()
        {
            // The capture folder has to exist beforehand; the settings turn saving on, with no
            // logon and a 100 ms interval.
            Directory.CreateDirectory("C:/captures");
            WriteSettings("cameraSettings.xml", CameraURL, "100", "False", "", "", "True", "C:/captures");
            using (F_Main main = new F_Main())
            {
                main.Show();
                PictureBox view = Get<PictureBox>(main, "PB_view");
                ToolStripStatusLabel status = Get<ToolStripStatusLabel>(main, "TSSL_statusLabel");
                // shown is false, so connecting and recording must open no modal form, while
                // PumpUntil keeps the message loop running until the status reports a refresh and
                // at least one out_*.jpg file is on disk.
                WithModal<Form>(() =>
                {
                    Click(main, "TSMI_connect_Click");
                    PumpUntil(() => status.Text.StartsWith("Refresh date") && Directory.GetFiles("C:/captures", "out_*.jpg").Any());
                }, box => box.Close(), false);
                Click(main, "TSMI_disconnect_Click");

                Bitmap frame = (Bitmap)view.Image;
                // The camera's 640x480 frame reaches the view at its own size.
                Assert.Equal(new Size(640, 480), frame.Size);
                // the time is stamped over a black box at the top left
                Assert.Contains(Color.Black.ToArgb(), Enumerable.Range(2, 285).Select(x => frame.GetPixel(x, 3).ToArgb()));
                // The saved capture has the frame's size too; the first file matching out_*.jpg is
                // the one checked.
                Assert.Equal(new Size(640, 480), Image.FromFile(Directory.GetFiles("C:/captures", "out_*.jpg")[0]).Size);
            }
        }

        [Fact]
        public void ConnectWhileAFetchRunsWaitsForIt()
        {
            // Only the URL and a 100 ms interval are written; the other settings stay unset.
            WriteSettings("cameraSettings.xml", CameraURL, "100");
            using (F_Main main = new F_Main())
            {
                main.Show();
                // A manual tick starts a fetch; disconnecting and connecting again, then ticking,
                // starts a second fetch while the first may still run. The test passes if none of
                // these calls throws and an image reaches the view within PumpUntil's 20 seconds.
                Click(main, "TSMI_connect_Click");
                Click(main, "T_timer_Tick");
                Click(main, "TSMI_disconnect_Click");
                Click(main, "TSMI_connect_Click");
                Click(main, "T_timer_Tick");
                PumpUntil(() => Get<PictureBox>(main, "PB_view").Image != null);
            }
        }

        [Fact]
        public void FrameLargerThanTheFirstBufferIsRead()
        {
            // The noise camera's JPEG stays large after compression, and the settings file holds
            // only its URL.
            WriteSettings("cameraSettings.xml", StartNoiseCamera(640, 480));
            using (F_Main main = new F_Main())
            {
                main.Show();
                Bitmap frame = null;
                // CameraReadBmp is called directly, outside any timer, and must open no modal form
                // while reading the 640x480 frame.
                WithModal<Form>(() => frame = (Bitmap)Call(main, "CameraReadBmp"), box => box.Close(), false);
                Assert.Equal(new Size(640, 480), frame.Size);
            }
        }

        [Fact]
        public void FailedRunIsShownAndClosesTheConnection()
        {
            // a capture folder without a drive letter fails the free space check
            WriteSettings("cameraSettings.xml", CameraURL, "100", "False", "", "", "True", "captures");
            using (F_Main main = new F_Main())
            {
                main.Show();
                ToolStripStatusLabel status = Get<ToolStripStatusLabel>(main, "TSSL_statusLabel");
                // Here a modal form is required: the failure is reported in one, which the
                // callback closes, while PumpUntil waits for the status to read "Connection
                // closed".
                WithModal<Form>(() =>
                {
                    Click(main, "TSMI_connect_Click");
                    PumpUntil(() => status.Text == "Connection closed");
                }, box => box.Close());
                // After the failed run the polling timer is left disabled.
                Assert.False(Get<Timer>(main, "T_timer").Enabled);
            }
        }
    }
}
