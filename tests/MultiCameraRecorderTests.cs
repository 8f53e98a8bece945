/*
 * Tests the multi-camera recorder at two levels: the Camera class on its own, reading frames and
 * saving captures directly, and the F_Camera view that wraps one Camera, driven through private
 * handlers with UiTest's helpers. Program's public static methods are reached by reflection
 * through CallProgram. Settings files come from WriteSettings, and the loopback camera servers
 * supply the frames, including the logon-protected one for the credential checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MultiCameraRecorder;
using Xunit;

namespace Tests
{
    public class MultiCameraRecorderTests : UiTest
    {
        /// <summary>
        /// Looks up the Program type in Camera's assembly and invokes one of its public static
        /// methods by name with a single argument; GetMethod without binding flags finds only
        /// public members.
        /// </summary>
        private static object CallProgram(string method, object argument)
        {
            return typeof(Camera).Assembly.GetType("MultiCameraRecorder.Program").GetMethod(method).Invoke(null, new[] { argument });
        }

        /// <summary>
        /// Builds a camera with no logon, empty credentials and a 100 ms frame interval, so only
        /// URL, saving, folder, format and free-space threshold vary between tests.
        /// </summary>
        private static Camera NewCamera(string url, bool saveCapture, string path, Camera.OutputFormat format, int minFreePercentOnDisc)
        {
            return new Camera(url, false, "", "", saveCapture, path, format, 100, minFreePercentOnDisc);
        }

        [Fact]
        public void SettingsFileGivesCameraAndItsViewConnectsOnLoad()
        {
            // All nine settings are written, so every Camera property takes its value from the
            // file; SaveCapture is False, so no captures are written.
            string file = WriteSettings("camera.xml", CameraURL, "250", "True", "admin", "secret", "False", "C:/captures", "Tiff", "20");
            // CreateViews takes an array of file paths and returns a list of views; Single asserts
            // that one file gives exactly one view.
            F_Camera view = ((List<F_Camera>)CallProgram("CreateViews", new[] { file })).Single();
            Camera camera = view.ObjCamera;
            Assert.Equal(new object[] { CameraURL, 250, true, "admin", "secret", false, "C:/captures", Camera.OutputFormat.Tiff, 20 },
                new object[] { camera.SourceURL, camera.FrameInterval, camera.RequireLogon, camera.UserName, camera.Password, camera.SaveCapture, camera.PathToSaveCapture, camera.OutFormat, camera.MinFreePercentOnDisc });

            // After Show the refresh timer is already enabled, the title reads "Camera View 1",
            // and the picture box is 640x480.
            using (view)
            {
                view.Show();
                Assert.Equal("Camera View 1", view.Text);
                Assert.Equal(new Size(640, 480), Get<PictureBox>(view, "PB_view").Size);
                Assert.True(Get<Timer>(view, "T_refresh").Enabled);
            }
        }

        [Fact]
        public void MissingSettingsKeepTheEmptyCamerasValues()
        {
            // Only SourceURL is in the file; the others keep a fresh camera's values: 100 ms, no
            // saving, an empty folder, Jpeg and 10 percent.
            Camera camera = (Camera)CallProgram("ReadCamera", WriteSettings("camera.xml", CameraURL));
            Assert.Equal(new object[] { CameraURL, 100, false, "", Camera.OutputFormat.Jpeg, 10 },
                new object[] { camera.SourceURL, camera.FrameInterval, camera.SaveCapture, camera.PathToSaveCapture, camera.OutFormat, camera.MinFreePercentOnDisc });
        }

        [Fact]
        public void SettingsDialogOkAppliesAndCancelKeeps()
        {
            // The number passed to F_Camera appears in the dialog's title, "Camera Settings 2".
            using (F_Camera view = new F_Camera(2, false))
            {
                // The camera is assigned before Show and kept in a local, so later checks can tell
                // whether the view still holds that same object.
                view.ObjCamera = NewCamera(CameraURL, false, "", Camera.OutputFormat.Jpeg, 10);
                view.Show();
                Camera camera = view.ObjCamera;

                // The dialog's controls are looked up by name in its Controls collection, and
                // every one of them is changed before OK.
                WithModal<F_CameraSettings>(() => Click(view, "TSB_settings_Click"), dialog =>
                {
                    Assert.Equal("Camera Settings 2", dialog.Text);
                    Assert.Equal(CameraURL, dialog.Controls["TB_sourceURL"].Text);
                    Assert.Equal(Camera.OutputFormat.Jpeg, ((ComboBox)dialog.Controls["CB_outFormat"]).SelectedItem);
                    dialog.Controls["TB_sourceURL"].Text = LogonCameraURL;
                    ((NumericUpDown)dialog.Controls["NUD_frameInterval"]).Value = 750;
                    ((CheckBox)dialog.Controls["CB_requireLogon"]).Checked = true;
                    dialog.Controls["TB_userName"].Text = "admin";
                    dialog.Controls["TB_password"].Text = "secret";
                    ((CheckBox)dialog.Controls["CB_saveCapture"]).Checked = true;
                    dialog.Controls["TB_pathToSaveCapture"].Text = "C:/png";
                    ((ComboBox)dialog.Controls["CB_outFormat"]).SelectedItem = Camera.OutputFormat.Png;
                    ((NumericUpDown)dialog.Controls["NUD_minFreePercentOnDisc"]).Value = 25;
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                // OK writes into the existing Camera rather than replacing it, so any other holder
                // of that reference sees the new values.
                Assert.Same(camera, view.ObjCamera);
                Assert.Equal(new object[] { LogonCameraURL, 750, true, "admin", "secret", true, "C:/png", Camera.OutputFormat.Png, 25 },
                    new object[] { camera.SourceURL, camera.FrameInterval, camera.RequireLogon, camera.UserName, camera.Password, camera.SaveCapture, camera.PathToSaveCapture, camera.OutFormat, camera.MinFreePercentOnDisc });

                // Cancel after editing the URL leaves SourceURL as the OK set it.
                WithModal<F_CameraSettings>(() => Click(view, "TSB_settings_Click"), dialog =>
                {
                    dialog.Controls["TB_sourceURL"].Text = CameraURL;
                    ((Button)dialog.CancelButton).PerformClick();
                });
                Assert.Equal(LogonCameraURL, camera.SourceURL);

                // after OK the view reads from the new camera, with its credentials, into the new format
                Directory.CreateDirectory("C:/png");
                // The read happens within the click, with no pumping; exactly one out_*.png in
                // C:/png means the logon URL, its credentials and the Png format from the dialog
                // were all used.
                Click(view, "TSB_connect_Click");
                Assert.Single(Directory.GetFiles("C:/png", "out_*.png"));
            }
        }

        [Fact]
        public void CredentialsDecideTheRead()
        {
            // Arguments in order: URL, logon required, user, password, saving off, empty folder,
            // Jpeg, 100 ms interval, 10 percent free space.
            Camera camera = new Camera(LogonCameraURL, true, "admin", "secret", false, "", Camera.OutputFormat.Jpeg, 100, 10);
            Assert.NotNull(camera.ReadBmpFromCamera());
            Assert.False(camera.IsError);

            // a failed read saves nothing, and shows no box
            Directory.CreateDirectory("C:/captures");
            // Saving is switched on for the failed read, so the empty folder afterwards shows that
            // nothing is written when the read fails.
            camera.SaveCapture = true;
            camera.PathToSaveCapture = "C:/captures";
            camera.Password = "wrong";
            // ReadBmpFromCamera returns null instead of throwing and opens no modal form; the
            // failure is left in IsError and ErrorMessage.
            WithModal<Form>(() => Assert.Null(camera.ReadBmpFromCamera()), box => box.Close(), false);
            Assert.Empty(Directory.GetFiles("C:/captures"));
            Assert.True(camera.IsError);
            Assert.StartsWith("Error read image from camera", camera.ErrorMessage);
        }

        [Fact]
        public void FailedFirstReadClosesTheViewWithoutPolling()
        {
            // With true, the view reads as soon as it is shown; the URL points at loopback port 1,
            // where the test expects no camera to answer.
            using (F_Camera view = new F_Camera(1, true))
            {
                view.ObjCamera = NewCamera("http://127.0.0.1:1/", false, "", Camera.OutputFormat.Jpeg, 10);
                // The failed read must open a modal form, which is closed; afterwards the view is
                // hidden and the refresh timer is off.
                WithModal<Form>(() => view.Show(), box => box.Close());
                Assert.False(view.Visible);
                Assert.False(Get<Timer>(view, "T_refresh").Enabled);
            }
        }

        [Fact]
        public void DisconnectDuringAReadStopsPolling()
        {
            using (F_Camera view = new F_Camera(1, true))
            {
                view.ObjCamera = NewCamera(CameraURL, false, "", Camera.OutputFormat.Jpeg, 10);
                view.Show();
                // A manual tick starts a read on BW_progress, and disconnecting while it is busy
                // must still leave polling off once the worker finishes.
                Click(view, "T_refresh_Tick");
                Click(view, "TSB_disconnect_Click");
                // PumpUntil lets the worker's completion run on the UI thread before the timer
                // state is checked.
                PumpUntil(() => !Get<BackgroundWorker>(view, "BW_progress").IsBusy);
                Assert.False(Get<Timer>(view, "T_refresh").Enabled);
            }
        }

        [Fact]
        public void CapturesLandInsideTheFolderInEveryFormat()
        {
            // Each OutputFormat value gets its own folder named after it, e.g. C:/Png for Png, so
            // Single sees only that format's capture.
            foreach (Camera.OutputFormat format in Enum.GetValues(typeof(Camera.OutputFormat)))
            {
                string folder = "C:/" + format;
                Directory.CreateDirectory(folder);
                Camera camera = NewCamera(CameraURL, true, folder, format, 10);
                Assert.NotNull(camera.ReadBmpFromCamera());
                string capture = Path.GetFileName(Directory.GetFiles(folder).Single());
                Assert.StartsWith("out_", capture);
                // The extension is jpg for Jpeg and the lowercase name for the others, so Png
                // gives ".png".
                Assert.EndsWith("." + (format == Camera.OutputFormat.Jpeg ? "jpg" : format.ToString().ToLower()), capture);
                // No colon may appear anywhere in the capture's file name.
                Assert.DoesNotContain(":", capture);
            }
        }

        /// <summary>
        /// Runs once with a drive-letter path and once with a UNC share path.
        /// </summary>
        [Theory]
        [InlineData("C:/captures")]
        [InlineData(@"\\server\share")]
        public void LowFreeSpaceDeletesOnlyTheOldestCaptures(string folder)
        {
            Directory.CreateDirectory(folder);
            // Two files are placed first: one not named like a capture, and an empty
            // out_oldest.jpg written before any capture the reads make.
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "the user's own file");
            File.WriteAllText(Path.Combine(folder, "out_oldest.jpg"), "");

            // MinFreePercentOnDisc below the disk's free percentage: nothing is deleted
            Camera camera = NewCamera(CameraURL, true, folder, Camera.OutputFormat.Jpeg, 1);
            // With a 1 percent threshold the read adds its own capture and deletes nothing,
            // leaving three files.
            camera.ReadBmpFromCamera();
            Assert.Equal(3, Directory.GetFiles(folder).Length);

            // above it: the oldest capture goes, the older file that is no capture stays
            camera.MinFreePercentOnDisc = 100;
            // The next read removes out_oldest.jpg, which matches the capture name pattern, while
            // notes.txt, which does not, survives.
            camera.ReadBmpFromCamera();
            Assert.False(File.Exists(Path.Combine(folder, "out_oldest.jpg")));
            Assert.True(File.Exists(Path.Combine(folder, "notes.txt")));
        }
    }
}
