using System;

namespace SyncShell
{
	partial class FormAbout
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
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.butnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(12, 15);
			this.lblName.Name = "lblName";
			this.lblName.TabIndex = 0;
			this.lblName.Text = "SyncShell: Shell Synchronizer";
			// 
			// lblVersion
			// 
			this.lblVersion.AutoSize = true;
			this.lblVersion.Location = new System.Drawing.Point(12, 40);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.TabIndex = 1;
			this.lblVersion.Text = "Version";
			// 
			// butnOK
			// 
			this.butnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butnOK.Location = new System.Drawing.Point(247, 70);
			this.butnOK.Name = "butnOK";
			this.butnOK.Size = new System.Drawing.Size(75, 23);
			this.butnOK.TabIndex = 2;
			this.butnOK.Text = "OK";
			this.butnOK.UseVisualStyleBackColor = true;
			this.butnOK.Click += new System.EventHandler(this.butnOK_Click);
			// 
			// FormAbout
			// 
			this.AcceptButton = this.butnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.butnOK;
			this.ClientSize = new System.Drawing.Size(334, 105);
			this.Controls.Add(this.butnOK);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblName);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAbout";
			this.Text = "About SyncShell";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Button butnOK;
	}
}
