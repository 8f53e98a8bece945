using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace MultiCameraRecorder
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application: MultiCameraRecorder.exe [settings.xml ...]
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Visual styles must be enabled before any form is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            List<F_Camera> views = CreateViews(args);
            int openViews = views.Count;
            foreach (F_Camera view in views)
            {
                // The program ends when the last view is closed.
                view.FormClosed += (sender, e) => { if (--openViews == 0) Application.ExitThread(); };
                view.Show();
            }

            // A view that fails to connect on load has closed already.
            if (openViews > 0)
            {
                Application.Run();
            }
        }

        // One view for each settings file, numbered in argument order, that connects when it
        // loads; with no file, one view with no camera.
        public static List<F_Camera> CreateViews(string[] settingsFiles)
        {
            List<F_Camera> views = new List<F_Camera>();
            for (int i = 0; i < settingsFiles.Length; i++)
            {
                F_Camera view = new F_Camera(i + 1, true);
                view.ObjCamera = ReadCamera(settingsFiles[i]);
                views.Add(view);
            }

            if (views.Count == 0)
            {
                views.Add(new F_Camera(1, false));
            }

            return views;
        }

        // Reads a settings file as TSB_saveSettings writes it: each value is the namespace of its
        // element. A missing element keeps the value of the empty camera that F_Camera_Load gives.
        public static Camera ReadCamera(string xmlFile)
        {
            Camera camera = new Camera(string.Empty, false, string.Empty, string.Empty, false, string.Empty, Camera.OutputFormat.Jpeg, 100, 10);
            XmlTextReader textReader = new XmlTextReader(xmlFile);
            // No external entities or DTDs are fetched while reading the file.
            textReader.XmlResolver = null;

            while (textReader.Read())
            {
                if (textReader.NodeType == XmlNodeType.Element)
                {
                    string value = textReader.NamespaceURI;
                    switch (textReader.Name)
                    {
                        case "SourceURL": camera.SourceURL = value; break;
                        case "FramePerMinute": camera.FrameInterval = int.Parse(value); break;
                        case "RequireLogon": camera.RequireLogon = bool.Parse(value); break;
                        case "UserName": camera.UserName = value; break;
                        case "Password": camera.Password = value; break;
                        case "SaveCapture": camera.SaveCapture = bool.Parse(value); break;
                        case "PathSaveCapture": camera.PathToSaveCapture = value; break;
                        case "OutputFormat": camera.OutFormat = (Camera.OutputFormat)Enum.Parse(typeof(Camera.OutputFormat), value); break;
                        case "MinFreePercentOnDisc": camera.MinFreePercentOnDisc = int.Parse(value); break;
                    }
                }
            }

            textReader.Close();
            return camera;
        }
    }
}
