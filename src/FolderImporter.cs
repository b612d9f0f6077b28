/*
 * Imports files and folders into a destination inside a sync base, processing each file with
 * ZipEncrypter according to the options of the folder it lands in. The constructor requires a
 * valid sync base, at least one item and a destination that the sync base accepts as a sub-folder.
 * Each walked file is mapped relative to the parent of the source item it came from and given the
 * special extension for its folder's options. It is then written, unless the update-only rule
 * keeps an existing copy.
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
    public class FolderImporter : FolderWalker
    {
        /// <summary>
        /// Sync base folder for the Importer.
        /// </summary>
        public SyncFolderBase SyncBase { get; private set; }
        /// <summary>
        /// Destination for the Importer.
        /// </summary>
        protected string TargetSyncedPath { get; private set; }
        public FolderImporter(SyncFolderBase syncBase, string sTargetPath, TaskNotifyAgent agent, IEnumerable<string> ienumFiles, string sIdentity=null)
            : base(agent, ienumFiles, sIdentity)
        {
            this.SyncBase = syncBase;
            this.TargetSyncedPath = sTargetPath;
            this.Initialize();
        }
        protected void Initialize()
        {
            if (!this.SyncBase.Verify())
            {
                throw new ApplicationException("FolderImporter: sync base folder invalid");
            }
            if (this.SourceFiles.Count < 1)
            {
                throw new ApplicationException("FolderImporter: cannot process zero items");

            }
            if (!this.SyncBase.IsSubFolder(this.TargetSyncedPath))
            {
                throw new ApplicationException("FolderImporter: specified target directory is not sub-folder of sync base");
            }
            this.Status = EStatus.Ready;
        }
        /// <summary>
        /// Each top-level item is mapped relative to its own parent, so items from different
        /// folders can be imported in one task.
        /// </summary>
        protected string ConvertPath(string sSourcePath)
        {
            string sPath = Path.GetDirectoryName(this.CurrentSourceFile);
            return FileUtilities.ConvertPath(sSourcePath, sPath, this.TargetSyncedPath);
        }
        protected override void FinishedDirectory(string sPath)
        {
        }
        protected override void FoundDirectory(string sPath)
        {
            TallyStatistics(sPath, true);
        }
        protected override void FoundFile(string sFile)
        {
            // Files that are already processed are refused. The exception ends the whole task
            // through Execute with status Aborted.
            if (ZipEncrypter.HasSpecialExtension(sFile))
            {
                throw new TaskException(TaskException.ETaskReason.Exception, "FolderImporter: cannot import pre-processed file");
            }
            TallyStatistics(sFile, false);
            string sConvertedPathName = ConvertPath(sFile);
            string sParentPath = Path.GetDirectoryName(sConvertedPathName);
            if (!Directory.Exists(sParentPath))
            {
                Directory.CreateDirectory(sParentPath);
            }
            FolderOptions fo;
            // Options are looked up for the destination folder, so the target's settings decide
            // the processing, not the source's.
            this.SyncBase.FindFolderOptions(sParentPath, out fo);
            sConvertedPathName = ZipEncrypter.AddSpecialExtension(sConvertedPathName, fo.Options);
            TaskItemChange.EAction eAction = TaskItemChange.EAction.Created;
            // The existence check uses the name with the special extension added. A copy stored
            // under another extension is treated as absent, and the action stays Created.
            if (File.Exists(sConvertedPathName))
            {
                // With UpdatesOnly set and IsFileNewer false for the source against the existing
                // copy, nothing is written. Otherwise the old copy is deleted, rewritten and
                // reported as Copied.
                if (fo.UpdatesOnly && !FileUtilities.IsFileNewer(sFile, sConvertedPathName))
                {
                    eAction = TaskItemChange.EAction.None;
                }
                else 
                {
                    eAction = TaskItemChange.EAction.Copied;
                    FileUtilities.DeleteFile(sConvertedPathName);
                }
            }
            if (eAction != TaskItemChange.EAction.None)
            {
                ZipEncrypter.ZipEncryptFile(fo.Options, false, sFile, sConvertedPathName, fo.Password);
                // Reports the written destination path, not the source.
                TaskItemChange tic = new TaskItemChange(this, eAction, false, sConvertedPathName);
                this.NotifyParent(tic);
            }
        }

    }
}
