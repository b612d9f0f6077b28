using System;

namespace SyncShell
{
	partial class FormEula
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
			this.tbxLicence = new System.Windows.Forms.TextBox();
			this.butnAccept = new System.Windows.Forms.Button();
			this.butnDecline = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tbxLicence
			// 
			this.tbxLicence.Location = new System.Drawing.Point(12, 12);
			this.tbxLicence.Multiline = true;
			this.tbxLicence.Name = "tbxLicence";
			this.tbxLicence.ReadOnly = true;
			this.tbxLicence.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbxLicence.Size = new System.Drawing.Size(494, 200);
			this.tbxLicence.TabIndex = 0;
			this.tbxLicence.Text = "Licence agreement (placeholder text).\r\n\r\nThe licence terms of SyncShell stand here. Press Accept to agree to them and go on, or Decline to close the program.";
			// 
			// butnAccept
			// 
			this.butnAccept.Location = new System.Drawing.Point(350, 222);
			this.butnAccept.Name = "butnAccept";
			this.butnAccept.Size = new System.Drawing.Size(75, 23);
			this.butnAccept.TabIndex = 1;
			this.butnAccept.Text = "Accept";
			this.butnAccept.UseVisualStyleBackColor = true;
			this.butnAccept.Click += new System.EventHandler(this.butnAccept_Click);
			// 
			// butnDecline
			// 
			this.butnDecline.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butnDecline.Location = new System.Drawing.Point(431, 222);
			this.butnDecline.Name = "butnDecline";
			this.butnDecline.Size = new System.Drawing.Size(75, 23);
			this.butnDecline.TabIndex = 2;
			this.butnDecline.Text = "Decline";
			this.butnDecline.UseVisualStyleBackColor = true;
			this.butnDecline.Click += new System.EventHandler(this.butnDecline_Click);
			// 
			// FormEula
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.butnDecline;
			this.ClientSize = new System.Drawing.Size(518, 257);
			this.ControlBox = false;
			this.Controls.Add(this.butnDecline);
			this.Controls.Add(this.butnAccept);
			this.Controls.Add(this.tbxLicence);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "FormEula";
			this.Text = "SyncShell Licence Agreement";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private System.Windows.Forms.TextBox tbxLicence;
		private System.Windows.Forms.Button butnAccept;
		private System.Windows.Forms.Button butnDecline;
	}
}
