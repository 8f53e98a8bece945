namespace CameraRecorder
{
	partial class F_Main
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F_Main));
			this.MS_menu = new System.Windows.Forms.MenuStrip();
			this.TSMI_file = new System.Windows.Forms.ToolStripMenuItem();
			this.TSMI_cameraSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.TSMI_sep1 = new System.Windows.Forms.ToolStripSeparator();
			this.TSMI_connect = new System.Windows.Forms.ToolStripMenuItem();
			this.TSMI_disconnect = new System.Windows.Forms.ToolStripMenuItem();
			this.TSMI_sep3 = new System.Windows.Forms.ToolStripSeparator();
			this.TSMI_exit = new System.Windows.Forms.ToolStripMenuItem();
			this.TSMI_help = new System.Windows.Forms.ToolStripMenuItem();
			this.TSMI_aboutProgram = new System.Windows.Forms.ToolStripMenuItem();
			this.SS_status = new System.Windows.Forms.StatusStrip();
			this.TSSL_statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.P_mainPanel = new System.Windows.Forms.Panel();
			this.PB_view = new System.Windows.Forms.PictureBox();
			this.BW_work = new System.ComponentModel.BackgroundWorker();
			this.T_timer = new System.Windows.Forms.Timer(this.components);
			this.MS_menu.SuspendLayout();
			this.SS_status.SuspendLayout();
			this.P_mainPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PB_view)).BeginInit();
			this.SuspendLayout();
			// 
			// MS_menu
			// 
			this.MS_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.TSMI_file,
			this.TSMI_help});
			this.MS_menu.Location = new System.Drawing.Point(0, 0);
			this.MS_menu.Name = "MS_menu";
			this.MS_menu.Size = new System.Drawing.Size(652, 24);
			this.MS_menu.TabIndex = 0;
			this.MS_menu.Text = "MS_menu";
			// 
			// TSMI_file
			// 
			this.TSMI_file.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.TSMI_cameraSettings,
			this.TSMI_sep1,
			this.TSMI_connect,
			this.TSMI_disconnect,
			this.TSMI_sep3,
			this.TSMI_exit});
			this.TSMI_file.Name = "TSMI_file";
			this.TSMI_file.Size = new System.Drawing.Size(35, 20);
			this.TSMI_file.Text = "&File";
			// 
			// TSMI_cameraSettings
			// 
			this.TSMI_cameraSettings.Name = "TSMI_cameraSettings";
			this.TSMI_cameraSettings.Size = new System.Drawing.Size(184, 22);
			this.TSMI_cameraSettings.Text = "&Camera settings";
			this.TSMI_cameraSettings.Click += new System.EventHandler(this.TSMI_cameraSettings_Click);
			// 
			// TSMI_sep1
			// 
			this.TSMI_sep1.Name = "TSMI_sep1";
			this.TSMI_sep1.Size = new System.Drawing.Size(181, 6);
			// 
			// TSMI_connect
			// 
			this.TSMI_connect.Name = "TSMI_connect";
			this.TSMI_connect.Size = new System.Drawing.Size(184, 22);
			this.TSMI_connect.Text = "Connec&t And Record";
			this.TSMI_connect.Click += new System.EventHandler(this.TSMI_connect_Click);
			// 
			// TSMI_disconnect
			// 
			this.TSMI_disconnect.Name = "TSMI_disconnect";
			this.TSMI_disconnect.Size = new System.Drawing.Size(184, 22);
			this.TSMI_disconnect.Text = "&Disconnect";
			this.TSMI_disconnect.Click += new System.EventHandler(this.TSMI_disconnect_Click);
			// 
			// TSMI_sep3
			// 
			this.TSMI_sep3.Name = "TSMI_sep3";
			this.TSMI_sep3.Size = new System.Drawing.Size(181, 6);
			// 
			// TSMI_exit
			// 
			this.TSMI_exit.Name = "TSMI_exit";
			this.TSMI_exit.Size = new System.Drawing.Size(184, 22);
			this.TSMI_exit.Text = "&Exit";
			this.TSMI_exit.Click += new System.EventHandler(this.TSMI_exit_Click);
			// 
			// TSMI_help
			// 
			this.TSMI_help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.TSMI_aboutProgram});
			this.TSMI_help.Name = "TSMI_help";
			this.TSMI_help.Size = new System.Drawing.Size(40, 20);
			this.TSMI_help.Text = "&Help";
			// 
			// TSMI_aboutProgram
			// 
			this.TSMI_aboutProgram.Name = "TSMI_aboutProgram";
			this.TSMI_aboutProgram.Size = new System.Drawing.Size(157, 22);
			this.TSMI_aboutProgram.Text = "&About program";
			this.TSMI_aboutProgram.Click += new System.EventHandler(this.TSMI_aboutProgram_Click);
			// 
			// SS_status
			// 
			this.SS_status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.TSSL_statusLabel});
			this.SS_status.Location = new System.Drawing.Point(0, 521);
			this.SS_status.Name = "SS_status";
			this.SS_status.Size = new System.Drawing.Size(652, 22);
			this.SS_status.TabIndex = 1;
			this.SS_status.Text = "statusStrip1";
			// 
			// TSSL_statusLabel
			// 
			this.TSSL_statusLabel.Name = "TSSL_statusLabel";
			this.TSSL_statusLabel.Size = new System.Drawing.Size(23, 17);
			this.TSSL_statusLabel.Text = "null";
			// 
			// P_mainPanel
			// 
			this.P_mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.P_mainPanel.BackColor = System.Drawing.SystemColors.ButtonShadow;
			this.P_mainPanel.Controls.Add(this.PB_view);
			this.P_mainPanel.Location = new System.Drawing.Point(0, 27);
			this.P_mainPanel.Name = "P_mainPanel";
			this.P_mainPanel.Size = new System.Drawing.Size(652, 491);
			this.P_mainPanel.TabIndex = 2;
			// 
			// PB_view
			// 
			this.PB_view.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PB_view.Location = new System.Drawing.Point(0, 0);
			this.PB_view.Name = "PB_view";
			this.PB_view.Size = new System.Drawing.Size(652, 491);
			this.PB_view.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.PB_view.TabIndex = 0;
			this.PB_view.TabStop = false;
			// 
			// BW_work
			// 
			this.BW_work.WorkerReportsProgress = true;
			this.BW_work.WorkerSupportsCancellation = true;
			this.BW_work.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BW_work_DoWork);
			this.BW_work.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BW_work_RunWorkerCompleted);
			// 
			// T_timer
			// 
			this.T_timer.Tick += new System.EventHandler(this.T_timer_Tick);
			// 
			// F_Main
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(652, 543);
			this.Controls.Add(this.P_mainPanel);
			this.Controls.Add(this.SS_status);
			this.Controls.Add(this.MS_menu);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.MS_menu;
			this.Name = "F_Main";
			this.Text = "Simple IP Camera Recorder";
			this.Load += new System.EventHandler(this.F_Main_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.F_Main_FormClosing);
			this.MS_menu.ResumeLayout(false);
			this.MS_menu.PerformLayout();
			this.SS_status.ResumeLayout(false);
			this.SS_status.PerformLayout();
			this.P_mainPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.PB_view)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.MenuStrip MS_menu;
		private System.Windows.Forms.ToolStripMenuItem TSMI_file;
		private System.Windows.Forms.ToolStripMenuItem TSMI_cameraSettings;
		private System.Windows.Forms.ToolStripSeparator TSMI_sep1;
		private System.Windows.Forms.ToolStripMenuItem TSMI_connect;
		private System.Windows.Forms.ToolStripMenuItem TSMI_disconnect;
		private System.Windows.Forms.ToolStripMenuItem TSMI_help;
		private System.Windows.Forms.ToolStripMenuItem TSMI_aboutProgram;
		private System.Windows.Forms.StatusStrip SS_status;
		private System.Windows.Forms.ToolStripStatusLabel TSSL_statusLabel;
		private System.Windows.Forms.Panel P_mainPanel;
		private System.Windows.Forms.PictureBox PB_view;
		private System.ComponentModel.BackgroundWorker BW_work;
		private System.Windows.Forms.Timer T_timer;
		private System.Windows.Forms.ToolStripSeparator TSMI_sep3;
		private System.Windows.Forms.ToolStripMenuItem TSMI_exit;
	}
}
