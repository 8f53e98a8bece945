namespace CameraRecorder
{
	partial class F_CameraSettings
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
			this.L_sourceURL = new System.Windows.Forms.Label();
			this.TB_sourceURL = new System.Windows.Forms.TextBox();
			this.L_frameInterval = new System.Windows.Forms.Label();
			this.NUD_frameInterval = new System.Windows.Forms.NumericUpDown();
			this.CB_requireLogon = new System.Windows.Forms.CheckBox();
			this.L_userName = new System.Windows.Forms.Label();
			this.TB_userName = new System.Windows.Forms.TextBox();
			this.L_password = new System.Windows.Forms.Label();
			this.TB_password = new System.Windows.Forms.TextBox();
			this.CB_saveCapture = new System.Windows.Forms.CheckBox();
			this.L_pathSaveCapture = new System.Windows.Forms.Label();
			this.TB_pathSaveCapture = new System.Windows.Forms.TextBox();
			this.B_ok = new System.Windows.Forms.Button();
			this.B_cancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.NUD_frameInterval)).BeginInit();
			this.SuspendLayout();
			// 
			// L_sourceURL
			// 
			this.L_sourceURL.AutoSize = true;
			this.L_sourceURL.Location = new System.Drawing.Point(12, 15);
			this.L_sourceURL.Name = "L_sourceURL";
			this.L_sourceURL.Text = "Source URL:";
			// 
			// TB_sourceURL
			// 
			this.TB_sourceURL.Location = new System.Drawing.Point(130, 12);
			this.TB_sourceURL.Name = "TB_sourceURL";
			this.TB_sourceURL.Size = new System.Drawing.Size(300, 20);
			this.TB_sourceURL.TabIndex = 0;
			// 
			// L_frameInterval
			// 
			this.L_frameInterval.AutoSize = true;
			this.L_frameInterval.Location = new System.Drawing.Point(12, 41);
			this.L_frameInterval.Name = "L_frameInterval";
			this.L_frameInterval.Text = "Frame interval (ms):";
			// 
			// NUD_frameInterval
			// 
			this.NUD_frameInterval.Location = new System.Drawing.Point(130, 38);
			this.NUD_frameInterval.Name = "NUD_frameInterval";
			this.NUD_frameInterval.Maximum = new decimal(new int[] {
			2147483647,
			0,
			0,
			0});
			this.NUD_frameInterval.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.NUD_frameInterval.Size = new System.Drawing.Size(100, 20);
			this.NUD_frameInterval.TabIndex = 1;
			// 
			// CB_requireLogon
			// 
			this.CB_requireLogon.Location = new System.Drawing.Point(130, 64);
			this.CB_requireLogon.Name = "CB_requireLogon";
			this.CB_requireLogon.AutoSize = true;
			this.CB_requireLogon.Text = "Require logon";
			this.CB_requireLogon.TabIndex = 2;
			// 
			// L_userName
			// 
			this.L_userName.AutoSize = true;
			this.L_userName.Location = new System.Drawing.Point(12, 93);
			this.L_userName.Name = "L_userName";
			this.L_userName.Text = "User name:";
			// 
			// TB_userName
			// 
			this.TB_userName.Location = new System.Drawing.Point(130, 90);
			this.TB_userName.Name = "TB_userName";
			this.TB_userName.Size = new System.Drawing.Size(300, 20);
			this.TB_userName.TabIndex = 3;
			// 
			// L_password
			// 
			this.L_password.AutoSize = true;
			this.L_password.Location = new System.Drawing.Point(12, 119);
			this.L_password.Name = "L_password";
			this.L_password.Text = "Password:";
			// 
			// TB_password
			// 
			this.TB_password.Location = new System.Drawing.Point(130, 116);
			this.TB_password.Name = "TB_password";
			this.TB_password.Size = new System.Drawing.Size(300, 20);
			this.TB_password.UseSystemPasswordChar = true;
			this.TB_password.TabIndex = 4;
			// 
			// CB_saveCapture
			// 
			this.CB_saveCapture.Location = new System.Drawing.Point(130, 142);
			this.CB_saveCapture.Name = "CB_saveCapture";
			this.CB_saveCapture.AutoSize = true;
			this.CB_saveCapture.Text = "Save capture";
			this.CB_saveCapture.TabIndex = 5;
			// 
			// L_pathSaveCapture
			// 
			this.L_pathSaveCapture.AutoSize = true;
			this.L_pathSaveCapture.Location = new System.Drawing.Point(12, 171);
			this.L_pathSaveCapture.Name = "L_pathSaveCapture";
			this.L_pathSaveCapture.Text = "Path save capture:";
			// 
			// TB_pathSaveCapture
			// 
			this.TB_pathSaveCapture.Location = new System.Drawing.Point(130, 168);
			this.TB_pathSaveCapture.Name = "TB_pathSaveCapture";
			this.TB_pathSaveCapture.Size = new System.Drawing.Size(300, 20);
			this.TB_pathSaveCapture.TabIndex = 6;
			// 
			// B_ok
			// 
			this.B_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.B_ok.Location = new System.Drawing.Point(274, 200);
			this.B_ok.Name = "B_ok";
			this.B_ok.Size = new System.Drawing.Size(75, 23);
			this.B_ok.TabIndex = 7;
			this.B_ok.Text = "OK";
			// 
			// B_cancel
			// 
			this.B_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.B_cancel.Location = new System.Drawing.Point(355, 200);
			this.B_cancel.Name = "B_cancel";
			this.B_cancel.Size = new System.Drawing.Size(75, 23);
			this.B_cancel.TabIndex = 8;
			this.B_cancel.Text = "Cancel";
			// 
			// F_CameraSettings
			// 
			this.AcceptButton = this.B_ok;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.B_cancel;
			this.ClientSize = new System.Drawing.Size(442, 235);
			this.Controls.Add(this.B_cancel);
			this.Controls.Add(this.B_ok);
			this.Controls.Add(this.TB_pathSaveCapture);
			this.Controls.Add(this.L_pathSaveCapture);
			this.Controls.Add(this.CB_saveCapture);
			this.Controls.Add(this.TB_password);
			this.Controls.Add(this.L_password);
			this.Controls.Add(this.TB_userName);
			this.Controls.Add(this.L_userName);
			this.Controls.Add(this.CB_requireLogon);
			this.Controls.Add(this.NUD_frameInterval);
			this.Controls.Add(this.L_frameInterval);
			this.Controls.Add(this.TB_sourceURL);
			this.Controls.Add(this.L_sourceURL);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "F_CameraSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Camera settings";
			((System.ComponentModel.ISupportInitialize)(this.NUD_frameInterval)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label L_sourceURL;
		private System.Windows.Forms.TextBox TB_sourceURL;
		private System.Windows.Forms.Label L_frameInterval;
		private System.Windows.Forms.NumericUpDown NUD_frameInterval;
		private System.Windows.Forms.CheckBox CB_requireLogon;
		private System.Windows.Forms.Label L_userName;
		private System.Windows.Forms.TextBox TB_userName;
		private System.Windows.Forms.Label L_password;
		private System.Windows.Forms.TextBox TB_password;
		private System.Windows.Forms.CheckBox CB_saveCapture;
		private System.Windows.Forms.Label L_pathSaveCapture;
		private System.Windows.Forms.TextBox TB_pathSaveCapture;
		private System.Windows.Forms.Button B_ok;
		private System.Windows.Forms.Button B_cancel;
	}
}
