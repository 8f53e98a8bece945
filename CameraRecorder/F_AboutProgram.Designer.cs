namespace CameraRecorder
{
	partial class F_AboutProgram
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
			this.L_name = new System.Windows.Forms.Label();
			this.L_version = new System.Windows.Forms.Label();
			this.B_ok = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// L_name
			// 
			this.L_name.AutoSize = true;
			this.L_name.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.L_name.Location = new System.Drawing.Point(12, 15);
			this.L_name.Name = "L_name";
			this.L_name.Text = "Simple IP Camera Recorder";
			// 
			// L_version
			// 
			this.L_version.AutoSize = true;
			this.L_version.Location = new System.Drawing.Point(12, 42);
			this.L_version.Name = "L_version";
			this.L_version.Text = "Version";
			// 
			// B_ok
			// 
			this.B_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.B_ok.Location = new System.Drawing.Point(177, 72);
			this.B_ok.Name = "B_ok";
			this.B_ok.Size = new System.Drawing.Size(75, 23);
			this.B_ok.TabIndex = 0;
			this.B_ok.Text = "OK";
			// 
			// F_AboutProgram
			// 
			this.AcceptButton = this.B_ok;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(264, 107);
			this.Controls.Add(this.B_ok);
			this.Controls.Add(this.L_version);
			this.Controls.Add(this.L_name);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "F_AboutProgram";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About program";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label L_name;
		private System.Windows.Forms.Label L_version;
		private System.Windows.Forms.Button B_ok;
	}
}
