using System;

namespace SyncShell
{
	partial class FormFolderOptions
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
			this.ckbxZip = new System.Windows.Forms.CheckBox();
			this.ckbxEncrypt = new System.Windows.Forms.CheckBox();
			this.ckbxUpdatesOnly = new System.Windows.Forms.CheckBox();
			this.butnOK = new System.Windows.Forms.Button();
			this.butnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ckbxZip
			// 
			this.ckbxZip.AutoSize = true;
			this.ckbxZip.Location = new System.Drawing.Point(13, 12);
			this.ckbxZip.Name = "ckbxZip";
			this.ckbxZip.TabIndex = 0;
			this.ckbxZip.Text = "Zip files";
			this.ckbxZip.UseVisualStyleBackColor = true;
			// 
			// ckbxEncrypt
			// 
			this.ckbxEncrypt.AutoCheck = false;
			this.ckbxEncrypt.AutoSize = true;
			this.ckbxEncrypt.Location = new System.Drawing.Point(13, 37);
			this.ckbxEncrypt.Name = "ckbxEncrypt";
			this.ckbxEncrypt.TabIndex = 1;
			this.ckbxEncrypt.Text = "Encrypt files (password)...";
			this.ckbxEncrypt.UseVisualStyleBackColor = true;
			this.ckbxEncrypt.Click += new System.EventHandler(this.ckbxEncrypt_Click);
			// 
			// ckbxUpdatesOnly
			// 
			this.ckbxUpdatesOnly.AutoSize = true;
			this.ckbxUpdatesOnly.Location = new System.Drawing.Point(13, 62);
			this.ckbxUpdatesOnly.Name = "ckbxUpdatesOnly";
			this.ckbxUpdatesOnly.TabIndex = 2;
			this.ckbxUpdatesOnly.Text = "Updates only (keep newer files)";
			this.ckbxUpdatesOnly.UseVisualStyleBackColor = true;
			// 
			// butnOK
			// 
			this.butnOK.Location = new System.Drawing.Point(301, 12);
			this.butnOK.Name = "butnOK";
			this.butnOK.Size = new System.Drawing.Size(75, 23);
			this.butnOK.TabIndex = 3;
			this.butnOK.Text = "OK";
			this.butnOK.UseVisualStyleBackColor = true;
			this.butnOK.Click += new System.EventHandler(this.butnOK_Click);
			// 
			// butnCancel
			// 
			this.butnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butnCancel.Location = new System.Drawing.Point(301, 41);
			this.butnCancel.Name = "butnCancel";
			this.butnCancel.Size = new System.Drawing.Size(75, 23);
			this.butnCancel.TabIndex = 4;
			this.butnCancel.Text = "Cancel";
			this.butnCancel.UseVisualStyleBackColor = true;
			this.butnCancel.Click += new System.EventHandler(this.butnCancel_Click);
			// 
			// FormFolderOptions
			// 
			this.AcceptButton = this.butnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.butnCancel;
			this.ClientSize = new System.Drawing.Size(388, 95);
			this.ControlBox = false;
			this.Controls.Add(this.butnCancel);
			this.Controls.Add(this.butnOK);
			this.Controls.Add(this.ckbxUpdatesOnly);
			this.Controls.Add(this.ckbxEncrypt);
			this.Controls.Add(this.ckbxZip);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "FormFolderOptions";
			this.Text = "Folder Options";
			this.Load += new System.EventHandler(this.FormFolderOptions_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private System.Windows.Forms.CheckBox ckbxZip;
		private System.Windows.Forms.CheckBox ckbxEncrypt;
		private System.Windows.Forms.CheckBox ckbxUpdatesOnly;
		private System.Windows.Forms.Button butnOK;
		private System.Windows.Forms.Button butnCancel;
	}
}
