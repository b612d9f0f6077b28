/*
 * Exports items from a sync base folder into a fresh numbered folder under a shared temporary
 * root, unpacking each processed file with ZipEncrypter on the way. The constructor checks the
 * sync base and the item count, reserves the output folder, and checks that every item sits in one
 * parent folder. During the run, BeforeProcessSources moves items that need no processing straight
 * into CollectedFiles, and FoundFile writes each walked file into the output folder.
 * AfterProcessSources then adds what the output folder holds, so CollectedFiles ends as the full
 * set of result paths. The temporary root and its folder counter are static and shared by every
 * exporter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using GWUtilities.General;
using GWUtilities.Encryption;
using Utilities;

namespace SyncShell
{
    public class FolderExporter : FolderWalker
    {
        /// <summary>
        /// The static constructor creates this folder under the system temporary path if it is
        /// missing, and ClearTemporaryDirectory creates it again when needed.
        /// </summary>
        public static string TemporaryDirectory { get; private set; }
        /// <summary>
        /// The next number to try for an output folder. It is shared by all instances and goes back
        /// to zero only after a clear that completes.
        /// </summary>
        protected static int TempFolderIndex { get; private set; }

        /// <summary>
        /// The result paths: unprocessed items kept as they are, plus the entries found in
        /// OutputShadowPath after the walk.
        /// </summary>
        public FileFolderList CollectedFiles { get; private set; }
        static FolderExporter()
        {
            string sTempPath = Path.GetTempPath();
            FolderExporter.TemporaryDirectory = Path.Combine(sTempPath, "SyncShellTemp");
            if (!Directory.Exists(FolderExporter.TemporaryDirectory))
            {
                Directory.CreateDirectory(FolderExporter.TemporaryDirectory);
            }
        }
        /// <summary>
        /// Deletes files before folders under the temporary root. Any exception ends the clear
        /// quietly, and the counter is reset only when every delete has finished.
        /// </summary>
        public static void ClearTemporaryDirectory()
        {
            try
            {
                if (!Directory.Exists(TemporaryDirectory))
                {
                    Directory.CreateDirectory(TemporaryDirectory);
                }
                List<string> rgsFolders = FileUtilities.GetDirectoryElements(TemporaryDirectory, true);
                List<string> rgsFiles = FileUtilities.GetDirectoryElements(TemporaryDirectory, false);
                foreach (string sFile in rgsFiles)
                {
                    FileUtilities.DeleteFile(sFile);
                }
                foreach (string sFolder in rgsFolders)
                {
                    FileUtilities.DeleteDirectory(sFolder);
                }
                FolderExporter.TempFolderIndex = 0;
            }
            catch { }
        }
        public SyncFolderBase SyncBase { get; private set; }
        /// <summary>
        /// When true, items that need no processing are dropped instead of being added to
        /// CollectedFiles.
        /// </summary>
        public bool SuppressCopyingPlaintext { get; set; }
        public int FolderIndex { get; private set; }
        /// <summary>
        /// The numbered folder reserved during Initialize; exported files are written beneath it.
        /// </summary>
        public string OutputShadowPath { get; private set; }
        /// <summary>
        /// The parent folder shared by all source items. It is used as the base when source paths
        /// are mapped into OutputShadowPath.
        /// </summary>
        protected string CurrentCloningPath { get; private set; }
        public FolderExporter(SyncFolderBase syncBase, TaskNotifyAgent agent, IEnumerable<string> ienumFiles, string sIdentity = null)
            : base(agent,ienumFiles,sIdentity)
        {
            this.SyncBase = syncBase;
            this.CollectedFiles = new FileFolderList();
            // The checks and the folder reservation run here, so a constructed exporter is already
            // Ready for Run.
            this.Initialize();
            this.SuppressCopyingPlaintext = false;
        }
        protected string GetTemporaryPath()
        {
            string sTempPath = null;
            do
            {
                // Takes the shared counter and advances it, skipping numbers whose folder already
                // exists. Index 7 gives the folder name 007; from 1000 upward the name grows to
                // four digits.
                this.FolderIndex = TempFolderIndex++;
                string sSub = FolderIndex.ToString("D3");
                sTempPath = Path.Combine(TemporaryDirectory, sSub);
            } while (Directory.Exists(sTempPath));
            // Creating the folder at once keeps later calls from picking the same name.
            Directory.CreateDirectory(sTempPath);
            return sTempPath;
        }
        protected void Initialize()
        {
            if (!this.SyncBase.Verify())
            {
                throw new ApplicationException("FolderExporter: sync base folder invalid");
            }
            if (this.SourceFiles.Count < 1)
            {
                throw new ApplicationException("FolderExporter: cannot process zero items");
                
            }
            this.OutputShadowPath = GetTemporaryPath();
            // Every item's parent must match the first item's parent. Items a\x and b\y make the
            // loop below throw.
            this.CurrentCloningPath = Path.GetDirectoryName(SourceFiles[0]);
            foreach (string str in this.SourceFiles)
            {
                string sPath = Path.GetDirectoryName(str);
                if (!FileUtilities.IsSamePath(CurrentCloningPath, sPath))
                {
                    throw new ApplicationException("FolderExporter: all elements must be from the same folder");
                }
            }
            // TaskBase.Run requires status Ready before it starts the worker thread.
            this.CollectedFiles.Clear();
            this.Status = EStatus.Ready;
        }
        // Weed-out files and folders with no specific options; we'll just directly copy them.
        // Specifically, we DO NOT preprocess Files or Folders for encryption or compression.
        protected override void BeforeProcessSources()
        {
            FileFolderList ffl = new FileFolderList();
            bool bInclude;
            foreach( string sFileFolder in this.SourceFiles)
            {
                // Plain files are collected as they are, unless SuppressCopyingPlaintext leaves them
                // out, and are not walked; folders go through only when they have options set, and
                // other paths are kept for the walk.
                bInclude = true;
                if (File.Exists(sFileFolder))
                {
                    // A file is sent to the walk only when ZipEncrypter recognises a special
                    // extension on it; FoundFile then unpacks it.
                    bInclude = ZipEncrypter.HasSpecialExtension(sFileFolder);
                }
                else if (Directory.Exists(sFileFolder))
                {
                    // A folder also goes through when it takes options from a folder above it.
                    FolderOptions fo;
                    this.SyncBase.FindFolderOptions(sFileFolder, out fo);
                    // A folder is walked when the options found for it are not plaintext, or when
                    // the options dictionary reports options for it.
                    bInclude = !fo.IsPlaintext || this.SyncBase.OptionsDictionary.HasOptions(sFileFolder, true);
                }
                if (bInclude)
                {
                    ffl.Add(sFileFolder);
                }
                else if (!this.SuppressCopyingPlaintext)
                {
                    this.CollectedFiles.Add(sFileFolder);
                }
            }
            // Only the remaining items are walked by ProcessSources; the others are already
            // settled in CollectedFiles or dropped.
            this.SourceFiles = ffl;
        }
        protected override void AfterProcessSources()
        {
            // Runs after the walk, so the output folder now holds every exported file. Its files
            // are added before its folders.
            List<string> lsFiles = FileUtilities.GetDirectoryElements(this.OutputShadowPath, false);
            List<string> lsFolders = FileUtilities.GetDirectoryElements(this.OutputShadowPath, true);
            lsFiles.ForEach(x => this.CollectedFiles.Add(x));
            lsFolders.ForEach(x => this.CollectedFiles.Add(x));
        }
        protected string ConvertPath(string sSourcePath)
        {
            // Maps a source path, with the common source folder as the base and OutputShadowPath
            // as the target.
            return FileUtilities.ConvertPath(sSourcePath, CurrentCloningPath, this.OutputShadowPath);
        }
        protected override void FoundDirectory(string sPath)
        {
            // Folders are only counted; their contents arrive through FoundFile.
            TallyStatistics(sPath, true);
        }
        protected override void FoundFile(string sFile)
        {
            TallyStatistics(sFile, false);
            FolderOptions fo;
            string sParentPath = Path.GetDirectoryName(sFile);
            // The file's parent folder in the sync base supplies the expected options and the
            // password.
            SyncBase.FindFolderOptions(sParentPath, out fo);
            ZipEncrypter.EOptions  eOptions = ZipEncrypter.ExtensionOptions(sFile);
            string sPassword = fo.Password;
            // When the file's extension disagrees with its folder's options, the extension decides
            // how to unpack. The folder password is kept only if the extension still includes
            // ENCRYPTED.
            if (eOptions != fo.Options)
            {
                TaskItemWarning tiw = new TaskItemWarning(this, sFile, "File extension does not match parent folder options");
                this.NotifyParent(tiw);
                if (!FolderOptions.OptionSet(eOptions, ZipEncrypter.EOptions.ENCRYPTED))
                {
                    sPassword = null;
                }
            }
            string sExportPath = ConvertPath(sFile);
            // The output name drops the special extension, since the written copy is unpacked.
            sExportPath = ZipEncrypter.RemoveSpecialExtension(sExportPath);
            string sNewParent = Path.GetDirectoryName(sExportPath);
            if (!Directory.Exists(sNewParent))
            {
                Directory.CreateDirectory(sNewParent);
            }
            // Unpacks with the options read from the extension, not the folder's options, and
            // writes to the mapped path.
            ZipEncrypter.UnzipUnencryptFile(eOptions, false, sFile, sExportPath, sPassword);
            // Reports the source file, not the exported copy, as Copied.
            TaskItemChange tic = new TaskItemChange(this, TaskItemChange.EAction.Copied, false, sFile);
            this.NotifyParent(tic);
        }
    }
}
