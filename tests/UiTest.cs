using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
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
    // behind the user admin with the password secret.
    public abstract class UiTest
    {
        public static readonly string CameraURL = StartCamera(null);
        public static readonly string LogonCameraURL = StartCamera("admin");

        protected UiTest()
        {
            Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName);
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        private static string StartCamera(string userName)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            new CameraServer(port, userName, "secret");
            return "http://127.0.0.1:" + port + "/snapshot.jpg";
        }

        // A settings file as F_Camera's SaveSettings writes it, values in its order
        protected static string WriteSettings(string file, params string[] values)
        {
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
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        protected static void Click(object form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        protected static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        // Runs call, and act on the modal T that call opens; act closes it
        protected static void WithModal<T>(Action call, Action<T> act) where T : Form
        {
            ExceptionDispatchInfo error = null;
            bool seen = false;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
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
            Assert.True(seen, typeof(T).Name + " was not shown");
        }

        protected static void PumpUntil(Func<bool> done)
        {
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
