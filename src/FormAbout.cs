/*
 * Shows an About dialog whose version label reads this assembly's version; OK closes it with
 * DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace SyncShell
{
	public partial class FormAbout: Form
	{
		public FormAbout() {
			InitializeComponent();
			lblVersion.Text						= string.Format("Version {0}", typeof(FormAbout).Assembly.GetName().Version);
		}

		private void butnOK_Click(object sender, EventArgs e) {
			DialogResult						= DialogResult.OK;
			Close();
		}
	}
}
