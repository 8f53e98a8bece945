using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Xml;
using System.Management;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace CameraRecorder
{
	public partial class F_Main : Form
	{
		// private var
		private string statusLabel = string.Empty;
		private string pathSaveCapture = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
		private string sourceURL = string.Empty;
		private string userName = string.Empty;
		private string password = string.Empty;
		private bool saveCapture = false;
		private bool requireLogon = false;
		private int intervalTimer = 100;
		private bool allowConnection = false;

		// constructor
		public F_Main()
		{
			InitializeComponent();
			// set staring position
			this.StartPosition = FormStartPosition.CenterScreen;
			// set interval timer
			T_timer.Interval = intervalTimer;
		}
		// F_Main_Load
		private void F_Main_Load(object sender, EventArgs e)
		{
			// load configuration from xml file
			string xmlFile = "cameraSettings.xml";
			if (File.Exists(xmlFile))
			{
				XmlTextReader textReader = new XmlTextReader(xmlFile);
				// Clearing the resolver keeps external entities and DTDs from being fetched while
				// reading the file.
				textReader.XmlResolver = null;
				while (textReader.Read())
				{
					XmlNodeType nType = textReader.NodeType;
					if (nType == XmlNodeType.Element)
					{
						if (textReader.Name == "SourceURL")
							sourceURL = textReader.NamespaceURI;
						// The value is used directly as the timer interval in milliseconds, not as
						// a count per minute.
						if (textReader.Name == "FramePerMinute")
							intervalTimer = int.Parse(textReader.NamespaceURI);
						if (textReader.Name == "RequireLogon")
							requireLogon = bool.Parse(textReader.NamespaceURI);
						if (textReader.Name == "UserName")
							userName = textReader.NamespaceURI;
						if (textReader.Name == "Password")
							password = textReader.NamespaceURI;
						if (textReader.Name == "SaveCapture")
							saveCapture = bool.Parse(textReader.NamespaceURI);
						if (textReader.Name == "PathSaveCapture")
							pathSaveCapture = textReader.NamespaceURI;
					}
				}
				textReader.Close();
				T_timer.Interval = intervalTimer;
			}
		}
		// Menu: File/Connect
		private void TSMI_connect_Click(object sender, EventArgs e)
		{
			CameraConnect();
		}
		// connect to the camera
		private void CameraConnect()
		{
			if (!string.IsNullOrEmpty(sourceURL))
			{
				allowConnection = true;
				// run timer
				T_timer.Start();
			}
			else
			{
				CameraCloseConnection();
				MessageBox.Show("SourceUrl is empty, please first configure camera!", "Waring",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		// Menu: Camera settings
		private void TSMI_cameraSettings_Click(object sender, EventArgs e)
		{
			// close existing connection
			CameraCloseConnection();
			// open dialog
			F_CameraSettings fCS = new F_CameraSettings();
			fCS.SourceURL = sourceURL;
			fCS.RequireLogon = requireLogon;
			fCS.UserName = userName;
			fCS.Password = password;
			fCS.SaveCapture = saveCapture;
			fCS.PathSaveCapture = pathSaveCapture;
			fCS.FrameInterval = intervalTimer;
			fCS.ShowDialog();
			// prepare camera settings
			if (fCS.DialogResult == DialogResult.OK)
			{
				sourceURL = fCS.SourceURL;
				// set timer interval
				T_timer.Interval = intervalTimer = fCS.FrameInterval;
				// require logon
				if (fCS.RequireLogon)
				{
					requireLogon = true;
					userName = fCS.UserName;
					password = fCS.Password;
				}
				else
				{
					requireLogon = false;
				}
				// save capture
				if (fCS.SaveCapture)
				{
					saveCapture = true;
					pathSaveCapture = fCS.PathSaveCapture;
				}
				else
				{
					saveCapture = false;
				}
			}
		}
		// Menu: Disconnect
		private void TSMI_disconnect_Click(object sender, EventArgs e)
		{
			CameraCloseConnection();
		}
		// F_Main_FormClosing
		private void F_Main_FormClosing(object sender, FormClosingEventArgs e)
		{
			// close connection
			CameraCloseConnection();
		}
		// BW_work_DoWork
		private void BW_work_DoWork(object sender, DoWorkEventArgs e)
		{
			// read image from camera
			e.Result = CameraReadBmp();
			// fill statusLabel
			statusLabel = "Refresh date: " + DateTime.Now.ToString();
		}
		// T_timer_Tick
		private void T_timer_Tick(object sender, EventArgs e)
		{
			// stop timer
			T_timer.Stop();
			// run backgound worker
			if (allowConnection && !BW_work.IsBusy)
			{
				BW_work.RunWorkerAsync();
			}
		}
		// BW_work_RunWorkerCompleted
		private void BW_work_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// a failure of the run (such as the free space check of the save) is shown and closes
			// the connection
			if (e.Error != null)
			{
				MessageBox.Show("Error 01 - Save capture to image" + "\n" + e.Error.Message, "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				CameraCloseConnection();
			}
			// Disconnect only clears this flag; a fetch in flight still finishes, and this branch
			// then clears the picture instead of restarting the timer.
			if (allowConnection)
			{
				// refresh image, releasing the one it replaces
				if (PB_view.Image != null)
					PB_view.Image.Dispose();
				PB_view.Image = (Bitmap)e.Result;
				PB_view.Refresh();
				// put results in status lable
				TSSL_statusLabel.Text = statusLabel;
				// run timer
				T_timer.Start();
			}
			else
			{
				// clear image after colose connection
				PB_view.Image = null;
				PB_view.Refresh();
			}
		}
		// Menu: Exit
		private void TSMI_exit_Click(object sender, EventArgs e)
		{
			// close app
			this.Close();
		}
		// Menu: About program
		private void TSMI_aboutProgram_Click(object sender, EventArgs e)
		{
			// open 'About program for dialog'
			F_AboutProgram fAP = new F_AboutProgram();
			fAP.ShowDialog();
		}
		// CameraCloseConnection
		private void CameraCloseConnection()
		{
			allowConnection = false;
			TSSL_statusLabel.Text = "Connection closed";
		}
		// CameraReadBmp
		private Bitmap CameraReadBmp()
		{
			Bitmap BMPImage = null;

			// create buffer
			byte[] Buffer = new byte[100000]; // 100k cache
			int BuffCacheSize = 0;
			// make HTTP connection
			try
			{
				int recbytes;
				HttpWebRequest THSreq = (HttpWebRequest)WebRequest.Create(sourceURL);
				if (requireLogon)
					THSreq.Credentials = new NetworkCredential(userName, password);
				WebResponse THSres = THSreq.GetResponse();
				Stream stream = THSres.GetResponseStream();

				// Each read asks for up to 1000 bytes at the current end of the data, and the loop
				// ends when the stream returns 0. The buffer doubles whenever fewer than 1000 bytes
				// remain, so each read fits.
				while ((recbytes = stream.Read(Buffer, BuffCacheSize, 1000)) != 0)
				{
					BuffCacheSize = BuffCacheSize + recbytes;
					if (Buffer.Length - BuffCacheSize < 1000)
						Array.Resize(ref Buffer, Buffer.Length * 2);
				}
				THSres.Close();

				// The frame is decoded from the bytes gathered.
				BMPImage = (Bitmap)Image.FromStream(new MemoryStream(Buffer, 0, BuffCacheSize));

				// add data time to capture
				Graphics drawing = Graphics.FromImage(BMPImage);
				drawing.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				Brush clearBrush = new SolidBrush(Color.Black);
				drawing.FillRectangle(clearBrush, new Rectangle(2, 2, 285, 22));
				// The time is drawn over a black box so it stays readable against any frame.
				drawing.DrawString(DateTime.Now.ToString(), new Font("Courier New", 18, FontStyle.Bold), Brushes.White, new PointF(0, 0));
				drawing.Dispose();
				clearBrush.Dispose();

				// Copies the stamped frame at its own size into a new bitmap that is returned.
				Image imgInput = BMPImage;
				BMPImage = new Bitmap(imgInput, imgInput.Size);
				imgInput.Dispose();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error read image from camera" + "\n" + ex.Message, "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				// On any failure the result stays null, so the picture is cleared and saving is
				// skipped.
				CameraCloseConnection();
			}

			// camera save capture
			if (saveCapture && BMPImage != null)
				CameraSaveCapture(OutputCaptureFormat.Jpeg, BMPImage);

			return BMPImage;
		}
		/// <summary>
		/// CameraSaveCapture
		/// </summary>
		/// <param name="bmp"></param>
		/// <param name="outRec"></param>
		private void CameraSaveCapture(OutputCaptureFormat outRec, Bitmap bmp)
		{
			switch (outRec)
			{
				case OutputCaptureFormat.Jpeg:
				{
					// JPEG
					// drive letter of the folder for save capture images
					string driveLetter = pathSaveCapture.Substring(0, pathSaveCapture.IndexOf(":")).ToUpper();
					// get drive info
					// Win32
					ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM win32_logicaldisk");
					ManagementObjectCollection drives = searcher.Get();
					foreach (ManagementObject drive in drives)
					{
						string dl = drive.Path.ToString();
						// Keeps the text from the last "=" onward, so for a path ending in
						// DeviceID="C:" the third character is the drive letter.
						dl = dl.Substring(dl.LastIndexOf("="), dl.Length - dl.LastIndexOf("="));
						dl = dl.Substring(2, 1);
						// The save only happens inside this match, so a drive letter found in no
						// logical disk means no file is written.
						if (driveLetter.ToUpper() == dl)
						{
							ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + driveLetter + ":\"");
							disk.Get();
							// checking free space and delete the oldest file if it's not enough free space
							ulong driveCapacity = (ulong)disk["Size"];
							ulong freeSpace = (ulong)disk["FreeSpace"];
							// free space below 1/10 of capacity
							if (freeSpace < (driveCapacity / 10))
							{
								// search direcory for capture file 
								DirectoryInfo myFileNameDir = new DirectoryInfo(pathSaveCapture);
								FileInfo[] files = myFileNameDir.GetFiles();
								// find oldest file
								DateTime dtFile = DateTime.Now;
								string fileDelete = string.Empty;
								foreach (FileInfo file in files)
								{
									// Starting from the current time, the capture with the earliest
									// creation time wins; with no capture nothing is deleted.
									if (file.Name.StartsWith("out_") && file.CreationTime < dtFile)
									{
										dtFile = file.CreationTime;
										fileDelete = file.FullName;
									}
								}
								// delete oldest file
								if (fileDelete != string.Empty)
									File.Delete(fileDelete);
								// and save new capture
								CameraSaveJpegProcess(bmp);
							}
							else
							{
								CameraSaveJpegProcess(bmp);
							}
						}
					}
				}
				break;
			}
		}
		// CameraSaveJpegProcess
		private void CameraSaveJpegProcess(Bitmap bmp)
		{
			// date and time
			DateTime dt = DateTime.Now;
			string dtCapture = dt.ToString();
			// Colons are not allowed in Windows file names, and a '/' of the culture's date would
			// make folders, so both are replaced.
			dtCapture = dtCapture.Replace(":", "_").Replace("/", "_");
			// delete existing capture file
			var outputPath = Path.Combine(pathSaveCapture, "out_" + dtCapture + ".jpg");
			if (File.Exists(outputPath))
			{
				File.Delete(outputPath);
			}
			// save jpeg
			try
			{
				bmp.Save(outputPath, ImageFormat.Jpeg);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error 01 - Save capture to image" + "\n" + ex.Message, "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
