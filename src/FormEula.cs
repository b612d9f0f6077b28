using System;
using System.Windows.Forms;

namespace SyncShell
{
	/// <summary>
	/// The licence agreement. Only the Accept button gives DialogResult.OK.
	/// </summary>
	public partial class FormEula: Form
	{
		public FormEula() {
			InitializeComponent();
		}

		private void butnAccept_Click(object sender, EventArgs e) {
			DialogResult						= DialogResult.OK;
			Close();
		}

		private void butnDecline_Click(object sender, EventArgs e) {
			DialogResult						= DialogResult.Cancel;
			Close();
		}
	}
}
