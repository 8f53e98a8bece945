/*
 * Gives every UI test its setup and helpers: two loopback camera servers started once per run, a
 * fresh working folder and culture per test, settings files, reflection access to forms' private
 * members, and ways to handle modal dialogs and wait on the message loop. Test parallelization is
 * off for the assembly because the constructor changes process-wide state such as the current
 * directory and default culture. WithModal and PumpUntil both rely on the Windows Forms message
 * loop: a modal dialog's own loop, or DoEvents, is what lets their timer ticks and posted
 * callbacks run.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using IpCamera;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Each test runs in a new working folder (the disk C: of the WMI stand-in), in the invariant
    // culture, with the camera stand-in serving on free ports: CameraURL open, LogonCameraURL
    // behind the user admin with the password secret. A control used from another thread throws,
    // as under a debugger.
    public abstract class UiTest
    {
        /// <summary>
        /// Static initializers start both servers once per run; both use the password secret, and
        /// only the second is started with the user admin.
        /// </summary>
        public static readonly string CameraURL = StartCamera(null);
        public static readonly string LogonCameraURL = StartCamera("admin");

        protected UiTest()
        {
            // A random folder under the temp path becomes the current directory, so relative files
            // such as cameraSettings.xml start out absent in each test.
            Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName);
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            // A WindowsFormsSynchronizationContext lets BackgroundWorker completions and other
            // posted work come back to this thread, where the message loop runs them.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // With this on, touching a control from another thread throws
            // InvalidOperationException.
            Control.CheckForIllegalCrossThreadCalls = true;
        }

        private static int FreePort()
        {
            // Binding port 0 lets the OS pick a free port; the listener is stopped right away and
            // only the number is returned.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static string StartCamera(string userName)
        {
            int port = FreePort();
            new CameraServer(port, userName, "secret");
            // The returned URL names /snapshot.jpg on the chosen port.
            return "http://127.0.0.1:" + port + "/snapshot.jpg";
        }

        // A camera that answers every request with a width x height JPEG of noise, which stays
        // large when compressed
        protected static string StartNoiseCamera(int width, int height)
        {
            byte[] jpeg;
            using (Bitmap bmp = new Bitmap(width, height))
            using (MemoryStream stream = new MemoryStream())
            {
                // Random bytes are written straight into the locked 32-bit pixels, alpha included;
                // Stride times height covers the whole buffer, row padding and all.
                BitmapData data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                byte[] noise = new byte[data.Stride * height];
                // Seed 1 makes the noise, and so the served JPEG, the same on every run.
                new Random(1).NextBytes(noise);
                Marshal.Copy(noise, 0, data.Scan0, noise.Length);
                bmp.UnlockBits(data);
                bmp.Save(stream, ImageFormat.Jpeg);
                jpeg = stream.ToArray();
            }
            HttpListener listener = new HttpListener();
            string url = "http://127.0.0.1:" + FreePort() + "/";
            listener.Prefixes.Add(url);
            listener.Start();
            // The thread answers every request, whatever its path, with the same bytes and never
            // ends; IsBackground keeps it from holding the process open.
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerResponse response = listener.GetContext().Response;
                    response.OutputStream.Write(jpeg, 0, jpeg.Length);
                    response.Close();
                }
            }) { IsBackground = true }.Start();
            return url;
        }

        // A settings file as F_Camera's SaveSettings writes it, values in its order
        protected static string WriteSettings(string file, params string[] values)
        {
            // Value i goes into element names[i], so values must follow this order and may stop
            // early; more than nine values would index past the array.
            string[] names = { "SourceURL", "FramePerMinute", "RequireLogon", "UserName", "Password", "SaveCapture", "PathSaveCapture", "OutputFormat", "MinFreePercentOnDisc" };
            string xml = "<?xml version=\"1.0\"?>\n<!--Simple IP Camera Recorder - file settings-->\n<CameraSettings>\n";
            for (int i = 0; i < values.Length; i++)
                xml += "   <" + names[i] + " xmlns=\"" + values[i] + "\" />\n";
            File.WriteAllText(file, xml + "</CameraSettings>\n");
            return Path.GetFullPath(file);
        }

        // Calls a private handler or method of a form
        protected static object Call(object target, string method, params object[] args)
        {
            try
            {
                // Only non-public instance methods are found; an unknown name makes GetMethod
                // return null, and the call then throws NullReferenceException.
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrowing the inner exception through ExceptionDispatchInfo keeps its own type
                // and stack trace, so tests see the handler's exception rather than the reflection
                // wrapper.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        protected static void Click(object form, string handler)
        {
            // The form is passed as sender with empty event arguments, the usual handler
            // signature.
            Call(form, handler, form, EventArgs.Empty);
        }

        protected static T Get<T>(object target, string field)
        {
            // Reads a non-public instance field by name and casts it; a wrong T throws
            // InvalidCastException.
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        // Runs call, and act on the modal T that call opens; act closes it. With shown false, call
        // must open none.
        protected static void WithModal<T>(Action call, Action<T> act, bool shown = true) where T : Form
        {
            ExceptionDispatchInfo error = null;
            bool seen = false;
            // A Windows Forms timer ticks only while messages are pumped, here by the modal
            // dialog's own loop or by DoEvents inside call.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // Any visible modal T qualifies and the first found is taken; stopping the timer
                // makes act run at most once.
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal && f.Visible);
                if (dialog == null)
                    return;
                timer.Stop();
                seen = true;
                try
                {
                    act(dialog);
                }
                catch (Exception ex)
                {
                    error = ExceptionDispatchInfo.Capture(ex);
                    // When act fails, the dialog is cancelled so ShowDialog returns and call can
                    // finish; the exception is rethrown afterwards.
                    dialog.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
            try
            {
                call();
            }
            finally
            {
                timer.Dispose();
            }
            if (error != null)
                error.Throw();
            // Both directions are checked: no dialog fails when one was expected, and a dialog
            // that appeared fails when shown is false.
            Assert.True(seen == shown, typeof(T).Name + (shown ? " was not shown" : " was shown"));
        }

        protected static void PumpUntil(Func<bool> done)
        {
            // Spins the message loop every 10 ms for up to 20 seconds; the final assertion fails
            // if done is still false then.
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }
    }
}
