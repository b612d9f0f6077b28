/*
 * Handlers wired by the designer, nearly all forwarding one control event to a Handle method in
 * the main partial file. The few with logic of their own are the right-click menu, the timer's
 * re-entry guard, close confirmation, tree selection and the end of an item rename.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using GWUtilities.General;

namespace SyncShell
{
    public partial class FormSyncShell : Form
    {
		/// <summary>
		/// MouseEventArgs coordinates are relative to the list, and pt is used as given for both
		/// the hit test and the menu position.
		/// </summary>
		private void lvwItems_MouseUp( object sender, MouseEventArgs e )
		{
			if ( !ListViewItemsChangesAllowed )
				return;

			if ( e.Button == MouseButtons.Right )
			{
				Point pt = new Point( e.X, e.Y );
				lvwItems.PointToClient( pt );
				ListViewItem lviClicked = lvwItems.GetItemAt( pt.X, pt.Y );

				Trace.WriteLine( string.Format( "Right click on {0}", ( lviClicked == null ? "<null>" : lviClicked.Text ) ) );

				ShowItemsContextMenu( pt, lviClicked );
			}
		}

		/// <summary>
		/// Ticks arriving while a modal dialog inside HandleTimer pumps messages return at once.
		/// With bDebug, a cFiddle left above zero is reported and reset.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
		{
			if ( cTimerEntries > 0 )
				return;

			++cTimerEntries;
			
			if ( cFiddle > 0 && bDebug )
			{
				ShowMessageBox( "Fiddle count not zero.", "Internal Error" );
				cFiddle = 0;
			}

			HandleTimer();

			--cTimerEntries;
		}

		private void FormSyncShell_Load(object sender, EventArgs e)
		{
			HandleLoad();
		}

		private void FormSyncShell_Shown(object sender, EventArgs e)
		{
			HandleShown();
		}

		private void butnSetSyncFolder_Click(object sender, EventArgs e)
		{
			HandleSetSyncFolder();
		}

		private void butnSyncApply_Click(object sender, EventArgs e)
		{
			HandleSyncSelectFolder();
		}

		private void butnSyncAdd_Click(object sender, EventArgs e)
		{
			HandleSyncFolderChange( EAction.Add );
		}

		private void butnSyncUpdate_Click(object sender, EventArgs e)
		{
			HandleSyncFolderChange( EAction.Update );
		}

		private void butnSyncDelete_Click(object sender, EventArgs e)
		{
			HandleSyncFolderChange( EAction.Delete );
		}

		private void tbxSyncFolder_TextChanged(object sender, EventArgs e)
		{
			HandleActivationSettings();
		}

		private void cbxSyncFolders_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleSyncFolderSelected();
		}

		private void tabMain_Selected(object sender, TabControlEventArgs e)
		{
			HandleTabPageSelected( e.TabPage );
		}

		private void tabMain_Selecting(object sender, TabControlCancelEventArgs e)
		{
			// Tab changes are never cancelled.
			e.Cancel = false;
		}

		private void menuTestInitialize_Click( object sender, EventArgs e )
		{
			Config = new Configurator();
			// Replaces the configuration with one fixed test folder and shows it.
			CurrentSyncFolder = new SyncFolderBase( "Box.Net Testing", "G:\\Temp\\SyncTest" );
			Config.BaseFolders.Add( CurrentSyncFolder );
			ReloadCurrentFolderBase();
		}

		private void menuTestInternal_Click( object sender, EventArgs e )
		{
			TestFolderOptionsExport();
		}

		private void menuActionsRefresh_Click( object sender, EventArgs e )
		{
			ReloadCurrentFolderBase();
		}

		private void menuEditCopy_Click(object sender, EventArgs e)
		{
			InitiateCopyToClipboard();
		}

		private void menuEditPaste_Click(object sender, EventArgs e)
		{
			PerformPaste();
		}

		private void menuEditSelectAll_Click(object sender, EventArgs e)
		{
			HandleSelectAll();
		}

		private void menuEditDelete_Click(object sender, EventArgs e)
		{
			HandleDeleteItems();
		}

		private void menuEditDeleteAll_Click(object sender, EventArgs e)
		{
			HandleDeleteItems( true );
		}

		private void menuEditRename_Click( object sender, EventArgs e )
		{
			HandleRenameItem();
		}

		private void menuEditNewFolder_Click(object sender, EventArgs e)
		{
			HandleCreateNewFolder();
		}

		private void menuEditCopyAll_Click( object sender, EventArgs e )
		{
			InitiateCopyToClipboard( true );
		}

		private void menuActionsExport_Click( object sender, EventArgs e )
		{
			HandleExportFolderOptions();
		}

		private void menuActionsImport_Click( object sender, EventArgs e )
		{
			HandleImportFolderOptions();
		}

		private void ctxmnuItemsDelete_Click( object sender, EventArgs e )
		{
			HandleDeleteItems();
		}

		private void ctxmnuItemsRename_Click( object sender, EventArgs e )
		{
			HandleRenameItem();
		}

		private void ctxmnuItemsNewFolder_Click( object sender, EventArgs e )
		{
			HandleCreateNewFolder();
		}

		private void ctxmnuItemsSelectAll_Click( object sender, EventArgs e )
		{
			HandleSelectAll();
		}

		private void ctxmnuItemsCopyAll_Click( object sender, EventArgs e )
		{
			InitiateCopyToClipboard( true );
		}

		private void ctxmnuItemsDeleteAll_Click( object sender, EventArgs e )
		{
			HandleDeleteItems( true );
		}

		private void FormSyncShell_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Cleanup runs only after confirmation; otherwise the close is cancelled and the form
			// stays open.
			if ( VerifyTermination() )
				HandleTermination();
			else
				e.Cancel = true;
		}

		private void menuOptionsConfigPw_Click(object sender, EventArgs e)
		{
			SetConfigurationPassword();
		}

		private void menuOptionsDocTypesRegister_Click( object sender, EventArgs e )
		{
			HandleRegisterDocumentTypes( true );
		}

		private void menuOptionsDocTypesUnregister_Click( object sender, EventArgs e )
		{
			HandleRegisterDocumentTypes( false );
		}

		private void menuOptionsSuppressCopying_Click( object sender, EventArgs e )
		{
			HandleToggleSuppressCopying();
		}

		private void menuFileExit_Click( object sender, EventArgs e )
		{
			Close();
		}

		private void menuHelpUsersGuide_Click( object sender, EventArgs e )
		{
			StartHelpBrowser();
		}

		private void menuHelpAbout_Click( object sender, EventArgs e )
		{
			HandleHelpAbout();
		}

		private void tsstatusbutnActivity_ButtonClick(object sender, EventArgs e)
		{
			// Clicking the activity button stops tasks only while busy.
			if ( Busy )
				HandleStopAllTasks();
		}

		private void tsbutnJournalErase_Click( object sender, EventArgs e )
		{
			HandleEraseJournal();
		}

		private void tsbutnJournalSnapshot_Click( object sender, EventArgs e )
		{
			SaveAndEditJournal();
		}

		private void tsbutnOptions_Click( object sender, EventArgs e )
		{
			HandleFolderOptions();
		}

		private void tvwFolders_AfterSelect( object sender, TreeViewEventArgs e )
		{
			// Selections made during programmatic rebuilds are ignored.
			if ( cFiddle > 0 )
				return;
			
			ReloadItems();
		}

		private void tvwFolders_Enter( object sender, EventArgs e )
		{
			SetFolderTab();
		}

		private void tvwFolders_DoubleClick( object sender, EventArgs e )
		{
			ExpandSelectedFolderTreeNode();
		}

		private void lvwItems_AfterLabelEdit( object sender, LabelEditEventArgs e )
		{
			SSListViewItem sslvi = lvwItems.Items[ e.Item ] as SSListViewItem;

			// A false result, including for a null label from an unchanged edit, cancels the edit
			// so the old label stays.
			e.CancelEdit = !HandleRenameItem( sslvi, e.Label );
		}

		private void lvwItems_DoubleClick( object sender, EventArgs e )
		{
			if ( !ListViewItemsChangesAllowed )
				return;
			
			ExpandFolderItem();
		}

		private void lvwItems_SelectedIndexChanged( object sender, EventArgs e )
		{
		}
	}
}
