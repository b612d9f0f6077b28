using System;

namespace SyncShell
{
	partial class FormPassword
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
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.butnOK = new System.Windows.Forms.Button();
			this.butnCancel = new System.Windows.Forms.Button();
			this.lblPw1 = new System.Windows.Forms.Label();
			this.tbxPw1 = new System.Windows.Forms.TextBox();
			this.tbxPw2 = new System.Windows.Forms.TextBox();
			this.lblPw2 = new System.Windows.Forms.Label();
			this.ckbxReveal = new System.Windows.Forms.CheckBox();
			this.butnClear = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// butnOK
			// 
			this.butnOK.Location = new System.Drawing.Point(431, 12);
			this.butnOK.Name = "butnOK";
			this.butnOK.Size = new System.Drawing.Size(75, 23);
			this.butnOK.TabIndex = 0;
			this.butnOK.Text = "OK";
			this.butnOK.UseVisualStyleBackColor = true;
			this.butnOK.Click += new System.EventHandler(this.butnOK_Click);
			// 
			// butnCancel
			// 
			this.butnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butnCancel.Location = new System.Drawing.Point(431, 41);
			this.butnCancel.Name = "butnCancel";
			this.butnCancel.Size = new System.Drawing.Size(75, 23);
			this.butnCancel.TabIndex = 1;
			this.butnCancel.Text = "Cancel";
			this.butnCancel.UseVisualStyleBackColor = true;
			this.butnCancel.Click += new System.EventHandler(this.butnCancel_Click);
			// 
			// lblPw1
			// 
			this.lblPw1.AutoSize = true;
			this.lblPw1.Location = new System.Drawing.Point(9, 12);
			this.lblPw1.Name = "lblPw1";
			this.lblPw1.Size = new System.Drawing.Size(229, 15);
			this.lblPw1.TabIndex = 2;
			this.lblPw1.Text = "Enter password (minimum 8 characters):";
			// 
			// tbxPw1
			// 
			this.tbxPw1.Location = new System.Drawing.Point(9, 35);
			this.tbxPw1.Name = "tbxPw1";
			this.tbxPw1.PasswordChar = '#';
			this.tbxPw1.Size = new System.Drawing.Size(397, 21);
			this.tbxPw1.TabIndex = 3;
			this.tbxPw1.TextChanged += new System.EventHandler(this.tbxPw1_TextChanged);
			// 
			// tbxPw2
			// 
			this.tbxPw2.Location = new System.Drawing.Point(9, 82);
			this.tbxPw2.Name = "tbxPw2";
			this.tbxPw2.PasswordChar = '#';
			this.tbxPw2.Size = new System.Drawing.Size(397, 21);
			this.tbxPw2.TabIndex = 5;
			this.tbxPw2.TextChanged += new System.EventHandler(this.tbxPw2_TextChanged);
			// 
			// lblPw2
			// 
			this.lblPw2.AutoSize = true;
			this.lblPw2.Location = new System.Drawing.Point(9, 59);
			this.lblPw2.Name = "lblPw2";
			this.lblPw2.Size = new System.Drawing.Size(114, 15);
			this.lblPw2.TabIndex = 4;
			this.lblPw2.Text = "Re-enter password:";
			// 
			// ckbxReveal
			// 
			this.ckbxReveal.AutoSize = true;
			this.ckbxReveal.Location = new System.Drawing.Point(13, 110);
			this.ckbxReveal.Name = "ckbxReveal";
			this.ckbxReveal.Size = new System.Drawing.Size(128, 19);
			this.ckbxReveal.TabIndex = 6;
			this.ckbxReveal.Text = "Show Password(s)";
			this.ckbxReveal.UseVisualStyleBackColor = true;
			this.ckbxReveal.CheckedChanged += new System.EventHandler(this.ckbxReveal_CheckedChanged);
			// 
			// butnClear
			// 
			this.butnClear.Location = new System.Drawing.Point(431, 71);
			this.butnClear.Name = "butnClear";
			this.butnClear.Size = new System.Drawing.Size(75, 23);
			this.butnClear.TabIndex = 7;
			this.butnClear.Text = "Clear";
			this.butnClear.UseVisualStyleBackColor = true;
			this.butnClear.Click += new System.EventHandler(this.butnClear_Click);
			// 
			// FormPassword
			// 
			this.AcceptButton = this.butnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.butnCancel;
			this.ClientSize = new System.Drawing.Size(518, 137);
			this.ControlBox = false;
			this.Controls.Add(this.butnClear);
			this.Controls.Add(this.ckbxReveal);
			this.Controls.Add(this.tbxPw2);
			this.Controls.Add(this.lblPw2);
			this.Controls.Add(this.tbxPw1);
			this.Controls.Add(this.lblPw1);
			this.Controls.Add(this.butnCancel);
			this.Controls.Add(this.butnOK);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "FormPassword";
			this.Text = "Enter Password";
			this.Activated += new System.EventHandler(this.FormPassword_Activated);
			this.Load += new System.EventHandler(this.FormPassword_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private System.Windows.Forms.Button butnOK;
		private System.Windows.Forms.Button butnCancel;
		private System.Windows.Forms.Label lblPw1;
		private System.Windows.Forms.TextBox tbxPw1;
		private System.Windows.Forms.TextBox tbxPw2;
		private System.Windows.Forms.Label lblPw2;
		private System.Windows.Forms.CheckBox ckbxReveal;
		private System.Windows.Forms.Button butnClear;
	}
}
