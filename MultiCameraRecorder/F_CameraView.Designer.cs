namespace MultiCameraRecorder
{
    partial class F_Camera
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F_Camera));
            this.TS_menu = new System.Windows.Forms.ToolStrip();
            this.TSB_connect = new System.Windows.Forms.ToolStripButton();
            this.TSB_disconnect = new System.Windows.Forms.ToolStripButton();
            this.TSB_settings = new System.Windows.Forms.ToolStripButton();
            this.TSB_saveSettings = new System.Windows.Forms.ToolStripButton();
            this.TSB_setOrginalSize = new System.Windows.Forms.ToolStripButton();
            this.SS_status = new System.Windows.Forms.StatusStrip();
            this.PB_view = new System.Windows.Forms.PictureBox();
            this.T_refresh = new System.Windows.Forms.Timer(this.components);
            this.BW_progress = new System.ComponentModel.BackgroundWorker();
            this.TS_menu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PB_view)).BeginInit();
            this.SuspendLayout();
            // 
            // TS_menu
            // 
            this.TS_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSB_connect,
            this.TSB_disconnect,
            this.TSB_settings,
            this.TSB_saveSettings,
            this.TSB_setOrginalSize});
            this.TS_menu.Location = new System.Drawing.Point(0, 0);
            this.TS_menu.Name = "TS_menu";
            this.TS_menu.Size = new System.Drawing.Size(469, 25);
            this.TS_menu.TabIndex = 0;
            this.TS_menu.Text = "toolStrip1";
            // 
            // TSB_connect
            // 
            this.TSB_connect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TSB_connect.Image = ((System.Drawing.Image)(resources.GetObject("TSB_connect.Image")));
            this.TSB_connect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TSB_connect.Name = "TSB_connect";
            this.TSB_connect.Size = new System.Drawing.Size(56, 22);
            this.TSB_connect.Text = "Connect";
            this.TSB_connect.Click += new System.EventHandler(this.TSB_connect_Click);
            // 
            // TSB_disconnect
            // 
            this.TSB_disconnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TSB_disconnect.Image = ((System.Drawing.Image)(resources.GetObject("TSB_disconnect.Image")));
            this.TSB_disconnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TSB_disconnect.Name = "TSB_disconnect";
            this.TSB_disconnect.Size = new System.Drawing.Size(70, 22);
            this.TSB_disconnect.Text = "Disconnect";
            this.TSB_disconnect.Click += new System.EventHandler(this.TSB_disconnect_Click);
            // 
            // TSB_settings
            // 
            this.TSB_settings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TSB_settings.Image = ((System.Drawing.Image)(resources.GetObject("TSB_settings.Image")));
            this.TSB_settings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TSB_settings.Name = "TSB_settings";
            this.TSB_settings.Size = new System.Drawing.Size(53, 22);
            this.TSB_settings.Text = "Settings";
            this.TSB_settings.Click += new System.EventHandler(this.TSB_settings_Click);
            // 
            // TSB_saveSettings
            // 
            this.TSB_saveSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TSB_saveSettings.Image = ((System.Drawing.Image)(resources.GetObject("TSB_saveSettings.Image")));
            this.TSB_saveSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TSB_saveSettings.Name = "TSB_saveSettings";
            this.TSB_saveSettings.Size = new System.Drawing.Size(77, 22);
            this.TSB_saveSettings.Text = "SaveSettings";
            this.TSB_saveSettings.Click += new System.EventHandler(this.TSB_saveSettings_Click);
            // 
            // TSB_setOrginalSize
            // 
            this.TSB_setOrginalSize.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.TSB_setOrginalSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TSB_setOrginalSize.Image = ((System.Drawing.Image)(resources.GetObject("TSB_setOrginalSize.Image")));
            this.TSB_setOrginalSize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TSB_setOrginalSize.Name = "TSB_setOrginalSize";
            this.TSB_setOrginalSize.Size = new System.Drawing.Size(89, 22);
            this.TSB_setOrginalSize.Text = "SetOriginalSize";
            this.TSB_setOrginalSize.Click += new System.EventHandler(this.TSB_setOrginalSize_Click);
            // 
            // SS_status
            // 
            this.SS_status.Location = new System.Drawing.Point(0, 353);
            this.SS_status.Name = "SS_status";
            this.SS_status.Size = new System.Drawing.Size(469, 22);
            this.SS_status.TabIndex = 1;
            this.SS_status.Text = "statusStrip1";
            // 
            // PB_view
            // 
            this.PB_view.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.PB_view.BackColor = System.Drawing.SystemColors.ControlDark;
            this.PB_view.Location = new System.Drawing.Point(0, 28);
            this.PB_view.Name = "PB_view";
            this.PB_view.Size = new System.Drawing.Size(469, 322);
            this.PB_view.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PB_view.TabIndex = 2;
            this.PB_view.TabStop = false;
            // 
            // T_refresh
            // 
            this.T_refresh.Tick += new System.EventHandler(this.T_refresh_Tick);
            // 
            // BW_progress
            // 
            this.BW_progress.WorkerSupportsCancellation = true;
            this.BW_progress.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BW_progress_DoWork);
            this.BW_progress.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BW_progress_RunWorkerCompleted);
            // 
            // F_Camera
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(469, 375);
            this.Controls.Add(this.PB_view);
            this.Controls.Add(this.SS_status);
            this.Controls.Add(this.TS_menu);
            this.Name = "F_Camera";
            this.Text = "Camera View";
            this.Load += new System.EventHandler(this.F_Camera_Load);
            this.TS_menu.ResumeLayout(false);
            this.TS_menu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PB_view)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip TS_menu;
        private System.Windows.Forms.StatusStrip SS_status;
        private System.Windows.Forms.PictureBox PB_view;
        private System.Windows.Forms.ToolStripButton TSB_connect;
        private System.Windows.Forms.ToolStripButton TSB_disconnect;
        private System.Windows.Forms.ToolStripButton TSB_settings;
        private System.Windows.Forms.Timer T_refresh;
        private System.ComponentModel.BackgroundWorker BW_progress;
        private System.Windows.Forms.ToolStripButton TSB_setOrginalSize;
        private System.Windows.Forms.ToolStripButton TSB_saveSettings;

    }
}
