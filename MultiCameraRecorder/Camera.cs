/*
 * Fetches single still frames from an HTTP camera URL, stamps the current date and time on them,
 * and, when SaveCapture is set, writes each frame to PathToSaveCapture as a timestamped file.
 * ReadBmpFromCamera downloads and decodes the image, then hands it to SaveCaptureToFile, which
 * picks a format-specific saver. Each saver first runs CheckFreeSpace, which may delete the oldest
 * "out_" captures when free space drops below MinFreePercentOnDisc percent, and then writes the
 * file. Failures are reported through IsError and ErrorMessage instead of being thrown to the
 * caller, except that file-write errors also pop up a message box.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Windows.Forms;
using System.Drawing.Text;

namespace MultiCameraRecorder
{
    // Class of video tracking object
    public class Camera
    {
        //===============================================    
        // PROPERTIES    

        // URL to frame
        public string SourceURL { get; set; }
        // Credentilas required
        public bool RequireLogon { get; set; }
        // User name
        public string UserName { get; set; }
        // Password
        public string Password { get; set; }
        // Save capture to image file
        public bool SaveCapture { get; set; }
        // Path to save capture
        public string PathToSaveCapture { get; set; }

        // error message
        public string ErrorMessage { get; set; }

        // Time period between capture to the disk
        public int FrameInterval { get; set; }

        // File Output Format
        public OutputFormat OutFormat = OutputFormat.Jpeg;

        // Min Free Space on Disk Limit
        public int MinFreePercentOnDisc { get; set; }

        // Error State
        public bool IsError = false;


        /// <summary>
        /// Chooses both the file extension and the System.Drawing ImageFormat used when a capture
        /// is written; each value has its own pair of saver methods.
        /// </summary>
        public enum OutputFormat
        {
            Jpeg,
            Bmp,
            Png,
            Gif,
            Tiff
        }


        //===============================================    
        // CLASS CONSTRUCTOR    
        public Camera(string _sourceURL, bool _requireLogon, string _userName, string _password, bool _saveCapture, string _pathToSaveCapture, OutputFormat _outFormat, int _frameInterval, int _minFreePercentOnDisc)
        {
            // Arguments are stored as given, with no checks; CheckFreeSpace later parses
            // PathToSaveCapture and expects either a drive-letter path such as C:\captures or a
            // UNC path such as \\server\share\folder.
            this.SourceURL = _sourceURL;
            this.RequireLogon = _requireLogon;
            this.UserName = _userName;
            this.Password = _password;
            this.SaveCapture = _saveCapture;
            this.PathToSaveCapture = _pathToSaveCapture;
            this.OutFormat = _outFormat;
            this.FrameInterval = _frameInterval;
            this.MinFreePercentOnDisc = _minFreePercentOnDisc;
        }


        //===============================================    
        // METHOD    

        // Read image from camera
        public System.Drawing.Bitmap ReadBmpFromCamera()
        {
            // Stays null if the request or the decode fails, which is what the caller then
            // receives and what stops the save step below.
            Bitmap oBmp = null;
            try
            {                
                // The buffer starts at 100000 bytes and grows as needed, so this starting size
                // does not limit the image size.
                Byte[] oBuffer = new Byte[100000];
                int iBytesRead;
                int iTotBytes = 0;

                HttpWebRequest oRequest = (HttpWebRequest)HttpWebRequest.Create(this.SourceURL);

                if (RequireLogon)
                {
                    // Add Credentials to the HTTP request
                    oRequest.Credentials = new NetworkCredential(this.UserName, this.Password);
                }

                // Get Response from the camera
                WebResponse oResponse = oRequest.GetResponse(); 
                Stream oStream = oResponse.GetResponseStream();

                // Read image
                while (true)
                {
                    // Each Read asks for up to 1000 bytes at offset iTotBytes, so at least 1000
                    // bytes must be free first; e.g. with 100000 allocated and 99500 filled, only
                    // 500 remain, so the buffer doubles to 200000 before reading.
                    if (oBuffer.Length - iTotBytes < 1000)
                    {
                        Array.Resize(ref oBuffer, oBuffer.Length * 2);
                    }
                    // Read returns 0 only at the end of the response stream, so the loop collects
                    // the whole body however many bytes each call delivers.
                    if ((iBytesRead = oStream.Read(oBuffer, iTotBytes, 1000)) == 0)
                    {
                        break;
                    }
                    iTotBytes += iBytesRead;
                }
                // The response can be closed before decoding because the whole body is already in
                // oBuffer.
                oResponse.Close();

                // Convert to Bmp type
                oBmp = (Bitmap)Bitmap.FromStream(new MemoryStream(oBuffer, 0, iTotBytes));

                // Add date to image
                Graphics oGraphics;
                // Graphics.FromImage throws for images with an indexed pixel format; in that case
                // the catch runs while oBmp still holds the decoded frame, so that frame is
                // returned and may be saved even though IsError is true.
                oGraphics = Graphics.FromImage(oBmp);
                oGraphics.TextRenderingHint = TextRenderingHint.AntiAlias;         
                
                // The black box at (2,2), 285 by 22 pixels, sits behind the timestamp drawn at
                // (0,0), so the white text is readable on any image.
                oGraphics.FillRectangle(new SolidBrush(Color.Black), new Rectangle(2,2,285,22));

                // DateTime.Now.ToString() follows the current culture, so the length of the text,
                // and whether it fits inside the 285-pixel box, depends on the machine's date
                // format.
                oGraphics.DrawString(DateTime.Now.ToString(), new Font("Courier New", 18, FontStyle.Bold), Brushes.White, new PointF(0, 0));                
                oGraphics.Dispose();

                // Copying into a new Bitmap of the same size gives a bitmap that no longer depends
                // on the MemoryStream it was decoded from; the decoded one is released.
                Bitmap oDecoded = oBmp;
                oBmp = new Bitmap(oDecoded, new Size(oDecoded.Width, oDecoded.Height));
                oDecoded.Dispose();

                // Cleared only after a complete successful read; a save failure below sets it back
                // to true before the method returns.
                IsError = false;
            }
            catch (Exception oErr)
            {
                IsError = true;

                // ErrorMessage is overwritten, not appended, here and in the other catch blocks,
                // so only the latest failure is kept.
                this.ErrorMessage = "Error read image from camera: " + oErr.Message;
            }

            // Saving is skipped when the read gave no bitmap.
            if (this.SaveCapture && oBmp != null)
            {
                // Each case passes the same format value on, and SaveCaptureToFile switches on it
                // again to pick the saver.
                switch (this.OutFormat)
                {
                    case OutputFormat.Jpeg:
                        this.SaveCaptureToFile(oBmp, OutputFormat.Jpeg);
                        break;
                    case OutputFormat.Bmp:
                        this.SaveCaptureToFile(oBmp, OutputFormat.Bmp);
                        break;
                    case OutputFormat.Png:
                        this.SaveCaptureToFile(oBmp, OutputFormat.Png);
                        break;
                    case OutputFormat.Gif:
                        this.SaveCaptureToFile(oBmp, OutputFormat.Gif);
                        break;
                    case OutputFormat.Tiff:
                        this.SaveCaptureToFile(oBmp, OutputFormat.Tiff);
                        break;
                }
            }

            return oBmp;
        }


        // Saving file to output format
        private bool SaveCaptureToFile(Bitmap oBmp, OutputFormat outputFormat)
        {
            bool result = false;

            // Exceptions the savers do not catch themselves, such as a failing File.Delete or
            // Path.Combine outside their own try block, land in this catch and set both IsError
            // and ErrorMessage.
            try
            {
                switch (outputFormat)
                {
                    case OutputFormat.Jpeg:
                        result = SaveToJpeg(oBmp);
                        break;
                    case OutputFormat.Bmp:
                        result = SaveToBmp(oBmp);
                        break;
                    case OutputFormat.Png:
                        result = SaveToPng(oBmp);
                        break;
                    case OutputFormat.Gif:
                        result = SaveToGif(oBmp);
                        break;
                    case OutputFormat.Tiff:
                        result = SaveToTiff(oBmp);
                        break;
                }
            }
            catch (Exception oErr)
            {
                IsError = true;

                this.ErrorMessage = "Error save capture to image: " + oErr.Message;
            }

            return result;
        }


        // Saving file to Jpeg format
        private bool SaveToJpeg(Bitmap oBmp)
        {
            bool result = false;

            // Every format saver runs the space check, which may remove old captures, before the
            // new file is written, so the new capture is never among the files deleted.
            CheckFreeSpace();
            SaveToJpegProcess(oBmp);

            return result;
        }


        // Saving file to Bmp format
        private bool SaveToBmp(Bitmap oBmp)
        {
            bool result = false;

            CheckFreeSpace();
            SaveToBmpProcess(oBmp);

            return result;
        }


        // Saving file to Png format
        private bool SaveToPng(Bitmap oBmp)
        {
            bool result = false;

            CheckFreeSpace();
            SaveToPngProcess(oBmp);

            return result;
        }


        // Saving file to Gif format
        private bool SaveToGif(Bitmap oBmp)
        {
            bool result = false;

            CheckFreeSpace();
            SaveToGifProcess(oBmp);

            return result;
        }


        // Saving file to Tiff format
        private bool SaveToTiff(Bitmap oBmp)
        {
            bool result = false;

            CheckFreeSpace();
            SaveToTiffProcess(oBmp);

            return result;
        }


        // Saving file to Jpeg format
        bool SaveToJpegProcess(Bitmap oBmp)
        {
            bool result = false;

            DateTime dt = DateTime.Now;
            // The file name is built from the current culture's date and time text with ':'
            // replaced, since a colon is not allowed in Windows file names, and '/' replaced,
            // since it would act as a folder separator.
            string time = dt.ToString();
            time = time.Replace(":", "_").Replace("/", "_");

            // The general date format has one-second resolution, so two captures in the same
            // second get the same name, and the later one replaces the earlier through the delete
            // below.
            string strFileName = Path.Combine(this.PathToSaveCapture, "out_" + time + ".jpg");

            if (File.Exists(strFileName))
            {
                // An existing file with that name is removed first, so Save always writes a fresh
                // file.
                File.Delete(strFileName);
            }

            try
            {
                oBmp.Save(strFileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                result = true;
            }
            catch (Exception oErr)
            {
                // Write errors appear in a modal message box that blocks the calling thread until
                // it is dismissed; IsError and ErrorMessage are not touched here.
                MessageBox.Show("Error 01 - Save capture to image" + "\n" + oErr.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }


        // Saving file to Bmp format
        bool SaveToBmpProcess(Bitmap oBmp)
        {
            bool result = false;

            DateTime dt = DateTime.Now;
            string time = dt.ToString();
            time = time.Replace(":", "_").Replace("/", "_");

            // Same naming scheme as the JPEG saver; the five Process methods differ only in the
            // extension and the ImageFormat passed to Save.
            string strFileName = Path.Combine(this.PathToSaveCapture, "out_" + time + ".bmp");

            if (File.Exists(strFileName))
            {
                File.Delete(strFileName);
            }

            try
            {
                oBmp.Save(strFileName, System.Drawing.Imaging.ImageFormat.Bmp);
                result = true;
            }
            catch (Exception oErr)
            {
                MessageBox.Show("Error 01 - Save capture to image" + "\n" + oErr.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }


        // Saving file to Png format
        bool SaveToPngProcess(Bitmap oBmp)
        {
            bool result = false;

            DateTime dt = DateTime.Now;
            string time = dt.ToString();
            time = time.Replace(":", "_").Replace("/", "_");

            string strFileName = Path.Combine(this.PathToSaveCapture, "out_" + time + ".png");

            if (File.Exists(strFileName))
            {
                File.Delete(strFileName);
            }

            try
            {
                oBmp.Save(strFileName, System.Drawing.Imaging.ImageFormat.Png);
                result = true;
            }
            catch (Exception oErr)
            {
                MessageBox.Show("Error 01 - Save capture to image" + "\n" + oErr.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }


        // Saving file to Gif format
        bool SaveToGifProcess(Bitmap oBmp)
        {
            bool result = false;

            DateTime dt = DateTime.Now;
            string time = dt.ToString();
            time = time.Replace(":", "_").Replace("/", "_");

            string strFileName = Path.Combine(this.PathToSaveCapture, "out_" + time + ".gif");

            if (File.Exists(strFileName))
            {
                File.Delete(strFileName);
            }

            try
            {
                // GDI+ writes GIF files with an 8-bit palette, so colours are reduced in this
                // format.
                oBmp.Save(strFileName, System.Drawing.Imaging.ImageFormat.Gif);
                result = true;
            }
            catch (Exception oErr)
            {
                MessageBox.Show("Error 01 - Save capture to image" + "\n" + oErr.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }


        // Saving file to Tiff format
        bool SaveToTiffProcess(Bitmap oBmp)
        {
            bool result = false;

            DateTime dt = DateTime.Now;
            string time = dt.ToString();
            time = time.Replace(":", "_").Replace("/", "_");

            string strFileName = Path.Combine(this.PathToSaveCapture, "out_" + time + ".tiff");

            if (File.Exists(strFileName))
            {
                File.Delete(strFileName);
            }

            try
            {
                oBmp.Save(strFileName, System.Drawing.Imaging.ImageFormat.Tiff);
                result = true;
            }
            catch (Exception oErr)
            {
                MessageBox.Show("Error 01 - Save capture to image" + "\n" + oErr.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }
        

        // Check free space on disk
        private bool CheckFreeSpace()
        {
            // Get Free space Disk
            bool result = false;
            try
            {
                // A colon anywhere in the path selects the local drive-letter branch; a path
                // without one is treated as a UNC path of the form \\server\share\...
                if (this.PathToSaveCapture.IndexOf(":") > -1)
                {
                    // Takes the text before the first colon, uppercased; e.g. "d:\cams" gives "D".
                    string scanDisk = this.PathToSaveCapture.Substring(0, this.PathToSaveCapture.IndexOf(":")).ToUpper();
                    ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * FROM win32_logicaldisk");
                    ManagementObjectCollection moc = mos.Get();

                    foreach (ManagementObject mo in moc)
                    {
                        string path = mo.Path.ToString();
                        // A logical-disk object path ends in DeviceID="C:", so the text from the
                        // last '=' is ="C:", and the single character at index 2 is the drive
                        // letter C that is compared with scanDisk.
                        path = path.Substring(path.LastIndexOf("="), path.Length - path.LastIndexOf("="));
                        path = path.Substring(2, 1);
                        if (scanDisk.ToUpper() == path)
                        {
                            // The matching disk is fetched again by DeviceID to read Size and
                            // FreeSpace as unsigned 64-bit byte counts; a null Size, as for a
                            // drive without media, makes the cast throw into the catch.
                            ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + scanDisk + ":\"");
                            disk.Get();

                            UInt64 capacity = (UInt64)(disk["Size"]);
                            UInt64 freeSpace = (UInt64)(disk["FreeSpace"]);

                            // A value of zero or less turns cleanup off; only the space query
                            // runs.
                            if (MinFreePercentOnDisc > 0)
                            {
                                // Cleanup starts when free space is below MinFreePercentOnDisc
                                // percent of capacity: with capacity 1000 GB and a value of 20,
                                // below 200 GB free.
                                if (freeSpace < capacity * (UInt64)MinFreePercentOnDisc / 100)
                                {
                                    DirectoryInfo dir = new DirectoryInfo(this.PathToSaveCapture);
                                    var files = dir.GetFiles();
                                    // Min() throws on an empty sequence, so when the folder holds
                                    // no file whose name starts with "out_" the exception lands in
                                    // the outer catch and only ErrorMessage is set; nothing is
                                    // deleted.
                                    var oldTime = files.Where(o => o.Name.StartsWith("out_")).Select(o => o.CreationTime).Min();

                                    // Every top-level "out_" capture created at or before the oldest
                                    // "out_" time is removed, and several captures can share that
                                    // creation time, so one pass may delete more than one file.
                                    var toDelete = Directory.GetFiles(dir.FullName, "*.*", SearchOption.TopDirectoryOnly)
                                        .Select(o => new { o, x = new FileInfo(o) })
                                        .Where(e => e.x.Name.StartsWith("out_") && e.x.CreationTime <= oldTime)
                                        .Select(e => e.o);

                                    // Files are deleted while the query is enumerated; a file that
                                    // cannot be deleted throws into the outer catch, which stops
                                    // the loop.
                                    foreach (var s in toDelete)
                                    {
                                        File.Delete(s);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // For network drive
                    string scanDisk = this.PathToSaveCapture.Substring(2, PathToSaveCapture.Length - 2);
                    // For \\server\share\cams, dropping the first two characters and cutting at
                    // the next backslash leaves "server"; a path with no backslash after the
                    // server name makes Substring throw, and the catch turns that into
                    // ErrorMessage.
                    scanDisk = scanDisk.Substring(0, scanDisk.IndexOf("\\"));

                    scanDisk = "\\\\" + scanDisk;

                    // Make connection to the computer is necessary connection.
                    ConnectionOptions oConn = new ConnectionOptions();
                    scanDisk += @"\root\cimv2";
                    // The scope becomes the WMI namespace \\server\root\cimv2 on that machine,
                    // queried with default connection options.
                    ManagementScope scope = new ManagementScope(scanDisk, oConn);
                    // DriveType=3 limits the query to the remote machine's local fixed disks.
                    ObjectQuery oQuery = new ObjectQuery(
                            "select FreeSpace,Size from               Win32_LogicalDisk where DriveType=3");

                    ManagementObjectSearcher workingSearch = new ManagementObjectSearcher(scope, oQuery);

                    ManagementObjectCollection oReturnCollection = workingSearch.Get();
                    // If the query returns no disks, both values stay 0, and the test freeSpace <
                    // 0 is false, so nothing is deleted.
                    Double freeSpace = 0;
                    Double totalSpace = 0;

                    foreach (ManagementObject oDisk in oReturnCollection)
                    {
                        // Each disk overwrites the values from the previous one, so the comparison
                        // below uses the figures of the last disk returned.
                        freeSpace = Convert.ToDouble(oDisk["FreeSpace"].ToString());

                        totalSpace = Convert.ToDouble(oDisk["Size"].ToString());
                    }

                    if (MinFreePercentOnDisc > 0)
                    {
                        // Same percentage as the local branch, done in double: free space below
                        // that percentage of total triggers deletion of the oldest captures.
                        if (freeSpace < totalSpace * MinFreePercentOnDisc / 100)
                        {
                            DirectoryInfo dir = new DirectoryInfo(this.PathToSaveCapture);
                            var files = dir.GetFiles();
                            // Same oldest-first cleanup as the local branch, including the
                            // exception from Min() when no "out_" file exists.
                            var oldTime = files.Where(o => o.Name.StartsWith("out_")).Select(o => o.CreationTime).Min();

                            var toDelete = Directory.GetFiles(dir.FullName, "*.*", SearchOption.TopDirectoryOnly)
                                .Select(o => new { o, x = new FileInfo(o) })
                                .Where(e => e.x.Name.StartsWith("out_") && e.x.CreationTime <= oldTime)
                                .Select(e => e.o);

                            foreach (var s in toDelete)
                            {
                                File.Delete(s);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only ErrorMessage is set here, not IsError, and the caller goes on to write the
                // capture whether or not the check succeeded.
                this.ErrorMessage = ex.Message;
            }
            return result;
        }
    }
}
