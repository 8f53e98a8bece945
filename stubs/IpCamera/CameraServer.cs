// Stand-in for an IP camera: an HTTP server on 127.0.0.1 that answers every GET with one JPEG
// snapshot (640x480), drawn for that request with a frame counter on it. Given a user name and
// password, a request without those Basic credentials gets 401 and a Basic challenge.
// Start: IpCamera.exe PORT [USER PASSWORD]; it runs until it is stopped.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace IpCamera
{
    public class CameraServer
    {
        private HttpListener listener = new HttpListener();
        private string credentials;
        private int frame = 0;

        public CameraServer(int port, string userName, string password)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            if (userName != null)
                credentials = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(userName + ":" + password));
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                HttpListenerResponse response = context.Response;
                if (credentials != null && context.Request.Headers["Authorization"] != credentials)
                {
                    response.StatusCode = 401;
                    response.AddHeader("WWW-Authenticate", "Basic realm=\"IpCamera\"");
                }
                else
                {
                    byte[] jpeg = DrawFrame(++frame);
                    response.ContentType = "image/jpeg";
                    response.ContentLength64 = jpeg.Length;
                    response.OutputStream.Write(jpeg, 0, jpeg.Length);
                }
                response.Close();
            }
        }

        private static byte[] DrawFrame(int no)
        {
            using (Bitmap bmp = new Bitmap(640, 480))
            using (Graphics graphics = Graphics.FromImage(bmp))
            using (MemoryStream stream = new MemoryStream())
            {
                graphics.Clear(Color.SteelBlue);
                graphics.DrawString("Frame " + no, new Font(FontFamily.GenericSansSerif, 36), Brushes.White, 200, 210);
                bmp.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }

        static void Main(string[] args)
        {
            new CameraServer(int.Parse(args[0]), args.Length > 2 ? args[1] : null, args.Length > 2 ? args[2] : null);
            Console.WriteLine("IP camera stand-in at http://127.0.0.1:" + args[0] + "/ (Ctrl+C stops it)");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
