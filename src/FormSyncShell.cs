/*
 * Main-window logic for browsing a synchronized folder, running background file tasks on it and
 * journaling what they report. Startup happens on the first timer tick after the form is shown:
 * the configuration is loaded with a password, a sync folder is chosen, and the tree on the left
 * plus the item list on the right are filled. After that, each tick runs deferred actions and
 * turns queued task notifications into journal entries. It also checks whether the whole batch of
 * tasks has finished and applies queued file-watcher events to the tree and list. Task
 * notifications reach the UI thread through Notification, and watcher events through the
 * FileSystemEvents queue. The cFiddle counter brackets programmatic tree and list rebuilds, and
 * Busy gates the menus, the settings tab and drag-and-drop.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;

using GWUtilities.General;
using Utilities;
using GWUtilities.Config;
using GWUtilities.Forms;

namespace SyncShell
{
	public partial class FormSyncShell : Form, TaskNotifyAgent
	{

		/// <summary>
		/// Returns true only when the user picks Yes; any other dialog result counts as No.
		/// </summary>
		static public bool YesNoQuestion( string sQuestion, string sCaption )
		{
			DialogResult rslt = MessageBox.Show( sQuestion, sCaption, MessageBoxButtons.YesNo );
			return rslt == DialogResult.Yes;
		}

		/// <summary>
		/// Returns the raw result so callers can tell Cancel apart from No.
		/// </summary>
		static public DialogResult YesNoCancelQuestion( string sQuestion, string sCaption )
		{
			DialogResult rslt = MessageBox.Show( sQuestion, sCaption, MessageBoxButtons.YesNoCancel );

			return rslt;
		}

		static public DialogResult ShowMessageBox( string sMsg, string sTitle )
		{
			DialogResult rslt = MessageBox.Show( sMsg, sTitle );
			return rslt;
		}

		static public void InternalErrorMessage( string sMsg )
		{
			ShowMessageBox( sMsg, "Internal Error" );
		}

		/// <summary>
		/// Throws instead of showing anything, so the caller's work unwinds; both
		/// InternalErrorAssert overloads rely on this.
		/// </summary>
		static public void InternalError( string sMsg )
		{
			throw new ApplicationException( sMsg );
		}

		/// <summary>
		/// Does nothing when bCondition is true; otherwise throws ApplicationException carrying
		/// sMsg.
		/// </summary>
		static public void InternalErrorAssert( bool bCondition, string sMsg )
		{
			if ( !bCondition )
				InternalError( sMsg );
		}

		static public void InternalErrorAssert( bool bCondition )
		{
			InternalErrorAssert( bCondition, "Unspecified internal error" );
		}

		/// <summary>
		/// Root whose folders the tree and list display; null when none is chosen, in which case
		/// ChangeCurrentFolderBase disables both views.
		/// </summary>
		SyncFolderBase CurrentSyncFolder = null;

		/// <summary>
		/// Password that successfully loaded the configuration, reused by SaveConfiguration at
		/// exit; when null or empty, saving prompts for a new one.
		/// </summary>
		string sConfigPassword = null;

		/// <summary>
		/// Null from construction until the first post-Shown tick, when
		/// GetPasswordLoadConfiguration assigns a fresh Configurator and, on success, the loaded
		/// one.
		/// </summary>
		Configurator Config { get; set; }

		/// <summary>
		/// Depth of programmatic tree or list rebuilds; while above zero tvwFolders_AfterSelect
		/// skips ReloadItems, so node selections made during a rebuild don't start a nested reload.
		/// Every increment in this class is paired with a decrement in the same method.
		/// </summary>
		int cFiddle = 0;
		/// <summary>
		/// Re-entry guard for timer_Tick: a modal dialog opened inside HandleTimer keeps pumping
		/// messages, and ticks arriving meanwhile return at once.
		/// </summary>
		int cTimerEntries = 0;
		/// <summary>
		/// Set once, on the first tick after Shown; from then on ticks do routine work instead of
		/// startup.
		/// </summary>
		bool bInitialized = false;
		/// <summary>
		/// Set first during termination, so notifications, watcher events and queue processing stop
		/// touching the closing form.
		/// </summary>
		bool bFormIsClosing = false;
		/// <summary>
		/// Set by the Shown event; HandleTimer defers startup until it is true, so startup dialogs
		/// appear over the visible window.
		/// </summary>
		bool bShown = false;

		/// <summary>
		/// UI thread captured in the constructor; Notification compares against it to decide
		/// whether to marshal with BeginInvoke.
		/// </summary>
		Thread threadMain = null;

		/// <summary>
		/// Status-button images loaded in LoadImages and swapped by ToggleBusy.
		/// </summary>
		Image imgBusy = null;
		Image imgNotBusy = null;

		/// <summary>
		/// Cleared when the password prompt is cancelled or no password loads the file;
		/// HandleTermination saves only while it is still true.
		/// </summary>
		bool bSaveConfiguration = true;

		/// <summary>
		/// Actions deferred to the next timer tick, such as selecting a tree node after a
		/// double-click finishes or opening the folder browser after a tab switch.
		/// </summary>
		DelayedActionList DActionList = new DelayedActionList();
		/// <summary>
		/// Filled on the UI thread by TaskNotificationHandler and emptied into the journal by
		/// ProcessNotifyQueue.
		/// </summary>
		TaskNotifyQueue NotifyQueue = new TaskNotifyQueue();
		/// <summary>
		/// Watcher callbacks may come from other threads; this concurrent queue hands their events
		/// to DrainFileSystemEventQueue on the UI thread.
		/// </summary>
		ConcurrentQueue<FileSystemEventArgs> FileSystemEvents = new ConcurrentQueue<FileSystemEventArgs>();

		/// <summary>
		/// Running tasks keyed by task, each with a TaskMonitor holding its final action,
		/// completion reason and journal and exception counts.
		/// </summary>
		public ActiveTaskDictionary ActiveTaskSet { get; set; }

		/// <summary>
		/// Non-null exactly between FileWatchingStart and FileWatchingStop, which is what Watching
		/// reports.
		/// </summary>
		FSWatcher watcher = null;
		bool Watching { get { return watcher != null; } }

		/// <summary>
		/// Busy state last applied to the status strip; ToggleBusy acts only when Busy differs from
		/// it.
		/// </summary>
		bool bWasBusy = false;

		/// <summary>
		/// Designer caption captured in HandleLoad; ChangeCurrentFolderBase appends the current
		/// folder name to it.
		/// </summary>
		string sTitle = null;

		int cCountTreeReloads = 0;
		int cCountItemReloads = 0;

		/// <summary>
		/// Initialized false: bDebug keeps the exporter's temporary directory at exit and enables
		/// the fiddle check in timer_Tick, bTrace writes each watcher event to Trace, and bTesting
		/// shows the Test menu.
		/// </summary>
		bool bDebug = false;
		bool bTrace = false;
		bool bTesting = false;

		/// <summary>
		/// Stays true until MonitorActiveTasks resets the set once every task in the batch has
		/// completed, because completed tasks still count in TaskCount until then.
		/// </summary>
		public bool Busy
		{
			get { return ActiveTaskSet.TaskCount > 0; }
		}

		/// <summary>
		/// Gates list context menus and double-click expansion while tasks run.
		/// </summary>
		protected bool ListViewItemsChangesAllowed
		{
			get { return !Busy; }
		}

		/// <summary>
		/// Gives the task infrastructure the form itself as its control.
		/// </summary>
		Control TaskNotifyAgent.Control
		{
			get { return this; }
		}

		/// <summary>
		/// Records the UI thread before anything else; Config stays null until startup in
		/// HandleTimer.
		/// </summary>
		public FormSyncShell()
		{
			threadMain = Thread.CurrentThread;

			InitializeComponent();

			Config = null;

			ActiveTaskSet = new ActiveTaskDictionary();
		}

		/// <summary>
		/// Process.Start with a path hands it to the shell, which opens it with the program
		/// registered for it.
		/// </summary>
		void LaunchIEProcess( string sUrl )
		{
			Process.Start( sUrl );
		}

		static string ExecutableDirectory
		{
			get
			{
				return Path.GetDirectoryName( Application.ExecutablePath );
			}
		}

		/// <summary>
		/// Help folder next to the executable; StartHelpBrowser opens default.htm inside it.
		/// </summary>
		static string HelpDirectory
		{
			get { return Path.Combine( ExecutableDirectory, "Help" ); }
		}

		void StartHelpBrowser()
		{
			string sUrl = Path.Combine( HelpDirectory, "default.htm" );
			LaunchIEProcess( sUrl );
		}

		void HandleHelpAbout()
		{
			using ( FormAbout fab = new FormAbout() )
			{
				fab.ShowDialog( this );
			}
		}

		/// <summary>
		/// Tasks call this, possibly from worker threads. It does nothing once closing has begun,
		/// runs the handler directly on the UI thread, and otherwise queues it with BeginInvoke,
		/// which returns without waiting.
		/// </summary>
		void TaskNotifyAgent.Notification( TaskNotifyItem tni )
		{
			if ( bFormIsClosing )
				return;

			if ( threadMain == Thread.CurrentThread )   //  we have to call on the thread on which we live
				TaskNotificationHandler( tni );
			else
				this.BeginInvoke( new Action<TaskNotifyItem>( TaskNotificationHandler ), tni );
		}

		/// <summary>
		/// Runs on the UI thread. A status item for a task still in ActiveTaskSet updates its
		/// monitor: Aborted marks it finished without its final action, and Stopped, the normal
		/// end, marks it finished and then runs the final action. Every item, status or not, is
		/// then queued for the journal.
		/// </summary>
		void TaskNotificationHandler( TaskNotifyItem tni )
		{
			TaskNotifyStatus tns = tni as TaskNotifyStatus;  //  test for status change to aborted or stopped

			if ( tns != null )
			{
				TaskBase tsk = tns.Task;

				TaskMonitor tm;

				if ( ActiveTaskSet.TryGetValue( tsk, out tm ) )
				{
					switch ( tsk.Status )
					{
						case TaskBase.EStatus.Aborted:
						{
							// An abort that carries an exception is recorded as Exception, and a
							// plain abort is recorded as Aborted.
							tm.CompletionReason = ( tns.Exception == null ? TaskException.ETaskReason.Aborted : TaskException.ETaskReason.Exception );
							tm.MarkFinished();
							break;
						}

						case TaskBase.EStatus.Stopped:  //  runs to completion
						{
							tm.MarkFinished();
							// The final action runs only here, so a stopped export fills the
							// clipboard and an aborted one never does.
							tm.PerformFinalAction();
							break;
						}
					}
				}
			}

			NotifyQueue.Put( tni );
		}

		/// <summary>
		/// Empties NotifyQueue. Each item whose task is still in ActiveTaskSet raises that task's
		/// entry count, raises its exception count when it is a TaskItemException, and adds a
		/// journal line when the factory produces one. Items whose task is no longer in the set,
		/// for example after Reset, are dropped.
		/// </summary>
		void ProcessNotifyQueue()
		{
			if ( bFormIsClosing )
				return;

			TaskNotifyItem tni = null;

			while ( ( tni = NotifyQueue.Get() ) != null )
			{
				TaskMonitor tm;

				if ( ActiveTaskSet.TryGetValue( tni.Task, out tm ) )
				{
					tm.JournalEntryCount += 1;

					JournalItem ji = JournalTaskItemFactory.CreateFromTaskItem( tni );

					if ( tni is TaskItemException )
						tm.JournalExceptionCount += 1;

					if ( ji != null )
						AddJournalItem( ji );
				}
			}

			// Caps the journal at 3000 lines by removing the oldest; e.g. 3002 lines cause two
			// removals. Reselecting the last line keeps the newest entry in view.
			while ( lbxJournal.Items.Count > 3000 )
			{
				lbxJournal.Items.RemoveAt( 0 );
				lbxJournal.SelectedItem = lbxJournal.Items[ lbxJournal.Items.Count - 1 ];
			}
		}

		/// <summary>
		/// Selecting the new item scrolls the list box to it; null is ignored.
		/// </summary>
		void AddJournalItem( JournalItem ji )
		{
			if ( ji != null )
			{
				lbxJournal.Items.Add( ji );
				lbxJournal.SelectedItem = ji;
			}
		}

		void HandleEraseJournal()
		{
			lbxJournal.Items.Clear();
		}

		/// <summary>
		/// Called every tick. It acts only when at least one task has completed and all tasks have,
		/// since an empty set would otherwise match 0 == 0. It drains watcher events and flushes
		/// notifications so exception counts are final. It reads the count before Reset clears the
		/// monitors, logs the end and warns if any task raised exceptions. ToggleBusy then updates
		/// the UI for the new state.
		/// </summary>
		void MonitorActiveTasks()
		{
			int cDone = ActiveTaskSet.CompletedTaskCount();

			if ( cDone > 0 && cDone == ActiveTaskSet.TaskCount )  //  we're done with a batch of tasks
			{
				DrainFileSystemEventQueue(); //  should be empty, but while we're here...
				ProcessNotifyQueue();

				// Must be read before Reset, which discards the monitors holding these counts.
				int cExceptions = ActiveTaskSet.ExceptionCount();

				ActiveTaskSet.Reset();

				AddJournalItem( new JournalNews( "Processing Ended" ) );

				if ( cExceptions > 0 )
					ShowMessageBox( "Warning: exceptions occurred. See journal for details.", "Background Tasks Completed" );
			}

			ToggleBusy();
		}

		/// <summary>
		/// Adds a task with its final action, using VoidAction when none is given; "Processing
		/// Begun" is logged only for the first task of a batch. If RunAllReady throws, the error is
		/// shown and the task is removed so the batch doesn't wait on it.
		/// </summary>
		void SpawnTaskItem( TaskBase tsk, DelayedAction da = null, bool bTesting = false )
		{
			if ( da == null )
				da = DelayedAction.VoidAction();

			tsk.Testing = bTesting;

			if ( ActiveTaskSet.TaskCount == 0 )
				AddJournalItem( new JournalNews( "Processing Begun" ) );

			ActiveTaskSet.Add( tsk, da );

			if ( !TryCall( ActiveTaskSet.RunAllReady, "Spawn Action Failed" ) )
				ActiveTaskSet.Remove( tsk );

			ToggleBusy();
		}

		/// <summary>
		/// Changes the status strip only on a transition: busy shows a marquee bar, the busy image
		/// and "Processing...", and idle reverses all three. Both ways it then re-enables the
		/// settings controls and menus for the new state.
		/// </summary>
		void ToggleBusy()
		{
			bool b = Busy;

			if ( bWasBusy == b )
				return;

			Trace.WriteLine( string.Format( "Busy = {0}", b ) );

			bWasBusy = b;

			if ( b )
			{
				tsstatusProgBar.MarqueeAnimationSpeed = 30;
				tsstatusProgBar.Style = ProgressBarStyle.Marquee;
				tsstatusProgBar.Enabled = true;
				tsstatusbutnActivity.Image = imgBusy;
				tsstatusLabelRight.Text = "Processing...";
			}
			else
			{
				tsstatusProgBar.Enabled = false;
				tsstatusProgBar.Style = ProgressBarStyle.Continuous;
				tsstatusProgBar.MarqueeAnimationSpeed = 0;
				tsstatusbutnActivity.Image = imgNotBusy;
				tsstatusLabelRight.Text = string.Empty;
			}

			tsstatusProgBar.Invalidate();
			tsstatusbutnActivity.Invalidate();
			tsstatusLabelRight.Invalidate();

			ToggleEnableSettingsTab();

			HandleActivation();
		}

		/// <summary>
		/// Used by the activity button and by termination; calls AbortAll when the set reports
		/// Terminated and StopAll otherwise.
		/// </summary>
		void HandleStopAllTasks()
		{
			if ( ActiveTaskSet.Status == ActiveTaskDictionary.EStatus.Terminated )
				ActiveTaskSet.AbortAll();
			else
				ActiveTaskSet.StopAll();

			HandleActivation();
		}

		/// <summary>
		/// Runs every tick, so enabled states follow the current selection, list contents and
		/// clipboard. While busy the Edit, Actions and Options menus are disabled as a whole and
		/// their items keep their last states.
		/// </summary>
		void HandleActivation()
		{
			tvwFolders.Enabled = !Busy;
			menuActions.Enabled = !Busy;
			menuOptions.Enabled = !Busy;
			menuEdit.Enabled = !Busy;

			if ( menuEdit.Enabled )
			{
				int cItems = lvwItems.Items.Count;
				int cSelItems = ItemsSelectedCount();
				bool bTreeSelected = GetSelectedTreeNode() != null;

				menuActionsImport.Enabled = menuActionsExport.Enabled = menuEditNewFolder.Enabled = bTreeSelected;
				menuEditCopy.Enabled = ( cSelItems > 0 );
				menuEditDelete.Enabled = ( cSelItems > 0 );
				menuEditSelectAll.Enabled = ( cItems > 0 );
				menuEditDeleteAll.Enabled = ( cItems > 0 );
				menuEditCopyAll.Enabled = ( cItems > 0 );
				menuEditRename.Enabled = ( cSelItems == 1 );
				// Paste needs a target folder and a FileDrop on the clipboard that did not come
				// from this form's own export.
				menuEditPaste.Enabled = bTreeSelected && ValidPasteAvailable();

				// Config is null before startup completes, hence the guard.
				if ( bInitialized )
				{
					menuOptionsSuppressCopying.Checked = Config.SuppressPlaintextCopy;
				}
			}

			HandleActivationSettings();
		}

		/// <summary>
		/// Saves the caption and starts the timer, which carries the rest of startup. It clears
		/// anything in the exporter's temporary directory, double-buffers the list, and hides the
		/// Test menu unless bTesting. It seeds bWasBusy so the first ToggleBusy call sees no
		/// spurious change.
		/// </summary>
		void HandleLoad()
		{
			sTitle = Text;

			timer.Enabled = true;

			LoadImages();

			FolderExporter.ClearTemporaryDirectory();

			Extensions.DoubleBuffered( lvwItems, true );

			menuTest.Visible = bTesting;

			bWasBusy = Busy;

			HandleSpecialMenuItems();
			HandleActivation();
		}

		void LoadImages()
		{
			imgNotBusy = Configurator.GetImageByName( "busy_ok.png", true );
			imgBusy = Configurator.GetImageByName( "busy_busy.png", true );

			tsstatusbutnActivity.Image = imgNotBusy;
		}

		void HandleShown()
		{
			bShown = true;
		}

		/// <summary>
		/// The closing flag is set first so callbacks stop. The watcher and tasks are stopped
		/// before the temporary directory is cleared (kept when bDebug) and the configuration
		/// saved; the timer stops last.
		/// </summary>
		void HandleTermination()
		{
			bFormIsClosing = true;

			FileWatchingStop();
			HandleStopAllTasks();

			Extensions.DoubleBuffered( lvwItems, false );

			if ( !bDebug )
				FolderExporter.ClearTemporaryDirectory();

			if ( bSaveConfiguration )
				SaveConfiguration();

			timer.Enabled = false;
		}

		/// <summary>
		/// Closing while tasks run needs a Yes; a No makes FormClosing cancel the close.
		/// </summary>
		bool VerifyTermination()
		{
			if ( !Busy )
				return true;

			return YesNoQuestion( "Tasks are still running.  Are you sure you want to quit?", "Program Terminating" );
		}

		/// <summary>
		/// Before startup it waits for Shown. It then takes the first command-line argument, uses
		/// its directory when it names an existing file, loads the configuration, and opens the
		/// sync folder that references that directory or else the top one. It reveals the file in
		/// the tree and offers setup when no folders exist. After startup each tick runs the
		/// routine steps in order.
		/// </summary>
		void HandleTimer()
		{
			if ( bInitialized )
			{
				DActionList.Perform();
				ProcessNotifyQueue();
				MonitorActiveTasks();
				DrainFileSystemEventQueue();
				HandleActivation();
			}
			else
			{
				if ( bShown )  //  Do this business when form is first visible...
				{
					// Set before the startup work so it runs only once.
					bInitialized = true;

					string sInitialPathFile = ProcessCommandLine();
					string sInitialPath = null;

					// File.Exists(null) is false, so with no argument there is no initial path; a
					// directory argument is ignored.
					if ( File.Exists( sInitialPathFile ) )
					{
						sInitialPath = Path.GetDirectoryName( sInitialPathFile );     

						if ( !Directory.Exists( sInitialPath ) )
							sInitialPath = null;
					}

					if ( GetPasswordLoadConfiguration() )
					{
						SyncFolderBase ssfb = null;

						if ( sInitialPath != null )
							ssfb = Config.GetReferencedFolderBase( sInitialPath );

						if ( ssfb == null )
							ssfb = Config.TopFolder();

						ChangeCurrentFolderBase( ssfb );

						if ( sInitialPath != null )
							ExpandTreeReveal( sInitialPathFile );
					}

					// Config is never null here, since GetPasswordLoadConfiguration assigns a
					// Configurator before any return; without a master file it is that unloaded
					// instance.
					if ( Config.BaseFolders.Count == 0 )
						if ( YesNoQuestion( "You currently have no synchronized folders. Do you want to set one up now?", "Set Up Synchronized Folder" ) )
							HandleSetUpFolder();
				}
			}
		}

		/// <summary>
		/// Returns the first program argument, or null when there is none.
		/// </summary>
		string ProcessCommandLine()
		{
			string[] asArgs = SyncShell.Arguments;

			if ( asArgs == null || asArgs.Count() < 1 )
				return null;

			return asArgs[ 0 ];
		}

		/// <summary>
		/// Tree focus shows the selected folder path, and list focus shows one item's path or
		/// "(several items selected)". Any other focus shows the active control's type name.
		/// </summary>
		void UpdateStatusMain()
		{
			string sStatus = null;

			bool bHasTreeFocus = tvwFolders.Focused;
			bool bHasItemsFocus = lvwItems.Focused;

			if ( bHasTreeFocus )
			{
				SSTreeNode sstn = GetSelectedTreeNode();

				if ( sstn != null )
					sStatus = sstn.Path;
			}
			else if ( bHasItemsFocus )
			{
				if ( AreItemsSelected() )
				{
					if ( ItemsSelectedCount() > 1 )
						sStatus = "(several items selected)";
					else
					{
						SSListViewItem sslvi = lvwItems.SelectedItems[ 0 ] as SSListViewItem;
						sStatus = sslvi.Path;
					}
				}
			}
			else if ( ActiveControl != null )
				sStatus = ActiveControl.GetType().ToString();

			tsstatusLabelLeft.Text = sStatus;
		}

		/// <summary>
		/// Without a master configuration file it returns false, leaving a blank Configurator, and
		/// saving stays allowed. Otherwise it prompts and loads in a loop: cancelling ends the loop
		/// and disables saving, and success keeps the password for the later save. A loaded
		/// configuration must also have the EULA accepted; when it ends unusable the form closes
		/// and false is returned.
		/// </summary>
		private bool GetPasswordLoadConfiguration()
		{
			Config = new Configurator();

			string sMasterPathFile = Config.CurrentDocumentFileNamePath( false );

			if ( !File.Exists( sMasterPathFile ) )
				return false;

			sConfigPassword = null;  //  assume no password given as argument

			bool bFirstTry = !string.IsNullOrEmpty( sConfigPassword );  //  so "try again" will work

			bool bLoadedOK = false;

			for ( ; ; )
			{
				string sPassword;

				// A password already held is used for one attempt and then cleared, so later
				// passes prompt.
				if ( sConfigPassword != null )
				{
					sPassword = sConfigPassword;
					sConfigPassword = null;  //  we only want to use the command-line password once
				}
				else
				{
					if ( !GetConfigurationPassword( out sPassword ) ) //  user cancelled
					{
						bSaveConfiguration = false;
						break;
					}
				}

				Configurator cfgtmp = null;
				string sError;

				if ( Configurator.Load( null, sPassword, out cfgtmp, out sError ) )
				{
					Config = cfgtmp;
					sConfigPassword = sPassword;
					bLoadedOK = true;
					break;
				}

				if ( bFirstTry )    //  we get two shots at the first time (if the user gave us a password on command line)
					bFirstTry = false;
				else if ( !YesNoQuestion( "Configuration failed to load with that password. Try again?", "Configuration Load Failure" ) )
					break;
			}

			if ( !bLoadedOK )
				bSaveConfiguration = false;

			// Acceptance is stored on Config and therefore saved with the configuration.
			if ( bLoadedOK && !Config.HasUserAcceptedEULA )
			{
				using ( FormEula fe = new FormEula() )
				{
					Config.HasUserAcceptedEULA = ( fe.ShowDialog( this ) == DialogResult.OK );
					bLoadedOK = Config.HasUserAcceptedEULA;
				}
			}

			// Closing from inside the timer tick raises FormClosing, which runs VerifyTermination
			// and HandleTermination.
			if ( !bLoadedOK )
				Close();

			return bLoadedOK;
		}

		/// <summary>
		/// Moves the current folder to the front of the configuration before saving. With no known
		/// password it asks for a new one, and a cancel skips saving with a message; a failed save
		/// shows the error text.
		/// </summary>
		void SaveConfiguration()
		{
			if ( Config == null )
				return;

			if ( CurrentSyncFolder != null )
				Config.SetFirst( CurrentSyncFolder );

			if ( string.IsNullOrEmpty( sConfigPassword ) )
				if ( !GetConfigurationPassword( out sConfigPassword, true ) )
				{
					ShowMessageBox( "No password provided. Exiting without saving configuration.", "Configuration Save Error" );
					return;
				}

			string sError;

			if ( !Config.Save( null, sConfigPassword, out sError ) )
			{
				ShowMessageBox( sError, string.Format( "Configuration Save Error ({0})", sError ) );
			}
		}

		/// <summary>
		/// The new password is adopted only when the dialog returns OK with a non-empty value, and
		/// it takes effect at the next save.
		/// </summary>
		void SetConfigurationPassword()
		{
			string sNewPassword;

			if ( GetConfigurationPassword( out sNewPassword, true ) )
				if ( !string.IsNullOrEmpty( sNewPassword ) )
					sConfigPassword = sNewPassword;
		}

		/// <summary>
		/// Returns false with sPassword null when the dialog is cancelled; bNew is passed to
		/// FormPassword to select its new-password mode.
		/// </summary>
		bool GetConfigurationPassword( out string sPassword, bool bNew = false )
		{
			sPassword = null;
			bool bOK = false;

			using ( FormPassword fpw = new FormPassword( bNew, "Master Configuration", false ) )
			{
				if ( fpw.ShowDialog( this ) == DialogResult.OK )
				{
					sPassword = fpw.Password;
					bOK = true;
				}
			}

			return bOK;
		}

		/// <summary>
		/// For an MSI installation the whole Document Types menu is hidden. Otherwise only
		/// administrators get the submenu, with Register enabled when the application is not
		/// registered and Unregister when it is. Called only from HandleLoad, so these states are
		/// not recomputed afterwards.
		/// </summary>
		void HandleSpecialMenuItems()
		{
			if ( Configurator.InstalledFromMSI() )  //  no registration when user is using MSI installation
			{
				menuOptionsDocTypesRegister.Visible = menuOptionsDocTypesUnregister.Visible = menuOptionsDocTypes.Visible = false;
				return;
			}

			DocumentRegistrar docreg = new DocumentRegistrar();

			bool bRegistered = docreg.ApplicationRegistered();

			bool bEnableRegister = ( SyncShell.IsAdministrator && !bRegistered );
			bool bEnableUnregister = ( SyncShell.IsAdministrator && bRegistered );

			menuOptionsDocTypesRegister.Enabled = bEnableRegister;
			menuOptionsDocTypesUnregister.Enabled = bEnableUnregister;

			menuOptionsDocTypes.Enabled = SyncShell.IsAdministrator;
		}

		/// <summary>
		/// Rechecks registration before acting, because the menu states set at load can be stale
		/// after a registration or unregistration; a mismatch returns silently.
		/// </summary>
		void HandleRegisterDocumentTypes( bool bRegister )
		{
			DocumentRegistrar docreg = new DocumentRegistrar();

			bool bRegistered = docreg.ApplicationRegistered();

			if ( bRegister )
			{
				if ( bRegistered )  //  shouldn't be able to do this
					return;

				HandleApplicationRegister( docreg );
			}
			else
			{
				if ( !bRegistered ) //  shouldn't be able to do this
					return;

				HandleApplicationUnregister( docreg );
			}
		}

		/// <summary>
		/// Unregistering asks for confirmation; registering does not.
		/// </summary>
		void HandleApplicationUnregister( DocumentRegistrar docreg )
		{
			if ( YesNoQuestion( "Warning: performing this operation will prevent seeing SyncShell icons in the Windows shell.  Are you sure?", "Unregister Document Types" ) )
				TryApplicationUnregister( docreg );
		}

		void HandleApplicationRegister( DocumentRegistrar docreg )
		{
			TryApplicationRegister( docreg );
		}

		/// <summary>
		/// A false return and an exception both produce the error box; an exception appends its
		/// message and type, giving "... privileges (message, ExceptionTypeName)".
		/// </summary>
		void TryApplicationRegister( DocumentRegistrar docreg )
		{
			string sErrorMessage = "Registering the application failed.  This operation may require administrator privileges";

			bool bOK = false;

			try
			{
				bOK = docreg.Register();
			}
			catch ( Exception exc )
			{
				sErrorMessage = string.Format( "{0} ({1}, {2})", sErrorMessage, exc.Message, exc.GetType().Name );
			}

			if ( !bOK && sErrorMessage != null )
				ShowMessageBox( sErrorMessage, "Error Registering File Types" );
		}

		void TryApplicationUnregister( DocumentRegistrar docreg )
		{
			string sErrorMessage = "Unregistering the application failed.  This operation may require administrator privileges";

			bool bOK = false;

			try
			{
				bOK = docreg.Unregister();
			}
			catch ( Exception exc )
			{
				sErrorMessage = string.Format( "{0} ({1}, {2})", sErrorMessage, exc.Message, exc.GetType().Name );
			}

			if ( !bOK && sErrorMessage != null )
				ShowMessageBox( sErrorMessage, "Error Unregistering File Types" );
		}

		/// <summary>
		/// HandleActivation refreshes the menu check mark from the new value.
		/// </summary>
		void HandleToggleSuppressCopying()
		{
			Config.SuppressPlaintextCopy = !Config.SuppressPlaintextCopy;

			HandleActivation();
		}

		/// <summary>
		/// A null folder counts as invalid; most commands return early on false.
		/// </summary>
		bool CurrentSyncFolderValid()
		{
			return ( CurrentSyncFolder != null && CurrentSyncFolder.Verify() );
		}

		/// <summary>
		/// Paths of the selected list items; items that are not SSListViewItem are skipped, and no
		/// selection gives an empty array.
		/// </summary>
		string[] CollectSelectedItems()
		{
			List<string> lPaths = new List<string>();

			foreach ( ListViewItem lvi in lvwItems.SelectedItems )
			{
				SSListViewItem sslvi = lvi as SSListViewItem;

				if ( sslvi != null )
					lPaths.Add( sslvi.Path );
			}

			return lPaths.ToArray();
		}

		string[] CollectAllItems()
		{
			List<string> lPaths = new List<string>();

			foreach ( ListViewItem lvi in lvwItems.Items )
			{
				SSListViewItem sslvi = lvi as SSListViewItem;

				if ( sslvi != null )
					lPaths.Add( sslvi.Path );
			}

			return lPaths.ToArray();
		}

		/// <summary>
		/// Changing the tab raises tabMain_Selected, which rebuilds the settings page when that tab
		/// is chosen.
		/// </summary>
		void SetCurrentTab( TabPage tbpg )
		{
			if ( tabMain.SelectedTab != tbpg )
				tabMain.SelectedTab = tbpg;
		}

		void SetFolderTab()
		{
			SetCurrentTab( tbpgFolders );
		}

		/// <summary>
		/// A non-null folder becomes current and first in Config, the views are enabled, and
		/// watching plus the tree are restarted. Null clears and disables both views. The caption
		/// becomes "caption: name", e.g. "Shell Synchronizer: Documents", or the plain caption when
		/// no folder is current.
		/// </summary>
		void ChangeCurrentFolderBase( SyncFolderBase sfb )
		{
			if ( sfb != null )
			{
				Config.SetFirst( sfb );
				CurrentSyncFolder = sfb;

				tvwFolders.Enabled = lvwItems.Enabled = true;

				ReloadCurrentFolderBase();
			}
			else
			{
				CurrentSyncFolder = null;

				tvwFolders.Enabled = lvwItems.Enabled = false;

				ClearItems();
				ClearTree();
			}

			string sNewTitle = sTitle;

			if ( CurrentSyncFolder != null )
				sNewTitle = string.Format( "{0}: {1}", sTitle, CurrentSyncFolder.Name );

			Text = sNewTitle;
		}

		/// <summary>
		/// The watcher restarts first; FileWatchingStart also drops events still queued from the
		/// previous folder.
		/// </summary>
		void ReloadCurrentFolderBase()
		{
			FileWatchingStart();
			ReloadFolderTree();
		}

		/// <summary>
		/// Shows the path on the list toolbar; the strip turns violet when the current sync folder
		/// has a password for that path and stays slate for null or empty paths.
		/// </summary>
		void SetItemsBanner( string sPath )
		{
			Color clr = Color.DarkSlateGray;

			tslabelItems.Text = sPath;

			if ( !string.IsNullOrEmpty( sPath ) && CurrentSyncFolder != null && CurrentSyncFolder.HasPassword( sPath ) )
				clr = Color.DarkViolet;

			tstripItems.BackColor = clr;
		}

		/// <summary>
		/// Pass false when the caller has already called BeginUpdate. Also disables Folder Options
		/// until ReloadItems enables it again.
		/// </summary>
		void ClearItems( bool bBeginUpdate = true )
		{
			if ( bBeginUpdate )
				lvwItems.BeginUpdate();

			lvwItems.Clear();

			SetItemsBanner( null );
			tsbutnOptions.Enabled = false;

			if ( bBeginUpdate )
				lvwItems.EndUpdate();
		}

		void ClearTree( bool bBeginUpdate = true )
		{
			if ( bBeginUpdate )
				tvwFolders.BeginUpdate();

			tvwFolders.Nodes.Clear();

			if ( bBeginUpdate )
				tvwFolders.EndUpdate();
		}

		/// <summary>
		/// Clears the list and rebuilds the tree from the root inside one update, enumerating only
		/// when the folder is valid. cFiddle keeps node replacement from reloading the list. The
		/// Folders tab is then shown.
		/// </summary>
		void ReloadFolderTree()
		{
			++cFiddle;

			ClearItems( true );

			tvwFolders.BeginUpdate();

			ClearTree( false );

			if ( CurrentSyncFolderValid() )
				SSTreeNode.EnumerateBaseFolder( tvwFolders, CurrentSyncFolder );

			tvwFolders.EndUpdate();

			--cFiddle;

			SetFolderTab();
			HandleActivation();

			++cCountTreeReloads;
		}

		/// <summary>
		/// Loads children only on the first expansion: it returns when nothing is selected, the
		/// node already has children, or it is expanded. Enumerate(false) fills the node before
		/// Expand shows it.
		/// </summary>
		void ExpandSelectedFolderTreeNode()
		{
			SSTreeNode sstn = GetSelectedTreeNode();

			if ( sstn == null || sstn.Nodes.Count > 0 )
				return;

			if ( sstn.IsExpanded )
				return;

			++cFiddle;

			tvwFolders.BeginUpdate();

			if ( CurrentSyncFolderValid() )
				sstn.Enumerate( false );

			tvwFolders.EndUpdate();

			sstn.Expand();

			--cFiddle;

			SetFolderTab();
			HandleActivation();
		}

		/// <summary>
		/// For a double-click on exactly one folder item, it selects and expands that item's parent
		/// node and finds the child node with the same path. Selecting that child is deferred to
		/// the next tick through DActionList; by then cFiddle is zero, so AfterSelect reloads the
		/// list with the folder's contents.
		/// </summary>
		void ExpandFolderItem()
		{
			if ( ItemsSelectedCount() != 1 )
				return;

			SSListViewItem sslvi = lvwItems.SelectedItems[ 0 ] as SSListViewItem;

			if ( sslvi == null )
				return;

			if ( !sslvi.IsFolder )
				return;

			++cFiddle;

			SSTreeNode sstnPar = sslvi.TreeParent;

			// cFiddle is raised here, so this selection does not reload the list.
			tvwFolders.SelectedNode = sstnPar;

			ExpandSelectedFolderTreeNode();

			SSTreeNode sstnFind = null;

			foreach ( TreeNode tnx in sstnPar.Nodes )
			{
				SSTreeNode sstn = tnx as SSTreeNode;

				if ( FileUtilities.IsSamePath( sstn.Path, sslvi.Path ) )
				{
					sstnFind = sstn;
					break;
				}
			}

			if ( sstnFind != null )
			{
				Action actSetNode = () => { tvwFolders.SelectedNode = sstnFind; tvwFolders.Select(); };

				DelayedAction da = new DelayedAction( actSetNode );

				DActionList.Add( da );
			}

			--cFiddle;

			SetFolderTab();
			HandleActivation();
		}

		SSTreeNode GetSelectedTreeNode()
		{
			SSTreeNode sstnSel = tvwFolders.SelectedNode as SSTreeNode;
			return sstnSel;
		}

		/// <summary>
		/// Reports zero for an empty list whatever SelectedItems says.
		/// </summary>
		int ItemsSelectedCount()
		{
			if ( lvwItems.Items.Count == 0 )
				return 0;

			return lvwItems.SelectedItems.Count;
		}

		bool AreItemsSelected()
		{
			return ItemsSelectedCount() > 0;
		}

		/// <summary>
		/// Fills the list with the selected node's contents inside one update. Each item records
		/// the node as TreeParent, which ExpandFolderItem uses to find it in the tree. Folder
		/// Options and the banner are updated afterwards.
		/// </summary>
		void ReloadItems()
		{
			++cFiddle;

			lvwItems.BeginUpdate();

			ClearItems( false );

			SSTreeNode sstn = GetSelectedTreeNode();

			if ( sstn != null )
			{
				string sPath = sstn.Path;
				List<SSListViewItem> lslvi = SSListViewItem.EnumerateFolder( CurrentSyncFolder, sPath );
				lslvi.ForEach( ( SSListViewItem itm ) => itm.TreeParent = sstn );
				lvwItems.Items.AddRange( lslvi.ToArray() );
			}

			lvwItems.EndUpdate();

			--cFiddle;

			SetFolderTab();

			tsbutnOptions.Enabled = true;

			if ( sstn != null )
				SetItemsBanner( sstn.Path );

			HandleActivation();

			++cCountItemReloads;
		}

		/// <summary>
		/// Remembers the selected path and expansion, rebuilds the tree, then reselects the node
		/// with that path, re-expands it when it was expanded, and focuses the tree.
		/// </summary>
		void ReloadReselectTree()
		{
			string sPath = null;
			bool bExpanded = false;

			SSTreeNode sstn = GetSelectedTreeNode();

			if ( sstn != null )
			{
				sPath = sstn.Path;
				bExpanded = sstn.IsExpanded;
			}

			ReloadFolderTree();

			SSTreeNode sstnNew = null;

			if ( sstn != null )
				sstnNew = SSTreeNode.FindFolder( tvwFolders, sPath );

			if ( sstnNew != null )
			{
				tvwFolders.SelectedNode = sstnNew;

				if ( bExpanded )
					ExpandSelectedFolderTreeNode();
			}

			tvwFolders.Focus();
		}

		/// <summary>
		/// Accepts a file or directory path; for a file it works on its directory and afterwards
		/// selects the file in the list. It stops when the directory is missing, the path is not
		/// rooted, or it lies outside the current sync folder.
		/// </summary>
		void ExpandTreeReveal( string sSubPathFile )
		{
			string sDirPath = sSubPathFile;

			if ( File.Exists( sSubPathFile ) )
				sDirPath = Path.GetDirectoryName( sSubPathFile );
			else
				sSubPathFile = null;

			if ( !Directory.Exists( sDirPath ) )
				return;

			Stack<string> stkPath = new Stack<string>();

			if ( !Path.IsPathRooted( sDirPath ) )
				return;

			if ( CurrentSyncFolder == null || !CurrentSyncFolder.IsSubFolder( sDirPath ) )
				return;

			string sWkPath = sDirPath;

			// With a sync folder at C:\Sync and the path C:\Sync\A\B, this pushes C:\Sync\A\B and
			// then C:\Sync\A, stopping once the parent leaves the sync folder or is null past a
			// drive root; popping then visits A before A\B.
			do              //  Push in reverse order
			{
				stkPath.Push( sWkPath );
				sWkPath = Path.GetDirectoryName( sWkPath );

				if ( !CurrentSyncFolder.IsSubFolder( sWkPath ) || sWkPath == null )
					break;

			} while ( Path.IsPathRooted( sWkPath ) );

			while ( stkPath.Count > 0 )
			{
				sWkPath = stkPath.Pop();

				SSTreeNode sstnFind = SSTreeNode.FindFolder( tvwFolders, sWkPath );

				if ( sstnFind == null )
					break;

				// Selecting the node raises AfterSelect with cFiddle at zero, so the list reloads
				// for each folder along the way.
				tvwFolders.SelectedNode = sstnFind;
				ExpandSelectedFolderTreeNode();
			}

			// By now the list holds the deepest revealed folder, so the file's item can be found
			// and selected.
			lvwItems.SelectedItems.Clear();

			if ( sSubPathFile != null )
			{
				foreach ( SSListViewItem sslvi in lvwItems.Items )
				{
					if ( FileUtilities.IsSamePath( sslvi.Path, sSubPathFile ) )
					{
						lvwItems.Focus();
						sslvi.Selected = true;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Returns true when act returns normally. On an exception it shows the message under
		/// sErrorMessageTitle, or no box when the title is null, and returns false.
		/// </summary>
		bool TryCall( Action act, string sErrorMessageTitle )
		{
			string sErrors = null;
			bool bSucceeded = false;

			try
			{
				act();
				bSucceeded = true;
			}
			catch ( Exception exc )
			{
				sErrors = exc.Message;
				bSucceeded = false;
			}

			if ( sErrors != null && sErrorMessageTitle != null )
				ShowMessageBox( sErrors, sErrorMessageTitle );

			return bSucceeded;
		}

		/// <summary>
		/// Returns the function's result, or false on an exception, whose message is shown unless
		/// the title is null.
		/// </summary>
		bool TryInvoke( Func<bool> fnct, string sErrorMessageTitle )
		{
			string sErrors = null;
			bool bSucceeded = false;

			try
			{
				bSucceeded = fnct();
			}
			catch ( Exception exc )
			{
				sErrors = exc.Message;
				bSucceeded = false;
			}

			if ( sErrors != null && sErrorMessageTitle != null )
				ShowMessageBox( sErrors, sErrorMessageTitle );

			return bSucceeded;
		}

		/// <summary>
		/// Sets context items from the selection; Rename requires a click on an item with exactly
		/// one selected. The menu opens at pt relative to the list.
		/// </summary>
		void ShowItemsContextMenu( Point pt, ListViewItem lviClicked )
		{
			int cItems = lvwItems.Items.Count;
			int cSelItems = ItemsSelectedCount();
			bool bTreeSelected = GetSelectedTreeNode() != null;

			bool bClickedAnItem = cSelItems > 0 && lviClicked != null;

			ctxmnuItemsCopy.Enabled = ( cSelItems > 0 );
			ctxmnuItemsPaste.Enabled = bTreeSelected && ValidPasteAvailable();
			ctxmnuItemsDelete.Enabled = ( cSelItems > 0 );
			ctxmnuItemsRename.Enabled = bClickedAnItem && ( cSelItems == 1 );
			ctxmnuItemsNewFolder.Enabled = bTreeSelected;
			ctxmnuItemsSelectAll.Enabled = ( cItems > 0 );
			ctxmnuItemsDeleteAll.Enabled = ( cItems > 0 );

			ctxmnuItems.Show( lvwItems, pt );
		}

		/// <summary>
		/// Needs a valid folder and a selected node. bEmpty is true when the directory has
		/// contents, being the negation of DirectoryEmpty. On OK the new options are applied with
		/// errors shown; the banner and the node's usage are refreshed whatever the dialog result.
		/// </summary>
		void HandleFolderOptions()
		{
			if ( !CurrentSyncFolderValid() )
				return;

			SSTreeNode sstn = GetSelectedTreeNode();

			if ( sstn == null )
				return;

			bool bEmpty = !GWUtilities.General.FileUtilities.DirectoryEmpty( sstn.Path );

			using ( FormFolderOptions ffo = new FormFolderOptions( CurrentSyncFolder, sstn.Path, bEmpty ) )
			{
				if ( ffo.ShowDialog( this ) == DialogResult.OK )
				{
					FolderOptions fopt = ffo.Options;

					TryCall( () =>
					{
						CurrentSyncFolder.SetFolderOptions( sstn.Path, fopt, false );
					}, "Error Setting Folder Options" );
				}
			}

			SetItemsBanner( sstn.Path );
			sstn.RepairUsage();
		}

		/// <summary>
		/// Writes each journal line as "[timestamp] text" to a temporary .txt file and hands it to
		/// the shell to open. An empty journal does nothing, and any failure is shown as one
		/// message.
		/// </summary>
		void SaveAndEditJournal()
		{
			if ( lbxJournal.Items.Count == 0 )
				return;

			string sError = null;

			try
			{
				string sTempPath = Path.GetTempFileName();

				File.Delete( sTempPath );  //  only its name is used, with a .txt extension

				sTempPath = Path.ChangeExtension( sTempPath, ".txt" );

				using ( TextWriter twrtr = new StreamWriter( sTempPath ) )
				{
					for ( int i = 0; i < lbxJournal.Items.Count; ++i )
					{
						JournalItem ji = lbxJournal.Items[ i ] as JournalItem;

						if ( ji != null )
						{
							twrtr.Write( "[" );
							twrtr.Write( ji.TimeStamp.ToString() );
							twrtr.Write( "] " );

							twrtr.WriteLine( ji.ToString() );
						}
					}
				}

				string sStartCommand = string.Format( "\"{0}\"", sTempPath );

				Process.Start( sStartCommand );

			}
			catch ( Exception exc )
			{
				sError = FormatableException.ExtractMessages( exc );
			}

			if ( sError != null )
				ShowMessageBox( sError, "Snapshot Journal Failed" );
		}

		/// <summary>
		/// Stops any current watcher first, then watches the BaseFolder of a valid current folder;
		/// an invalid folder leaves watching off.
		/// </summary>
		void FileWatchingStart()
		{
			if ( Watching )
				FileWatchingStop();

			if ( !CurrentSyncFolderValid() )
				return;

			watcher = new FSWatcher( CurrentSyncFolder.BaseFolder );
			watcher.ChangeNotify += new FSWatcher.ChangeNotifyEvent( watcher_ChangeNotify );

			watcher.Enabled = true;
		}

		/// <summary>
		/// Can run off the UI thread, so it only enqueues; DrainFileSystemEventQueue does the work.
		/// </summary>
		void watcher_ChangeNotify( object sender, FileSystemEventArgs e )
		{
			if ( bFormIsClosing )
				return;

			FileSystemEvents.Enqueue( e );
		}

		/// <summary>
		/// Disables the watcher before unsubscribing and discards its queued events before
		/// disposing it.
		/// </summary>
		void FileWatchingStop()
		{
			if ( !Watching )
				return;

			watcher.Enabled = false;

			// A new delegate removes the handler because delegate equality compares target and
			// method.
			watcher.ChangeNotify -= new FSWatcher.ChangeNotifyEvent( watcher_ChangeNotify );

			ClearFileSystemEventQueue();

			watcher.Dispose();

			watcher = null;
		}

		/// <summary>
		/// Discards every queued event; the dequeued value is not used.
		/// </summary>
		void ClearFileSystemEventQueue()
		{
			while ( !FileSystemEvents.IsEmpty )
			{
				FileSystemEventArgs fse = null;
				FileSystemEvents.TryDequeue( out fse );
			}
		}

		/// <summary>
		/// Applies queued watcher events on the UI thread, using the selected path and expansion
		/// captured before the loop. Changed events are skipped. Created or Renamed matter only
		/// when the target is now a directory, while Deleted looks up the parent node. An expanded
		/// parent rebuilds the tree and restores the earlier selection; otherwise the parent node
		/// is selected. The list reloads when the chosen node is the selected folder, or when no
		/// node is found and the event lies in the selected folder.
		/// </summary>
		void DrainFileSystemEventQueue()
		{
			if ( FileSystemEvents.Count == 0 || bFormIsClosing )
				return;

			bool bParentExists = false;
			bool bParentExpanded = false;

			bool bSelFolderAffected = false;

			SSTreeNode sstnSelected = GetSelectedTreeNode();

			string sPathSelected = ( sstnSelected != null ? sstnSelected.Path : null );
			bool bSelExpanded = sstnSelected != null && sstnSelected.IsExpanded;

			SSTreeNode sstnParent = null;

			while ( !FileSystemEvents.IsEmpty )
			{
				FileSystemEventArgs fsea;

				if ( FileSystemEvents.TryDequeue( out fsea ) )
				{
					if ( bTrace )
						Trace.WriteLine( FSWatcher.Explain( fsea ) );

					string sTargetPath = fsea.FullPath;
					string sParentPath = Path.GetDirectoryName( sTargetPath );

					// True when the event's parent directory is the selected folder, e.g.
					// C:\Sync\A\new.txt while C:\Sync\A is selected.
					if ( sPathSelected != null )
						bSelFolderAffected = FileUtilities.IsSamePath( sParentPath, sPathSelected );

					switch ( fsea.ChangeType )
					{
						case WatcherChangeTypes.Created:
						case WatcherChangeTypes.Renamed:
						{
							bParentExists = Directory.Exists( sTargetPath );

							if ( !bParentExists )
								break;

							sstnParent = SSTreeNode.FindFolder( tvwFolders, sParentPath );
							bParentExpanded = ( sstnParent != null && sstnParent.IsExpanded );
							break;
						}

						case WatcherChangeTypes.Deleted:
						{
							sstnParent = SSTreeNode.FindFolder( tvwFolders, sParentPath );
							bParentExists = ( sstnParent != null );
							bParentExpanded = ( sstnParent != null && sstnParent.IsExpanded );
							break;
						}

						case WatcherChangeTypes.Changed:
						{
							// Content changes alter neither tree nor list, so the rest of this
							// iteration is skipped.
							continue;
						}
					}

					SSTreeNode sstnNew = null;

					if ( bParentExpanded )
					{
						// A rebuild keeps only top-level nodes, so the earlier selection is looked
						// up again and revealed when it is not found.
						ReloadFolderTree();

						sstnNew = SSTreeNode.FindFolder( tvwFolders, sPathSelected );

						if ( sstnNew == null )
						{
							ExpandTreeReveal( sPathSelected );
							sstnNew = SSTreeNode.FindFolder( tvwFolders, sPathSelected );
						}
					}
					else if ( bParentExists && sstnParent != null )
						sstnNew = sstnParent;

					if ( sstnNew != null )
					{
						sstnNew.EnsureVisible();

						if ( FileUtilities.IsSamePath( sPathSelected, sstnNew.Path ) )
							ReloadItems();

						tvwFolders.SelectedNode = sstnNew;

						if ( bSelExpanded )
							ExpandSelectedFolderTreeNode();
					}
					else if ( bSelFolderAffected )
						ReloadItems();
				}
			}
		}

		/// <summary>
		/// Requires a selected node. Tries "New Folder", then "New Folder 1", "New Folder 2" and so
		/// on, skipping names used by a directory or a file, and gives up past 1000. Only the
		/// journal is updated here; the views change through the watcher's Created event.
		/// </summary>
		void CreateNewFolder()
		{
			int cWrkHack = 0;
			string sFolderNameNew = "New Folder";
			string sFullPath = null;
			SSTreeNode sstnParent = GetSelectedTreeNode();

			for ( ; ; )
			{
				sFullPath = Path.Combine( sstnParent.Path, sFolderNameNew );

				if ( !Directory.Exists( sFullPath ) && !File.Exists( sFullPath ) )
					break;

				if ( cWrkHack > 1000 )
					throw new ApplicationException( "unexpected error attempting to create new folder" );

				sFolderNameNew = string.Format( "New Folder {0}", ++cWrkHack );
			}

			Directory.CreateDirectory( sFullPath );

			AddJournalItem( new JournalNews( string.Format( "Create folder '{0}'", sFullPath ) ) );
		}

		void HandleCreateNewFolder()
		{
			if ( !CurrentSyncFolderValid() )
				return;

			TryCall( CreateNewFolder, "Error Creating Folder" );
		}

		/// <summary>
		/// Finishes an in-place label edit. A null item, an empty or null label, or an invalid
		/// folder returns false, which makes AfterLabelEdit restore the old label. The new path
		/// keeps the old directory; a tree node for the old path is repointed after a successful
		/// move.
		/// </summary>
		public bool HandleRenameItem( SSListViewItem sslvi, string sNewName )
		{
			if ( sslvi == null )
				return false;

			if ( string.IsNullOrEmpty( sNewName ) )
				return false;

			if ( !CurrentSyncFolderValid() )
				return false;

			SSTreeNode sstn = GetSelectedTreeNode();
			string sOldPath = sslvi.Path;
			string sNewPath = Path.Combine( Path.GetDirectoryName( sOldPath ), sNewName );

			// The label shows a packed file without its special extension, which the new name keeps.
			if ( !sslvi.IsFolder )
				sNewPath = GWUtilities.Encryption.ZipEncrypter.AddSpecialExtension( sNewPath, GWUtilities.Encryption.ZipEncrypter.ExtensionOptions( sOldPath ) );

			// Looked up before the move, while the node still carries the old path.
			SSTreeNode sstnFolder = sstn.FindFolder( sOldPath, false, false );

			bool bOK = TryCall( () =>
			{
				RenameItem( sslvi, sNewPath );
			}, "Error Renaming Item" );

			if ( bOK && sstnFolder != null )
				sstnFolder.SetPath( sNewPath );

			return bOK;
		}

		/// <summary>
		/// Allows renames only within the same directory, throwing otherwise, and the exception
		/// reaches the TryCall in HandleRenameItem. The item's path is updated after the move.
		/// </summary>
		public void RenameItem( SSListViewItem sslvi, string sNewPath )
		{
			string sOldPath = sslvi.Path;

			string sParentOld = Path.GetDirectoryName( sOldPath );
			string sParentNew = Path.GetDirectoryName( sNewPath );

			if ( !FileUtilities.IsSamePath( sParentOld, sParentNew ) )
				throw new ApplicationException( "item rename: attempt to move to different folder" );

			if ( sslvi.IsFolder )
				CurrentSyncFolder.OptionsDictionary.Rename( sslvi.Path, sNewPath );  //  special case for folders

			Directory.Move( sOldPath, sNewPath );

			sslvi.SetPath( sNewPath );
		}

		void HandleSelectAll()
		{
			// Selects every list item.
			lvwItems.Items.ForEach( ( SSListViewItem i ) => i.Selected = true );
		}

		/// <summary>
		/// Deletes the selected or all listed paths in a background FolderDeleter. Pruning the
		/// options dictionary is its final action, run only when the task stops normally. No paths
		/// or an invalid folder does nothing.
		/// </summary>
		void HandleDeleteItems( bool bAll = false )
		{
			string[] asPaths = ( bAll ? CollectAllItems() : CollectSelectedItems() );

			if ( asPaths.Length == 0 || !CurrentSyncFolderValid() )
				return;

			FolderDeleter fdel = new FolderDeleter( CurrentSyncFolder, this, asPaths, "Deleting Items" );
			DelayedAction da = new DelayedAction( () => CurrentSyncFolder.OptionsDictionary.Prune() );

			SpawnTaskItem( fdel, da );

			HandleActivation();
		}

		/// <summary>
		/// Starts in-place editing; lvwItems_AfterLabelEdit performs the rename.
		/// </summary>
		void HandleRenameItem()
		{
			if ( lvwItems.SelectedItems.Count != 1 )
				return;

			ListViewItem lvi = lvwItems.SelectedItems[ 0 ];

			lvi.BeginEdit();
		}

		//  Settings tab handling

		void HandleActivationSettings()
		{
			// Apply needs a selected entry other than the current folder. Add needs both name and
			// location to differ from the loaded values kept in Tag, and Update needs a selection
			// and either change. Names compare ignoring case, so changing "docs" to "Docs" counts
			// as no change here.
			bool bSelected = cbxSyncFolders.Items.Count > 0 && cbxSyncFolders.SelectedItem != null;
			bool bApplyable = false;

			if ( bSelected )
			{
				BaseFolderHolder bfh = cbxSyncFolders.SelectedItem as BaseFolderHolder;
				bApplyable = bfh.Folder != CurrentSyncFolder;
			}

			string sLoc = ( tbxSyncLocation.Text == null ? string.Empty : tbxSyncLocation.Text );
			string sNam = ( tbxSyncFolder.Text == null ? string.Empty : tbxSyncFolder.Text );

			string sLocOld = tbxSyncLocation.Tag as string;
			if ( sLocOld == null )
				sLocOld = string.Empty;

			string sNamOld = tbxSyncFolder.Tag as string;
			if ( sNamOld == null )
				sNamOld = string.Empty;

			bool bNameChanged = !( 0 == string.Compare( sNam, sNamOld, true ) );
			bool bLocChanged = !( 0 == string.Compare( sLoc, sLocOld, false ) );

			bool bCanChange = bNameChanged || bLocChanged;

			butnSyncAdd.Enabled = bLocChanged && bNameChanged;
			butnSyncDelete.Enabled = bSelected;
			butnSyncUpdate.Enabled = bSelected && bCanChange;
			butnSyncApply.Enabled = bApplyable;
		}

		/// <summary>
		/// The folder browser starts at the typed location, else the loaded one, else My Computer;
		/// OK writes the choice to the read-only location box.
		/// </summary>
		void HandleSetSyncFolder()
		{
			string sSelPath = tbxSyncLocation.Text;

			if ( !Directory.Exists( sSelPath ) )
				sSelPath = tbxSyncLocation.Tag as string;

			if ( Directory.Exists( sSelPath ) )
				folderDialog.SelectedPath = sSelPath;
			else
				folderDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;

			DialogResult rslt = folderDialog.ShowDialog();

			if ( rslt == DialogResult.OK )
			{
				tbxSyncLocation.Text = folderDialog.SelectedPath;
			}

			HandleActivation();
		}

		/// <summary>
		/// Makes the folder chosen in the combo box current.
		/// </summary>
		void HandleSyncSelectFolder()
		{
			BaseFolderHolder sfb = cbxSyncFolders.SelectedItem as BaseFolderHolder;

			if ( sfb != null )
				ChangeCurrentFolderBase( sfb.Folder );
		}

		/// <summary>
		/// Shows the Settings tab and opens the folder browser on the next timer tick through
		/// DActionList.
		/// </summary>
		void HandleSetUpFolder()
		{
			SetCurrentTab( tbpgSettings );

			Action act = () => { PrepareSetUpFolder(); };

			DelayedAction da = new DelayedAction( act );

			DActionList.Add( da );
		}

		void PrepareSetUpFolder()
		{
			HandleSetSyncFolder();
		}

		/// <summary>
		/// Rebuilds the combo box from Config, refreshes activation, then selects the first entry,
		/// which fires SelectedIndexChanged and fills the name and location boxes.
		/// </summary>
		void SyncSettingsPage()
		{
			cbxSyncFolders.BeginUpdate();

			cbxSyncFolders.Items.Clear();

			if ( Config != null )
			{
				foreach ( SyncFolderBase sfb in Config.BaseFolders )
				{
					cbxSyncFolders.Items.Add( new BaseFolderHolder( sfb ) );
				}
			}

			cbxSyncFolders.EndUpdate();

			HandleActivation();

			if ( cbxSyncFolders.Items.Count > 0 )
				cbxSyncFolders.SelectedItem = cbxSyncFolders.Items[ 0 ];
		}

		/// <summary>
		/// Copies the selected folder's name and location into the boxes and into their Tag as the
		/// baseline for change detection; no selection clears and disables them.
		/// </summary>
		void HandleSyncFolderSelected()
		{
			BaseFolderHolder sfh = cbxSyncFolders.SelectedItem as BaseFolderHolder;

			bool bSelected = sfh != null;

			if ( bSelected )
			{
				tbxSyncFolder.Text = sfh.Folder.Name;
				tbxSyncFolder.Tag = sfh.Folder.Name;
				tbxSyncLocation.Text = sfh.Folder.BaseFolder;
				tbxSyncLocation.Tag = sfh.Folder.BaseFolder;
			}
			else
			{
				tbxSyncFolder.Text = string.Empty;
				tbxSyncFolder.Tag = string.Empty;
				tbxSyncLocation.Text = string.Empty;
				tbxSyncLocation.Tag = string.Empty;
			}

			tbxSyncFolder.Enabled = bSelected;
			tbxSyncLocation.Enabled = bSelected;

			butnSyncAdd.Enabled = butnSyncDelete.Enabled = butnSyncUpdate.Enabled = bSelected;
		}

		public enum EAction { Add, Delete, Update };

		/// <summary>
		/// Add builds a folder from the boxes and makes it current only when Verify passes. Delete
		/// removes the selected folder and switches to the top one. Update changes only the name
		/// and refuses a location change. The settings page is rebuilt afterwards in every case.
		/// </summary>
		void HandleSyncFolderChange( EAction eact )
		{
			SyncFolderBase sfCurrent = null;

			bool bChangeCalled = false;

			BaseFolderHolder bfh = cbxSyncFolders.SelectedItem as BaseFolderHolder;

			string sName = tbxSyncFolder.Text.Trim();
			string sLocation = tbxSyncLocation.Text.Trim();

			switch ( eact )
			{
				case EAction.Add:
				{
					// Built unverified, so the check below reports a missing folder instead of the constructor throwing.
					SyncFolderBase sfNew = new SyncFolderBase { Name = sName, BaseFolder = sLocation };

					if ( !sfNew.Verify() )
						ShowMessageBox( "New sync folder does not exist", "Error Adding Folder" );
					else
						sfCurrent = sfNew;

					break;
				}

				case EAction.Delete:
				{
					if ( bfh != null )
					{
						Config.RemoveFolder( bfh.Folder );

						sfCurrent = Config.TopFolder();
						// Forces ChangeCurrentFolderBase even when TopFolder returns null, which
						// clears both views.
						bChangeCalled = true;
					}

					break;
				}

				case EAction.Update:
				{
					// Here location compares ignoring case and name compares exactly.
					bool bLocChanged = !( 0 == string.Compare( tbxSyncLocation.Text, tbxSyncLocation.Tag as string, true ) );
					bool bNameChanged = !( 0 == string.Compare( tbxSyncFolder.Text, tbxSyncFolder.Tag as string, false ) );

					if ( bNameChanged )
					{
						if ( bLocChanged )
							ShowMessageBox( "You may not change the folder location of an existing sync folder.", "Error Updating Folder" );
						else
						{
							bfh.Folder.Name = sName;
							bChangeCalled = true;
							sfCurrent = bfh.Folder;
						}
					}
					break;
				}
			}

			if ( sfCurrent != null || bChangeCalled )
				ChangeCurrentFolderBase( sfCurrent );

			SyncSettingsPage();
		}

		/// <summary>
		/// The settings page is rebuilt each time its tab is shown, so it reflects the current
		/// Config.
		/// </summary>
		void HandleTabPageSelected( TabPage tbpg )
		{
			if ( tbpg == tbpgSettings )
				SyncSettingsPage();
		}

		/// <summary>
		/// Disables the page's top-level controls while busy; controls inside the group box follow
		/// their container.
		/// </summary>
		void ToggleEnableSettingsTab()
		{
			foreach ( Control ctl in tbpgSettings.Controls )
			{
				ctl.Enabled = !Busy;
			}
		}

		/// <summary>
		/// Open/save dialog filter for folder-options export files.
		/// </summary>
		string GetFoxExtensionFilter()
		{
			return FolderOptionsExport.Identifier.Filter( FileIdentifier.Extension.EMode.All );
		}

		/// <summary>
		/// Exports the selected folder's options. The suggested file name is the folder's last path
		/// segment plus the export extension, e.g. C:\Sync\Reports gives "Reports" with that
		/// extension. A failed Save is rethrown so every error ends in one "Export options failed"
		/// message.
		/// </summary>
		void HandleExportFolderOptions()
		{
			if ( CurrentSyncFolder == null )
				return;

			SSTreeNode sstnSelected = GetSelectedTreeNode();

			if ( sstnSelected == null )
				return;

			string sError = null;

			try
			{
				FolderOptionsExport foxp = new FolderOptionsExport(CurrentSyncFolder, sstnSelected.Path );

				saveFileDialog.AddExtension = true;
				saveFileDialog.Filter = GetFoxExtensionFilter();
				saveFileDialog.FilterIndex = 0;
				saveFileDialog.Title = "Export Folder Options";

				string sFileName = string.Format("{0}{1}", Path.GetFileName( sstnSelected.Path ), foxp.DefaultExtension );
				saveFileDialog.FileName = sFileName;

				DialogResult rslt = saveFileDialog.ShowDialog( this );

				if ( rslt == DialogResult.OK )
				{
					string sFileNameFull = saveFileDialog.FileName;

					if ( !foxp.Save( sFileNameFull, null, out sError ) )
						throw new ApplicationException( sError );
				}
			}
			catch ( Exception exc )
			{
				sError = exc.Message;
			}

			if ( sError != null )
			{
				sError = string.Format( "Export options failed: {0}", sError );
				ShowMessageBox( sError, "Export Folder Options" );
			}
		}

		/// <summary>
		/// Loads an options file and asks for its password, checking it with Verify. It confirms
		/// with the file's origin, warning when the stored partial path differs case-insensitively
		/// from this folder, then applies the options with the third argument true. Cancelling any
		/// dialog ends without a message.
		/// </summary>
		void HandleImportFolderOptions()
		{
			if ( CurrentSyncFolder == null )
				return;

			SSTreeNode sstnSelected = GetSelectedTreeNode();

			if ( sstnSelected == null )
				return;

			string sError = null;

			try
			{
				FolderOptions foptNew = null;

				FolderOptionsExport foxpNew = null;

				openFileDialog.AddExtension = true;
				openFileDialog.Filter = GetFoxExtensionFilter();
				openFileDialog.FilterIndex = 0;
				openFileDialog.Title = "Import Folder Options";

				DialogResult rsltOpen = openFileDialog.ShowDialog( this );

				if ( rsltOpen == DialogResult.OK )
				{
					string sFileNameFull = openFileDialog.FileName;

					if ( !FolderOptionsExport.Load( sFileNameFull, null, out foxpNew, out sError ) )
						throw new ApplicationException( sError );

					using ( FormPassword fpw = new FormPassword( false, "Stored Folder Options", true ) )
					{
						if ( fpw.ShowDialog( this ) == DialogResult.OK )
						{
							string sDisclosurePassword = fpw.Password;

							if ( !foxpNew.Verify( sDisclosurePassword ) )
								throw new ApplicationException( "Password hash does not match" );

							foptNew = foxpNew.FolderOptions;
						}
					}
				}

				if ( foptNew != null )
				{
					StringBuilder sb = new StringBuilder();

					sb.AppendFormat( "Origin '{0}', original folder was '{1}'.  \r\nAre you sure you want to replace options for this folder ('{2}')?", foxpNew.BaseName, foxpNew.PartialPath, sstnSelected.Path );

					string sPartNow = CurrentSyncFolder.GetPartialPath( sstnSelected.Path );

					if ( String.Compare( sPartNow, foxpNew.PartialPath, true ) != 0 )
						sb.Append( "\r\nWARNING: original folder path does not match this location!" );

					if ( YesNoQuestion( sb.ToString(), "Import Folder Options" ) )
					{
						CurrentSyncFolder.SetFolderOptions( sstnSelected.Path, foptNew, true );
						SetItemsBanner( sstnSelected.Path );
						sstnSelected.RepairUsage();
					}
				}
			}
			catch ( Exception exc )
			{
				sError = exc.Message;
			}

			if ( sError != null )
			{
				sError = string.Format( "Import options failed: {0}", sError );
				ShowMessageBox( sError, "Import Folder Options" );
			}

			HandleActivation();
		}

		/// <summary>
		/// Refuses drops while busy or from this form's own FDLDataObject; otherwise the dropped
		/// file paths are pasted into the selected folder.
		/// </summary>
		void DragDrop_Perform( object sender, DragEventArgs e )
		{
			FDLDataObject fdo = e.Data as FDLDataObject;

			if ( Busy || fdo != null )
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			string[] asFiles = (string[]) e.Data.GetData( DataFormats.FileDrop, false );
			PasteItems( asFiles );
		}

		/// <summary>
		/// Offers Copy for text or file lists; drags from this form's own export are refused.
		/// </summary>
		void DragDrop_Enter( object sender, DragEventArgs e )
		{
			if ( Busy || FDLDataObject.IsFDL( e.Data ) )  //  We don't support drag/drop between folders
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			if ( e.Data.GetDataPresent( DataFormats.Text ) )
				e.Effect = DragDropEffects.Copy;
			else if ( e.Data.GetDataPresent( DataFormats.FileDrop ) )
				e.Effect = DragDropEffects.Copy;
			else
				e.Effect = DragDropEffects.None;
		}

		void DragDrop_Leave( object sender, EventArgs e )
		{
		}

		/// <summary>
		/// Refuses anything but a file list while hovering, so text offered at Enter is not
		/// accepted.
		/// </summary>
		void DragDrop_Over( object sender, DragEventArgs e )
		{
			if ( Busy || !e.Data.GetDataPresent( DataFormats.FileDrop ) )
				e.Effect = DragDropEffects.None;
		}

		void DragDrop_StartDrag( object sender, ItemDragEventArgs e )
		{
		}

		bool ValidPasteAvailable()
		{
			IDataObject data;

			return ValidPasteAvailable( out data );
		}

		/// <summary>
		/// Requires a clipboard FileDrop that is not an FDLDataObject, so items exported by this
		/// form are not offered for paste.
		/// </summary>
		bool ValidPasteAvailable( out IDataObject data )
		{
			data = Clipboard.GetDataObject();

			if ( data == null )
				return false;

			if ( !data.GetDataPresent( DataFormats.FileDrop ) )
				return false;

			return !FDLDataObject.IsFDL( data );
		}

		/// <summary>
		/// Final action of an export: only a normally stopped task places its collected files on
		/// the clipboard.
		/// </summary>
		void FinishCopyToClipboard( FolderExporter fldwk )
		{
			if ( fldwk.Status == TaskBase.EStatus.Stopped )
			{
				FDLDataObject fdo = new FDLDataObject( fldwk.CollectedFiles );
				Clipboard.SetDataObject( fdo );
			}
		}

		/// <summary>
		/// Exports the selected or all items in a background FolderExporter, honouring the
		/// plaintext-copy setting; the clipboard is filled when it finishes. Returns whether a task
		/// was started.
		/// </summary>
		bool InitiateCopyToClipboard( bool bAll = false )
		{
			string[] asSelected = ( bAll ? CollectAllItems() : CollectSelectedItems() );

			bool bCopying = ( asSelected != null && asSelected.Length > 0 && CurrentSyncFolderValid() );

			if ( bCopying )
			{
				FolderExporter fldexp = new FolderExporter( CurrentSyncFolder, this, asSelected, "Exporting Items" );
				fldexp.SuppressCopyingPlaintext = Config.SuppressPlaintextCopy;

				DelayedAction da = new DelayedAction( () =>
				{
					FinishCopyToClipboard( fldexp );
				} );

				SpawnTaskItem( fldexp, da );
			}

			HandleActivation();

			return bCopying;
		}

		/// <summary>
		/// Imports the paths into the selected folder as a background task with no final action.
		/// </summary>
		void PasteItems( string[] asFiles )
		{
			SSTreeNode sstn = tvwFolders.SelectedNode as SSTreeNode;

			if ( sstn == null || !CurrentSyncFolderValid() )
				return;

			FolderImporter fldimp = new FolderImporter( CurrentSyncFolder, sstn.Path, this, asFiles, "Pasteing Items" );

			SpawnTaskItem( fldimp );

			HandleActivation();
		}

		/// <summary>
		/// Pastes clipboard files; a cut is performed as a copy once the user agrees.
		/// </summary>
		void PerformPaste()
		{
			if ( Busy )
				return;

			IDataObject fdo;

			if ( !ValidPasteAvailable( out fdo ) )
				return;

			string[] asFiles = (string[]) fdo.GetData( DataFormats.FileDrop );
			bool bIsCutOp;

			FDLDataObject.GetDropEffect( fdo, out bIsCutOp );

			if ( bIsCutOp )
				if ( !YesNoQuestion( "'Cut' operations are not supported.  Should 'Copy ' be done instead?", "Cut Not Supported" ) )
					return;

			PasteItems( asFiles );
		}

		void menuActionsCopy_Click( object sender, EventArgs e )
		{
			InitiateCopyToClipboard();
		}

		void menuActionsPaste_Click( object sender, EventArgs e )
		{
			PerformPaste();
		}

		/// <summary>
		/// Round-trip check for the selected folder's options export: verify with the stored
		/// password, save to a temporary file, reload, and verify again; the first failure is
		/// shown.
		/// </summary>
		void TestFolderOptionsExport()
		{
			if ( CurrentSyncFolder == null )
				return;

			SSTreeNode sstnSelected = GetSelectedTreeNode();

			if ( sstnSelected == null )
				return;

			FolderOptions fopt;

			CurrentSyncFolder.FindFolderOptions( sstnSelected.Path, out fopt, false );

			FolderOptionsExport foxp = new FolderOptionsExport(CurrentSyncFolder, sstnSelected.Path );

			string sError = null;

			try
			{
				if ( !foxp.Verify( fopt.Password ) )
					throw new ApplicationException( "generated fox doesn't verify" );

				// GetTempFileName creates an empty file; the save goes to the same name with the
				// export extension.
				string sTempPathFile = Path.GetTempFileName();

				string sDefExt = foxp.DefaultExtension;

				sTempPathFile = Path.ChangeExtension( sTempPathFile, sDefExt );

				if ( !foxp.Save( sTempPathFile, null, out sError ) )
					throw new ApplicationException( sError );
					
				FolderOptionsExport foxpNew;

				if ( !FolderOptionsExport.Load( sTempPathFile, null, out foxpNew, out sError ) )
					throw new ApplicationException( sError );

				if ( !foxpNew.Verify( fopt.Password ) )
					throw new ApplicationException( "reloaded fox doesn't verify" );

			}
			catch ( Exception exc )
			{
				sError = exc.Message;
			}

			if ( sError != null )
				ShowMessageBox( sError, "Test FolderOptionsExport Failed" );
		}
	}
}
