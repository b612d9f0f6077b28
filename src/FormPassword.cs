/*
 * Shows a modal password dialog that either creates a new password, typed twice and matched, or
 * takes an existing one in a single box. Load sets up the title, which boxes are visible, any
 * prefilled OldPassword and the read-only ReviewOnly state. Every text edit and every toggle of
 * the reveal checkbox calls HandleActivation, which enables OK only while PasswordsOK passes and
 * ReviewOnly is off. OK copies the first box into Password and closes with DialogResult.OK. Clear
 * also closes with OK but leaves Password null. OldPassword and ReviewOnly are read in Load, so
 * callers set them before showing the form.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SyncShell
{
	public partial class FormPassword: Form
	{
		public bool				ModeNew						{ get;	private set; }
		public string			Password					{ get;	private set; }
		public static readonly char
								PasswordMask				= '#';
		public string			OldPassword					{ get; set; }
		public bool				AllowClear					{ get; private set; }
		public string			Hint						{ get; private set; }
		public int				MinimumPasswordLength		{ get; set; }
		public bool				ReviewOnly					{ get; set; }

		public FormPassword(bool bNewPassword, string sHint, bool bAllowClear = false) {
			ModeNew								= bNewPassword;
			MinimumPasswordLength				= 8;
			Password							= null;
			Hint								= sHint;
			AllowClear							= bAllowClear;
			OldPassword							= null;
			ReviewOnly							= false;
			InitializeComponent();
			tbxPw1.PasswordChar					= PasswordMask;
			tbxPw2.PasswordChar					= PasswordMask;
		}

		/// <summary>
		/// A PasswordChar of '\0' shows plain text, so one checkbox unmasks or re-masks both boxes
		/// together.
		/// </summary>
		private void HandleActivation() {
			butnOK.Enabled						= PasswordsOK() && ! ReviewOnly;
			tbxPw2.PasswordChar					= tbxPw1.PasswordChar	= ckbxReveal.Checked ? '\0' : PasswordMask;
		}

		/// <summary>
		/// Only the first box is checked for length, and the second counts only when creating a new
		/// password. With a minimum of 8, a seven-character entry such as "abcdefg" fails.
		/// </summary>
		private bool PasswordsOK() {
			string sPw1							= tbxPw1.Text;
			string sPw2							= tbxPw2.Text;
			if( sPw1.Length < MinimumPasswordLength ) {
				return false;
			}
			if( ModeNew && sPw1 != sPw2 ) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// ReviewOnly wins over ModeNew. ModeNew with Hint "backup" gives "Create New Password for
		/// backup".
		/// </summary>
		private string Title() {
			StringBuilder sb					= new StringBuilder();
			if( ReviewOnly ) {
				sb.Append("Review Existing Password");
			} else if( ModeNew ) {
				sb.Append("Create New Password");
			} else {
				sb.Append("Enter Existing Password");
			}
			if( ! string.IsNullOrEmpty(Hint) ) {
				sb.AppendFormat(" for {0}", Hint);
			}
			return sb.ToString();
		}

        private void FormPassword_Load(object sender, EventArgs e)
        {
            if (!ModeNew)
            {
                lblPw2.Visible = false;
                tbxPw2.Visible = false;
            }

            Text = Title();

            butnClear.Visible = AllowClear;

            if (!String.IsNullOrEmpty(OldPassword))
            {
                tbxPw1.Text = OldPassword;
                if (tbxPw2.Visible)
                    tbxPw2.Text = OldPassword;
            }

            if (ReviewOnly)
            {
                tbxPw1.ReadOnly = true;
                if (tbxPw2.Visible)
                    tbxPw2.ReadOnly = true;
                butnOK.Enabled = false;
                butnClear.Visible = false;
            }

            tbxPw1.Focus();
            HandleActivation();
        }

        private void butnOK_Click(object sender, EventArgs e)
        {
            // When validation fails nothing happens, and the dialog stays open.
            if (PasswordsOK())
            {
                Password = tbxPw1.Text;
                DialogResult = DialogResult.OK;
                Close();
            }
        }


        private void butnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void tbxPw1_TextChanged(object sender, EventArgs e) {
			HandleActivation();
		}

		private void tbxPw2_TextChanged(object sender, EventArgs e) {
			HandleActivation();
		}

		/// <summary>
		/// Focus goes back to the first box each time the form is activated.
		/// </summary>
		private void FormPassword_Activated(object sender, EventArgs e) {
			tbxPw1.Focus();
		}

		private void ckbxReveal_CheckedChanged(object sender, EventArgs e) {
			HandleActivation();
		}

		/// <summary>
		/// Null Password with DialogResult.OK tells callers to clear the password, which Cancel
		/// does not.
		/// </summary>
		private void butnClear_Click(object sender, EventArgs e) {
            Password			= null;
			DialogResult		= DialogResult.OK;
			Close();
		}
	}
}
