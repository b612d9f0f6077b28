using System;
using System.Windows.Forms;

using GWUtilities.Encryption;

namespace SyncShell
{
	/// <summary>
	/// Zip, encrypt and updates-only settings of one folder. A folder that has contents is shown
	/// for review only, since its options can no longer change.
	/// </summary>
	public partial class FormFolderOptions: Form
	{
		public FolderOptions	Options						{ get;	private set; }
		public string			FolderPath					{ get;	private set; }
		public bool				ReviewOnly					{ get;	private set; }

		public FormFolderOptions(SyncFolderBase sfb, string sPath, bool bHasContents) {
			FolderOptions fopt;
			sfb.FindFolderOptions(sPath, out fopt);
			Options								= fopt;
			FolderPath							= sPath;
			ReviewOnly							= bHasContents;
			InitializeComponent();
		}

		private void FormFolderOptions_Load(object sender, EventArgs e) {
			Text								= string.Format(ReviewOnly ? "Review Folder Options for {0}" : "Folder Options for {0}", SSTreeNode.DisplayName(FolderPath));
			ckbxZip.Checked						= Options.IsZipped;
			ckbxEncrypt.Checked					= Options.HasPassword;
			ckbxUpdatesOnly.Checked				= Options.UpdatesOnly;
			ckbxZip.Enabled						= ckbxUpdatesOnly.Enabled = butnOK.Enabled = ! ReviewOnly;
		}

		/// <summary>
		/// The check mark follows the password: Clear in the password dialog removes it.
		/// </summary>
		private void ckbxEncrypt_Click(object sender, EventArgs e) {
			using( FormPassword fpw = new FormPassword(! ReviewOnly, SSTreeNode.DisplayName(FolderPath), ! ReviewOnly) ) {
				fpw.OldPassword					= Options.Password;
				fpw.ReviewOnly					= ReviewOnly;
				if( fpw.ShowDialog(this) == DialogResult.OK ) {
					Options.Password			= fpw.Password;
				}
			}
			ckbxEncrypt.Checked					= Options.HasPassword;
		}

		private void butnOK_Click(object sender, EventArgs e) {
			Options								= new FolderOptions(ckbxZip.Checked ? ZipEncrypter.EOptions.ZIPPED : ZipEncrypter.EOptions.NONE, Options.Password, ckbxUpdatesOnly.Checked);
			DialogResult						= DialogResult.OK;
			Close();
		}

		private void butnCancel_Click(object sender, EventArgs e) {
			DialogResult						= DialogResult.Cancel;
			Close();
		}
	}
}
