namespace SyncShell
{
    public partial class FormSyncShell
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSyncShell));
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditNewFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditDeleteAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditCopyAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActions = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsImport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActionsExport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOptionsConfigPw = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOptionsSuppressCopying = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOptionsDocTypes = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOptionsDocTypesRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOptionsDocTypesUnregister = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTestInitialize = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTestInternal = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpUsersGuide = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.statusMain = new System.Windows.Forms.StatusStrip();
            this.tsstatusbutnActivity = new System.Windows.Forms.ToolStripSplitButton();
            this.tsstatusLabelLeft = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsstatusLabelRight = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsstatusProgBar = new System.Windows.Forms.ToolStripProgressBar();
            this.panelMain = new System.Windows.Forms.Panel();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.tvwFolders = new System.Windows.Forms.TreeView();
            this.imglstFolders = new System.Windows.Forms.ImageList(this.components);
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tbpgFolders = new System.Windows.Forms.TabPage();
            this.lvwItems = new System.Windows.Forms.ListView();
            this.imglstItems = new System.Windows.Forms.ImageList(this.components);
            this.tstripItems = new System.Windows.Forms.ToolStrip();
            this.tsbutnOptions = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tslabelItems = new System.Windows.Forms.ToolStripLabel();
            this.tbpgSettings = new System.Windows.Forms.TabPage();
            this.butnSyncApply = new System.Windows.Forms.Button();
            this.gpbxSync = new System.Windows.Forms.GroupBox();
            this.butnSyncDelete = new System.Windows.Forms.Button();
            this.butnSyncUpdate = new System.Windows.Forms.Button();
            this.butnSetSyncFolder = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.butnSyncAdd = new System.Windows.Forms.Button();
            this.tbxSyncLocation = new System.Windows.Forms.TextBox();
            this.tbxSyncFolder = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxSyncFolders = new System.Windows.Forms.ComboBox();
            this.tbpgJournal = new System.Windows.Forms.TabPage();
            this.lbxJournal = new System.Windows.Forms.ListBox();
            this.tsstripJournal = new System.Windows.Forms.ToolStrip();
            this.tsbutnJournalErase = new System.Windows.Forms.ToolStripButton();
            this.tsbutnJournalSnapshot = new System.Windows.Forms.ToolStripButton();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.ctxmnuItems = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxmnuItemsCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxmnuItemsPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxmnuItemsDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxmnuItemsNewFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxmnuItemsSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxmnuItemsCopyAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxmnuItemsDeleteAll = new System.Windows.Forms.ToolStripMenuItem();
            this.folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.ctxmnuItemsRename = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditRename = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMain.SuspendLayout();
            this.statusMain.SuspendLayout();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tbpgFolders.SuspendLayout();
            this.tstripItems.SuspendLayout();
            this.tbpgSettings.SuspendLayout();
            this.gpbxSync.SuspendLayout();
            this.tbpgJournal.SuspendLayout();
            this.tsstripJournal.SuspendLayout();
            this.ctxmnuItems.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuActions,
            this.menuOptions,
            this.menuTest,
            this.menuHelp});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
            this.menuMain.Size = new System.Drawing.Size(881, 24);
            this.menuMain.TabIndex = 0;
            this.menuMain.Text = "menuStrip1";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileExit});
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size(37, 20);
            this.menuFile.Text = "File";
            // 
            // menuFileExit
            // 
            this.menuFileExit.Name = "menuFileExit";
            this.menuFileExit.Size = new System.Drawing.Size(92, 22);
            this.menuFileExit.Text = "Exit";
            this.menuFileExit.ToolTipText = "Terminate the program";
            this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEditNewFolder,
            this.menuEditCopy,
            this.menuEditPaste,
            this.menuEditRename,
            this.menuEditDelete,
            this.menuEditDeleteAll,
            this.menuEditSelectAll,
            this.menuEditCopyAll});
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Size = new System.Drawing.Size(39, 20);
            this.menuEdit.Text = "Edit";
            // 
            // menuEditNewFolder
            // 
            this.menuEditNewFolder.Name = "menuEditNewFolder";
            this.menuEditNewFolder.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.menuEditNewFolder.Size = new System.Drawing.Size(177, 22);
            this.menuEditNewFolder.Text = "New Folder";
            this.menuEditNewFolder.ToolTipText = "Create a new folder";
            this.menuEditNewFolder.Click += new System.EventHandler(this.menuEditNewFolder_Click);
            // 
            // menuEditCopy
            // 
            this.menuEditCopy.Name = "menuEditCopy";
            this.menuEditCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.menuEditCopy.Size = new System.Drawing.Size(177, 22);
            this.menuEditCopy.Text = "Copy";
            this.menuEditCopy.ToolTipText = "Copy the selected items";
            this.menuEditCopy.Click += new System.EventHandler(this.menuEditCopy_Click);
            // 
            // menuEditPaste
            // 
            this.menuEditPaste.Name = "menuEditPaste";
            this.menuEditPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.menuEditPaste.Size = new System.Drawing.Size(177, 22);
            this.menuEditPaste.Text = "Paste";
            this.menuEditPaste.ToolTipText = "Paste copied items";
            this.menuEditPaste.Click += new System.EventHandler(this.menuEditPaste_Click);
            // 
            // menuEditDelete
            // 
            this.menuEditDelete.Name = "menuEditDelete";
            this.menuEditDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.menuEditDelete.Size = new System.Drawing.Size(177, 22);
            this.menuEditDelete.Text = "Delete";
            this.menuEditDelete.ToolTipText = "Delete the selected items";
            this.menuEditDelete.Click += new System.EventHandler(this.menuEditDelete_Click);
            // 
            // menuEditDeleteAll
            // 
            this.menuEditDeleteAll.Name = "menuEditDeleteAll";
            this.menuEditDeleteAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.menuEditDeleteAll.Size = new System.Drawing.Size(177, 22);
            this.menuEditDeleteAll.Text = "Delete All";
            this.menuEditDeleteAll.ToolTipText = "Delete all items";
            this.menuEditDeleteAll.Click += new System.EventHandler(this.menuEditDeleteAll_Click);
            // 
            // menuEditSelectAll
            // 
            this.menuEditSelectAll.Name = "menuEditSelectAll";
            this.menuEditSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.menuEditSelectAll.Size = new System.Drawing.Size(177, 22);
            this.menuEditSelectAll.Text = "Select All";
            this.menuEditSelectAll.ToolTipText = "Select all items";
            this.menuEditSelectAll.Click += new System.EventHandler(this.menuEditSelectAll_Click);
            // 
            // menuEditCopyAll
            // 
            this.menuEditCopyAll.Name = "menuEditCopyAll";
            this.menuEditCopyAll.Size = new System.Drawing.Size(177, 22);
            this.menuEditCopyAll.Text = "Copy All";
            this.menuEditCopyAll.ToolTipText = "Copy all items to clipboard";
            this.menuEditCopyAll.Click += new System.EventHandler(this.menuEditCopyAll_Click);
            // 
            // menuActions
            // 
            this.menuActions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuActionsRefresh,
            this.menuActionsImport,
            this.menuActionsExport});
            this.menuActions.Name = "menuActions";
            this.menuActions.Size = new System.Drawing.Size(59, 20);
            this.menuActions.Text = "Actions";
            // 
            // menuActionsRefresh
            // 
            this.menuActionsRefresh.Name = "menuActionsRefresh";
            this.menuActionsRefresh.Size = new System.Drawing.Size(200, 22);
            this.menuActionsRefresh.Text = "Refresh";
            this.menuActionsRefresh.ToolTipText = "Refresh entire display";
            this.menuActionsRefresh.Click += new System.EventHandler(this.menuActionsRefresh_Click);
            // 
            // menuActionsImport
            // 
            this.menuActionsImport.Name = "menuActionsImport";
            this.menuActionsImport.Size = new System.Drawing.Size(200, 22);
            this.menuActionsImport.Text = "Import Folder Options...";
            this.menuActionsImport.Click += new System.EventHandler(this.menuActionsImport_Click);
            // 
            // menuActionsExport
            // 
            this.menuActionsExport.Name = "menuActionsExport";
            this.menuActionsExport.Size = new System.Drawing.Size(200, 22);
            this.menuActionsExport.Text = "Export Folder Options...";
            this.menuActionsExport.Click += new System.EventHandler(this.menuActionsExport_Click);
            // 
            // menuOptions
            // 
            this.menuOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOptionsConfigPw,
            this.menuOptionsSuppressCopying,
            this.menuOptionsDocTypes});
            this.menuOptions.Name = "menuOptions";
            this.menuOptions.Size = new System.Drawing.Size(61, 20);
            this.menuOptions.Text = "Options";
            // 
            // menuOptionsConfigPw
            // 
            this.menuOptionsConfigPw.Name = "menuOptionsConfigPw";
            this.menuOptionsConfigPw.Size = new System.Drawing.Size(243, 22);
            this.menuOptionsConfigPw.Text = "Set Configuration Password";
            this.menuOptionsConfigPw.ToolTipText = "Set the password for your master configuration file";
            this.menuOptionsConfigPw.Click += new System.EventHandler(this.menuOptionsConfigPw_Click);
            // 
            // menuOptionsSuppressCopying
            // 
            this.menuOptionsSuppressCopying.Name = "menuOptionsSuppressCopying";
            this.menuOptionsSuppressCopying.Size = new System.Drawing.Size(243, 22);
            this.menuOptionsSuppressCopying.Text = "Suppress Copying Plaintext Files";
            this.menuOptionsSuppressCopying.ToolTipText = "Should temporary copies be made of normal files";
            this.menuOptionsSuppressCopying.Click += new System.EventHandler(this.menuOptionsSuppressCopying_Click);
            // 
            // menuOptionsDocTypes
            // 
            this.menuOptionsDocTypes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOptionsDocTypesRegister,
            this.menuOptionsDocTypesUnregister});
            this.menuOptionsDocTypes.Name = "menuOptionsDocTypes";
            this.menuOptionsDocTypes.Size = new System.Drawing.Size(243, 22);
            this.menuOptionsDocTypes.Text = "Document Types";
            this.menuOptionsDocTypes.ToolTipText = "Requires administrator privilege (restart \"Run As Admin\")";
            // 
            // menuOptionsDocTypesRegister
            // 
            this.menuOptionsDocTypesRegister.Name = "menuOptionsDocTypesRegister";
            this.menuOptionsDocTypesRegister.Size = new System.Drawing.Size(128, 22);
            this.menuOptionsDocTypesRegister.Text = "Register";
            this.menuOptionsDocTypesRegister.ToolTipText = "Register SyncShell\'s document types";
            this.menuOptionsDocTypesRegister.Click += new System.EventHandler(this.menuOptionsDocTypesRegister_Click);
            // 
            // menuOptionsDocTypesUnregister
            // 
            this.menuOptionsDocTypesUnregister.Name = "menuOptionsDocTypesUnregister";
            this.menuOptionsDocTypesUnregister.Size = new System.Drawing.Size(128, 22);
            this.menuOptionsDocTypesUnregister.Text = "Unregister";
            this.menuOptionsDocTypesUnregister.ToolTipText = "Unregister SyncShell\'s document types";
            this.menuOptionsDocTypesUnregister.Click += new System.EventHandler(this.menuOptionsDocTypesUnregister_Click);
            // 
            // menuTest
            // 
            this.menuTest.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTestInitialize,
            this.menuTestInternal});
            this.menuTest.Name = "menuTest";
            this.menuTest.Size = new System.Drawing.Size(41, 20);
            this.menuTest.Text = "Test";
            // 
            // menuTestInitialize
            // 
            this.menuTestInitialize.Name = "menuTestInitialize";
            this.menuTestInitialize.Size = new System.Drawing.Size(139, 22);
            this.menuTestInitialize.Text = "Initialize";
            this.menuTestInitialize.Click += new System.EventHandler(this.menuTestInitialize_Click);
            // 
            // menuTestInternal
            // 
            this.menuTestInternal.Name = "menuTestInternal";
            this.menuTestInternal.Size = new System.Drawing.Size(139, 22);
            this.menuTestInternal.Text = "Internal Test";
            this.menuTestInternal.Click += new System.EventHandler(this.menuTestInternal_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHelpUsersGuide,
            this.menuHelpAbout});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Size = new System.Drawing.Size(44, 20);
            this.menuHelp.Text = "Help";
            // 
            // menuHelpUsersGuide
            // 
            this.menuHelpUsersGuide.Name = "menuHelpUsersGuide";
            this.menuHelpUsersGuide.Size = new System.Drawing.Size(169, 22);
            this.menuHelpUsersGuide.Text = "User\'s Guide";
            this.menuHelpUsersGuide.ToolTipText = "Browse the documentation";
            this.menuHelpUsersGuide.Click += new System.EventHandler(this.menuHelpUsersGuide_Click);
            // 
            // menuHelpAbout
            // 
            this.menuHelpAbout.Name = "menuHelpAbout";
            this.menuHelpAbout.Size = new System.Drawing.Size(169, 22);
            this.menuHelpAbout.Text = "About SyncShell...";
            this.menuHelpAbout.ToolTipText = "Show program information";
            this.menuHelpAbout.Click += new System.EventHandler(this.menuHelpAbout_Click);
            // 
            // statusMain
            // 
            this.statusMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsstatusbutnActivity,
            this.tsstatusLabelLeft,
            this.tsstatusLabelRight,
            this.tsstatusProgBar});
            this.statusMain.Location = new System.Drawing.Point(0, 439);
            this.statusMain.Name = "statusMain";
            this.statusMain.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.statusMain.Size = new System.Drawing.Size(881, 26);
            this.statusMain.TabIndex = 1;
            this.statusMain.Text = "statusStrip1";
            // 
            // tsstatusbutnActivity
            // 
            this.tsstatusbutnActivity.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsstatusbutnActivity.DropDownButtonWidth = 0;
            this.tsstatusbutnActivity.Image = ((System.Drawing.Image)(resources.GetObject("tsstatusbutnActivity.Image")));
            this.tsstatusbutnActivity.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsstatusbutnActivity.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsstatusbutnActivity.Name = "tsstatusbutnActivity";
            this.tsstatusbutnActivity.Size = new System.Drawing.Size(25, 24);
            this.tsstatusbutnActivity.Text = "toolStripSplitButton1";
            this.tsstatusbutnActivity.ButtonClick += new System.EventHandler(this.tsstatusbutnActivity_ButtonClick);
            // 
            // tsstatusLabelLeft
            // 
            this.tsstatusLabelLeft.Name = "tsstatusLabelLeft";
            this.tsstatusLabelLeft.Size = new System.Drawing.Size(737, 21);
            this.tsstatusLabelLeft.Spring = true;
            this.tsstatusLabelLeft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsstatusLabelRight
            // 
            this.tsstatusLabelRight.Name = "tsstatusLabelRight";
            this.tsstatusLabelRight.Size = new System.Drawing.Size(0, 21);
            // 
            // tsstatusProgBar
            // 
            this.tsstatusProgBar.Name = "tsstatusProgBar";
            this.tsstatusProgBar.Size = new System.Drawing.Size(100, 20);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.splitMain);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 24);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(881, 415);
            this.panelMain.TabIndex = 2;
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Name = "splitMain";
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.tvwFolders);
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.tabMain);
            this.splitMain.Size = new System.Drawing.Size(881, 415);
            this.splitMain.SplitterDistance = 293;
            this.splitMain.TabIndex = 1;
            // 
            // tvwFolders
            // 
            this.tvwFolders.BackColor = System.Drawing.Color.Cornsilk;
            this.tvwFolders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwFolders.HideSelection = false;
            this.tvwFolders.ImageIndex = 0;
            this.tvwFolders.ImageList = this.imglstFolders;
            this.tvwFolders.Location = new System.Drawing.Point(0, 0);
            this.tvwFolders.Name = "tvwFolders";
            this.tvwFolders.SelectedImageIndex = 0;
            this.tvwFolders.Size = new System.Drawing.Size(293, 415);
            this.tvwFolders.TabIndex = 0;
            this.tvwFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwFolders_AfterSelect);
            this.tvwFolders.DoubleClick += new System.EventHandler(this.tvwFolders_DoubleClick);
            this.tvwFolders.Enter += new System.EventHandler(this.tvwFolders_Enter);
            // 
            // imglstFolders
            // 
            this.imglstFolders.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglstFolders.ImageStream")));
            this.imglstFolders.TransparentColor = System.Drawing.Color.Transparent;
            this.imglstFolders.Images.SetKeyName(0, "DocumentUnencrypted.png");
            this.imglstFolders.Images.SetKeyName(1, "DirectoryBlue.png");
            this.imglstFolders.Images.SetKeyName(2, "DocumentEncrypted.png");
            this.imglstFolders.Images.SetKeyName(3, "DirectoryRed.png");
            this.imglstFolders.Images.SetKeyName(4, "DocumentUnencryptedZipped.png");
            this.imglstFolders.Images.SetKeyName(5, "DirectoryBlueZip.png");
            this.imglstFolders.Images.SetKeyName(6, "DocumentEncryptedZipped.png");
            this.imglstFolders.Images.SetKeyName(7, "DirectoryRedZip.png");
            // 
            // tabMain
            // 
            this.tabMain.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabMain.Controls.Add(this.tbpgFolders);
            this.tabMain.Controls.Add(this.tbpgSettings);
            this.tabMain.Controls.Add(this.tbpgJournal);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(584, 415);
            this.tabMain.TabIndex = 0;
            this.tabMain.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabMain_Selecting);
            this.tabMain.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabMain_Selected);
            // 
            // tbpgFolders
            // 
            this.tbpgFolders.BackColor = System.Drawing.Color.PaleTurquoise;
            this.tbpgFolders.Controls.Add(this.lvwItems);
            this.tbpgFolders.Controls.Add(this.tstripItems);
            this.tbpgFolders.Location = new System.Drawing.Point(4, 4);
            this.tbpgFolders.Name = "tbpgFolders";
            this.tbpgFolders.Padding = new System.Windows.Forms.Padding(3);
            this.tbpgFolders.Size = new System.Drawing.Size(576, 387);
            this.tbpgFolders.TabIndex = 0;
            this.tbpgFolders.Text = "Folders";
            // 
            // lvwItems
            // 
            this.lvwItems.AllowDrop = true;
            this.lvwItems.BackColor = System.Drawing.Color.PaleTurquoise;
            this.lvwItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwItems.LabelEdit = true;
            this.lvwItems.LargeImageList = this.imglstItems;
            this.lvwItems.Location = new System.Drawing.Point(3, 28);
            this.lvwItems.Name = "lvwItems";
            this.lvwItems.Size = new System.Drawing.Size(570, 356);
            this.lvwItems.TabIndex = 4;
            this.lvwItems.UseCompatibleStateImageBehavior = false;
            this.lvwItems.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lvwItems_AfterLabelEdit);
            this.lvwItems.SelectedIndexChanged += new System.EventHandler(this.lvwItems_SelectedIndexChanged);
            this.lvwItems.DragDrop += new System.Windows.Forms.DragEventHandler(this.DragDrop_Perform);
            this.lvwItems.DragEnter += new System.Windows.Forms.DragEventHandler(this.DragDrop_Enter);
            this.lvwItems.DragOver += new System.Windows.Forms.DragEventHandler(this.DragDrop_Over);
            this.lvwItems.DoubleClick += new System.EventHandler(this.lvwItems_DoubleClick);
            this.lvwItems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwItems_MouseUp);
            // 
            // imglstItems
            // 
            this.imglstItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglstItems.ImageStream")));
            this.imglstItems.TransparentColor = System.Drawing.Color.Transparent;
            this.imglstItems.Images.SetKeyName(0, "DocumentUnencrypted.png");
            this.imglstItems.Images.SetKeyName(1, "DirectoryBlue.png");
            this.imglstItems.Images.SetKeyName(2, "DocumentEncrypted.png");
            this.imglstItems.Images.SetKeyName(3, "DirectoryRed.png");
            this.imglstItems.Images.SetKeyName(4, "DocumentUnencryptedZipped.png");
            this.imglstItems.Images.SetKeyName(5, "DirectoryBlueZip.png");
            this.imglstItems.Images.SetKeyName(6, "DocumentEncryptedZipped.png");
            this.imglstItems.Images.SetKeyName(7, "DirectoryRedZip.png");
            // 
            // tstripItems
            // 
            this.tstripItems.BackColor = System.Drawing.Color.DarkSlateGray;
            this.tstripItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbutnOptions,
            this.toolStripSeparator1,
            this.tslabelItems});
            this.tstripItems.Location = new System.Drawing.Point(3, 3);
            this.tstripItems.Name = "tstripItems";
            this.tstripItems.Size = new System.Drawing.Size(570, 25);
            this.tstripItems.TabIndex = 3;
            this.tstripItems.Text = "toolStrip1";
            // 
            // tsbutnOptions
            // 
            this.tsbutnOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbutnOptions.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.tsbutnOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbutnOptions.Name = "tsbutnOptions";
            this.tsbutnOptions.Size = new System.Drawing.Size(89, 22);
            this.tsbutnOptions.Text = "Folder Options";
            this.tsbutnOptions.Click += new System.EventHandler(this.tsbutnOptions_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tslabelItems
            // 
            this.tslabelItems.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.tslabelItems.Name = "tslabelItems";
            this.tslabelItems.Size = new System.Drawing.Size(54, 22);
            this.tslabelItems.Text = "<folder>";
            // 
            // tbpgSettings
            // 
            this.tbpgSettings.BackColor = System.Drawing.Color.Gainsboro;
            this.tbpgSettings.Controls.Add(this.butnSyncApply);
            this.tbpgSettings.Controls.Add(this.gpbxSync);
            this.tbpgSettings.Controls.Add(this.label1);
            this.tbpgSettings.Controls.Add(this.cbxSyncFolders);
            this.tbpgSettings.Location = new System.Drawing.Point(4, 4);
            this.tbpgSettings.Name = "tbpgSettings";
            this.tbpgSettings.Size = new System.Drawing.Size(576, 389);
            this.tbpgSettings.TabIndex = 2;
            this.tbpgSettings.Text = "Settings";
            // 
            // butnSyncApply
            // 
            this.butnSyncApply.Location = new System.Drawing.Point(478, 22);
            this.butnSyncApply.Name = "butnSyncApply";
            this.butnSyncApply.Size = new System.Drawing.Size(75, 23);
            this.butnSyncApply.TabIndex = 3;
            this.butnSyncApply.Text = "Apply";
            this.butnSyncApply.UseVisualStyleBackColor = true;
            this.butnSyncApply.Click += new System.EventHandler(this.butnSyncApply_Click);
            // 
            // gpbxSync
            // 
            this.gpbxSync.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpbxSync.Controls.Add(this.butnSyncDelete);
            this.gpbxSync.Controls.Add(this.butnSyncUpdate);
            this.gpbxSync.Controls.Add(this.butnSetSyncFolder);
            this.gpbxSync.Controls.Add(this.label3);
            this.gpbxSync.Controls.Add(this.butnSyncAdd);
            this.gpbxSync.Controls.Add(this.tbxSyncLocation);
            this.gpbxSync.Controls.Add(this.tbxSyncFolder);
            this.gpbxSync.Controls.Add(this.label2);
            this.gpbxSync.Location = new System.Drawing.Point(25, 72);
            this.gpbxSync.Name = "gpbxSync";
            this.gpbxSync.Size = new System.Drawing.Size(528, 164);
            this.gpbxSync.TabIndex = 2;
            this.gpbxSync.TabStop = false;
            this.gpbxSync.Text = "Selected Synchronized Folder";
            // 
            // butnSyncDelete
            // 
            this.butnSyncDelete.Location = new System.Drawing.Point(186, 123);
            this.butnSyncDelete.Name = "butnSyncDelete";
            this.butnSyncDelete.Size = new System.Drawing.Size(75, 23);
            this.butnSyncDelete.TabIndex = 4;
            this.butnSyncDelete.Text = "Delete";
            this.butnSyncDelete.UseVisualStyleBackColor = true;
            this.butnSyncDelete.Click += new System.EventHandler(this.butnSyncDelete_Click);
            // 
            // butnSyncUpdate
            // 
            this.butnSyncUpdate.Location = new System.Drawing.Point(98, 123);
            this.butnSyncUpdate.Name = "butnSyncUpdate";
            this.butnSyncUpdate.Size = new System.Drawing.Size(75, 23);
            this.butnSyncUpdate.TabIndex = 5;
            this.butnSyncUpdate.Text = "Update";
            this.butnSyncUpdate.UseVisualStyleBackColor = true;
            this.butnSyncUpdate.Click += new System.EventHandler(this.butnSyncUpdate_Click);
            // 
            // butnSetSyncFolder
            // 
            this.butnSetSyncFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butnSetSyncFolder.Location = new System.Drawing.Point(446, 86);
            this.butnSetSyncFolder.Name = "butnSetSyncFolder";
            this.butnSetSyncFolder.Size = new System.Drawing.Size(67, 23);
            this.butnSetSyncFolder.TabIndex = 4;
            this.butnSetSyncFolder.Text = "Set...";
            this.butnSetSyncFolder.UseVisualStyleBackColor = true;
            this.butnSetSyncFolder.Click += new System.EventHandler(this.butnSetSyncFolder_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 15);
            this.label3.TabIndex = 3;
            this.label3.Text = "Location:";
            // 
            // butnSyncAdd
            // 
            this.butnSyncAdd.Location = new System.Drawing.Point(10, 123);
            this.butnSyncAdd.Name = "butnSyncAdd";
            this.butnSyncAdd.Size = new System.Drawing.Size(75, 23);
            this.butnSyncAdd.TabIndex = 3;
            this.butnSyncAdd.Text = "Add";
            this.butnSyncAdd.UseVisualStyleBackColor = true;
            this.butnSyncAdd.Click += new System.EventHandler(this.butnSyncAdd_Click);
            // 
            // tbxSyncLocation
            // 
            this.tbxSyncLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxSyncLocation.Location = new System.Drawing.Point(10, 86);
            this.tbxSyncLocation.Name = "tbxSyncLocation";
            this.tbxSyncLocation.ReadOnly = true;
            this.tbxSyncLocation.Size = new System.Drawing.Size(420, 21);
            this.tbxSyncLocation.TabIndex = 2;
            // 
            // tbxSyncFolder
            // 
            this.tbxSyncFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxSyncFolder.Location = new System.Drawing.Point(10, 40);
            this.tbxSyncFolder.Name = "tbxSyncFolder";
            this.tbxSyncFolder.Size = new System.Drawing.Size(503, 21);
            this.tbxSyncFolder.TabIndex = 1;
            this.tbxSyncFolder.TextChanged += new System.EventHandler(this.tbxSyncFolder_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "Name:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(171, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Current Synchronized Folders:";
            // 
            // cbxSyncFolders
            // 
            this.cbxSyncFolders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxSyncFolders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSyncFolders.FormattingEnabled = true;
            this.cbxSyncFolders.Location = new System.Drawing.Point(25, 22);
            this.cbxSyncFolders.Name = "cbxSyncFolders";
            this.cbxSyncFolders.Size = new System.Drawing.Size(429, 23);
            this.cbxSyncFolders.TabIndex = 0;
            this.cbxSyncFolders.SelectedIndexChanged += new System.EventHandler(this.cbxSyncFolders_SelectedIndexChanged);
            // 
            // tbpgJournal
            // 
            this.tbpgJournal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.tbpgJournal.Controls.Add(this.lbxJournal);
            this.tbpgJournal.Controls.Add(this.tsstripJournal);
            this.tbpgJournal.Location = new System.Drawing.Point(4, 4);
            this.tbpgJournal.Name = "tbpgJournal";
            this.tbpgJournal.Padding = new System.Windows.Forms.Padding(3);
            this.tbpgJournal.Size = new System.Drawing.Size(576, 389);
            this.tbpgJournal.TabIndex = 1;
            this.tbpgJournal.Text = "Journal";
            // 
            // lbxJournal
            // 
            this.lbxJournal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.lbxJournal.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbxJournal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxJournal.FormattingEnabled = true;
            this.lbxJournal.ItemHeight = 15;
            this.lbxJournal.Location = new System.Drawing.Point(3, 28);
            this.lbxJournal.Name = "lbxJournal";
            this.lbxJournal.Size = new System.Drawing.Size(570, 358);
            this.lbxJournal.TabIndex = 2;
            // 
            // tsstripJournal
            // 
            this.tsstripJournal.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbutnJournalErase,
            this.tsbutnJournalSnapshot});
            this.tsstripJournal.Location = new System.Drawing.Point(3, 3);
            this.tsstripJournal.Name = "tsstripJournal";
            this.tsstripJournal.Size = new System.Drawing.Size(570, 25);
            this.tsstripJournal.TabIndex = 1;
            this.tsstripJournal.Text = "toolStrip1";
            // 
            // tsbutnJournalErase
            // 
            this.tsbutnJournalErase.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbutnJournalErase.Image = ((System.Drawing.Image)(resources.GetObject("tsbutnJournalErase.Image")));
            this.tsbutnJournalErase.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbutnJournalErase.Name = "tsbutnJournalErase";
            this.tsbutnJournalErase.Size = new System.Drawing.Size(23, 22);
            this.tsbutnJournalErase.Text = "Erase";
            this.tsbutnJournalErase.ToolTipText = "Erase All Entries";
            this.tsbutnJournalErase.Click += new System.EventHandler(this.tsbutnJournalErase_Click);
            // 
            // tsbutnJournalSnapshot
            // 
            this.tsbutnJournalSnapshot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbutnJournalSnapshot.Image = ((System.Drawing.Image)(resources.GetObject("tsbutnJournalSnapshot.Image")));
            this.tsbutnJournalSnapshot.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbutnJournalSnapshot.Name = "tsbutnJournalSnapshot";
            this.tsbutnJournalSnapshot.Size = new System.Drawing.Size(23, 22);
            this.tsbutnJournalSnapshot.Text = "Capture and edit journal";
            this.tsbutnJournalSnapshot.ToolTipText = "Capture and edit journal with Notepad";
            this.tsbutnJournalSnapshot.Click += new System.EventHandler(this.tsbutnJournalSnapshot_Click);
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // ctxmnuItems
            // 
            this.ctxmnuItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxmnuItemsCopy,
            this.ctxmnuItemsPaste,
            this.ctxmnuItemsDelete,
            this.ctxmnuItemsRename,
            this.ctxmnuItemsNewFolder,
            this.ctxmnuItemsSelectAll,
            this.ctxmnuItemsCopyAll,
            this.ctxmnuItemsDeleteAll});
            this.ctxmnuItems.Name = "ctxmnuItems";
            this.ctxmnuItems.Size = new System.Drawing.Size(135, 180);
            // 
            // ctxmnuItemsCopy
            // 
            this.ctxmnuItemsCopy.Name = "ctxmnuItemsCopy";
            this.ctxmnuItemsCopy.Size = new System.Drawing.Size(134, 22);
            this.ctxmnuItemsCopy.Text = "Copy";
            this.ctxmnuItemsCopy.Click += new System.EventHandler(this.menuActionsCopy_Click);
            // 
            // ctxmnuItemsPaste
            // 
            this.ctxmnuItemsPaste.Name = "ctxmnuItemsPaste";
            this.ctxmnuItemsPaste.Size = new System.Drawing.Size(134, 22);
            this.ctxmnuItemsPaste.Text = "Paste";
            this.ctxmnuItemsPaste.Click += new System.EventHandler(this.menuActionsPaste_Click);
            // 
            // ctxmnuItemsDelete
            // 
            this.ctxmnuItemsDelete.Name = "ctxmnuItemsDelete";
            this.ctxmnuItemsDelete.Size = new System.Drawing.Size(134, 22);
            this.ctxmnuItemsDelete.Text = "Delete";
            this.ctxmnuItemsDelete.Click += new System.EventHandler(this.ctxmnuItemsDelete_Click);
            // 
            // ctxmnuItemsNewFolder
            // 
            this.ctxmnuItemsNewFolder.Name = "ctxmnuItemsNewFolder";
            this.ctxmnuItemsNewFolder.Size = new System.Drawing.Size(134, 22);
            this.ctxmnuItemsNewFolder.Text = "New Folder";
            this.ctxmnuItemsNewFolder.Click += new System.EventHandler(this.ctxmnuItemsNewFolder_Click);
            // 
            // ctxmnuItemsSelectAll
            // 
            this.ctxmnuItemsSelectAll.Name = "ctxmnuItemsSelectAll";
            this.ctxmnuItemsSelectAll.Size = new System.Drawing.Size(134, 22);
            this.ctxmnuItemsSelectAll.Text = "Select All";
            this.ctxmnuItemsSelectAll.Click += new System.EventHandler(this.ctxmnuItemsSelectAll_Click);
            // 
            // ctxmnuItemsCopyAll
            // 
            this.ctxmnuItemsCopyAll.Name = "ctxmnuItemsCopyAll";
            this.ctxmnuItemsCopyAll.Size = new System.Drawing.Size(134, 22);
            this.ctxmnuItemsCopyAll.Text = "Copy All";
            this.ctxmnuItemsCopyAll.Click += new System.EventHandler(this.ctxmnuItemsCopyAll_Click);
            // 
            // ctxmnuItemsDeleteAll
            // 
            this.ctxmnuItemsDeleteAll.Name = "ctxmnuItemsDeleteAll";
            this.ctxmnuItemsDeleteAll.Size = new System.Drawing.Size(134, 22);
            this.ctxmnuItemsDeleteAll.Text = "Delete All";
            this.ctxmnuItemsDeleteAll.Click += new System.EventHandler(this.ctxmnuItemsDeleteAll_Click);
            // 
            // ctxmnuItemsRename
            // 
            this.ctxmnuItemsRename.Name = "ctxmnuItemsRename";
            this.ctxmnuItemsRename.Size = new System.Drawing.Size(134, 22);
            this.ctxmnuItemsRename.Text = "Rename";
            this.ctxmnuItemsRename.Click += new System.EventHandler(this.ctxmnuItemsRename_Click);
            // 
            // menuEditRename
            // 
            this.menuEditRename.Name = "menuEditRename";
            this.menuEditRename.Size = new System.Drawing.Size(177, 22);
            this.menuEditRename.Text = "Rename";
            this.menuEditRename.Click += new System.EventHandler(this.menuEditRename_Click);
            // 
            // FormSyncShell
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(881, 465);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.statusMain);
            this.Controls.Add(this.menuMain);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuMain;
            this.Name = "FormSyncShell";
            this.Text = "Shell Synchronizer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSyncShell_FormClosing);
            this.Load += new System.EventHandler(this.FormSyncShell_Load);
            this.Shown += new System.EventHandler(this.FormSyncShell_Shown);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.statusMain.ResumeLayout(false);
            this.statusMain.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
            this.splitMain.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tbpgFolders.ResumeLayout(false);
            this.tbpgFolders.PerformLayout();
            this.tstripItems.ResumeLayout(false);
            this.tstripItems.PerformLayout();
            this.tbpgSettings.ResumeLayout(false);
            this.tbpgSettings.PerformLayout();
            this.gpbxSync.ResumeLayout(false);
            this.gpbxSync.PerformLayout();
            this.tbpgJournal.ResumeLayout(false);
            this.tbpgJournal.PerformLayout();
            this.tsstripJournal.ResumeLayout(false);
            this.tsstripJournal.PerformLayout();
            this.ctxmnuItems.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.StatusStrip statusMain;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tbpgFolders;
        private System.Windows.Forms.TabPage tbpgJournal;
        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.ListView lvwItems;
        private System.Windows.Forms.ToolStrip tstripItems;
        private System.Windows.Forms.ToolStripButton tsbutnOptions;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel tslabelItems;
        private System.Windows.Forms.TabPage tbpgSettings;
        private System.Windows.Forms.ToolStripMenuItem menuTest;
        private System.Windows.Forms.ToolStripMenuItem menuTestInitialize;
        private System.Windows.Forms.TreeView tvwFolders;
        private System.Windows.Forms.ImageList imglstFolders;
        private System.Windows.Forms.ImageList imglstItems;
        private System.Windows.Forms.ContextMenuStrip ctxmnuItems;
        private System.Windows.Forms.ToolStripMenuItem ctxmnuItemsCopy;
        private System.Windows.Forms.ToolStripMenuItem ctxmnuItemsPaste;
        private System.Windows.Forms.ToolStripMenuItem ctxmnuItemsDelete;
        private System.Windows.Forms.ToolStripMenuItem menuOptions;
        private System.Windows.Forms.ToolStripMenuItem menuOptionsConfigPw;
        private System.Windows.Forms.ToolStripSplitButton tsstatusbutnActivity;
        private System.Windows.Forms.ToolStripStatusLabel tsstatusLabelLeft;
        private System.Windows.Forms.ToolStripMenuItem ctxmnuItemsNewFolder;
        private System.Windows.Forms.ToolStripMenuItem menuActions;
        private System.Windows.Forms.ToolStripMenuItem menuActionsRefresh;
        private System.Windows.Forms.ToolStripStatusLabel tsstatusLabelRight;
        private System.Windows.Forms.ToolStripMenuItem ctxmnuItemsSelectAll;
        private System.Windows.Forms.ToolStripMenuItem menuFileExit;
        private System.Windows.Forms.ToolStripMenuItem menuTestInternal;
        private System.Windows.Forms.GroupBox gpbxSync;
        private System.Windows.Forms.Button butnSetSyncFolder;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbxSyncLocation;
        private System.Windows.Forms.TextBox tbxSyncFolder;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxSyncFolders;
        private System.Windows.Forms.FolderBrowserDialog folderDialog;
        private System.Windows.Forms.Button butnSyncDelete;
        private System.Windows.Forms.Button butnSyncUpdate;
        private System.Windows.Forms.Button butnSyncAdd;
        private System.Windows.Forms.Button butnSyncApply;
        private System.Windows.Forms.ToolStripProgressBar tsstatusProgBar;
        private System.Windows.Forms.ToolStrip tsstripJournal;
        private System.Windows.Forms.ToolStripButton tsbutnJournalErase;
        private System.Windows.Forms.ListBox lbxJournal;
        private System.Windows.Forms.ToolStripMenuItem menuOptionsDocTypes;
        private System.Windows.Forms.ToolStripMenuItem menuOptionsDocTypesRegister;
        private System.Windows.Forms.ToolStripMenuItem menuOptionsDocTypesUnregister;
        private System.Windows.Forms.ToolStripButton tsbutnJournalSnapshot;
        private System.Windows.Forms.ToolStripMenuItem ctxmnuItemsCopyAll;
        private System.Windows.Forms.ToolStripMenuItem ctxmnuItemsDeleteAll;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuHelpUsersGuide;
        private System.Windows.Forms.ToolStripMenuItem menuHelpAbout;
        private System.Windows.Forms.ToolStripMenuItem menuEdit;
        private System.Windows.Forms.ToolStripMenuItem menuEditCopy;
        private System.Windows.Forms.ToolStripMenuItem menuEditPaste;
        private System.Windows.Forms.ToolStripMenuItem menuEditSelectAll;
        private System.Windows.Forms.ToolStripMenuItem menuEditDelete;
        private System.Windows.Forms.ToolStripMenuItem menuEditDeleteAll;
        private System.Windows.Forms.ToolStripMenuItem menuEditNewFolder;
        private System.Windows.Forms.ToolStripMenuItem menuEditCopyAll;
        private System.Windows.Forms.ToolStripMenuItem menuOptionsSuppressCopying;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ToolStripMenuItem menuActionsImport;
        private System.Windows.Forms.ToolStripMenuItem menuActionsExport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ToolStripMenuItem ctxmnuItemsRename;
        private System.Windows.Forms.ToolStripMenuItem menuEditRename;
    }
}
