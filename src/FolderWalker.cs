/*
 * Walks a list of files and folders on the task's worker thread and turns what it finds into calls
 * to overridable hooks. Execute calls BeforeProcessSources, ProcessSources and AfterProcessSources
 * in that order. It catches any exception, reports it with the item being handled, then sets the
 * final status and sends a closing notification. ProcessSources passes plain files straight to
 * FoundFile and walks each folder with a WalkFileTree, whose events reach the hooks only while
 * that folder is walked. Subclasses count items with TallyStatistics, which feeds the counters
 * that Statistics returns.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using GWUtilities.Encryption;
using Utilities;

namespace SyncShell
{
    public abstract class FolderWalker : TaskBase
    {
        protected WalkStatistics _stats = new WalkStatistics();
        public WalkStatistics Statistics
        {
            get
            {
                // Returns a copy, so callers read a snapshot while the walk keeps updating _stats.
                return this._stats.Clone();
            }
        }
        /// <summary>
        /// The walker used to process the current source folder.
        /// </summary>
        protected WalkFileTree CurrentWalker { get; private set; }
        /// <summary>
        /// The files and folders to be processed.
        /// </summary>
        public FileFolderList SourceFiles { get; protected set; }
        /// <summary>
        /// The source file or folder currently being processed.
        /// </summary>
        protected string CurrentSourceFile { get; private set; }
        /// <summary>
        /// The last file or folder reported; Execute names it in the failure notification. It is
        /// null between items.
        /// </summary>
        protected string CurrentFoundFile { get; private set; }
        public FolderWalker(TaskNotifyAgent agent, IEnumerable<string> ienumFiles, string sIdentity = null)
            : base(agent,sIdentity)
        {
            // The given sequence is copied at construction, and subclasses may replace the list
            // before the walk.
            this.SourceFiles = new FileFolderList(ienumFiles);
            this.CurrentWalker = null;
            this.CurrentSourceFile = null;
        }
		/// <summary>
		/// Processes all source files and folders, reporting the outcome to the parent.
		/// </summary>
        protected override void Execute()
        {
            Thread.CurrentThread.Name = string.Format("Task {0}", Identity);
            Exception exExecuteCaptive = null;
            TaskBase.EStatus statusErrorCondition = TaskBase.EStatus.Stopped;
            try
            {
                // StartThread sets Running before it launches this thread, so any other status
                // means the task was not started through Run.
                if (this.Status != EStatus.Running)
                {
                    throw new TaskException(TaskException.ETaskReason.Exception, "Initialize not called for Task");
                }
                this.NotifyParent(new TaskNotifyStatus(this, "Task started"));
                // The order matters: BeforeProcessSources may narrow SourceFiles, and
                // AfterProcessSources sees the finished walk.
                this.BeforeProcessSources();
                this.ProcessSources();
                this.AfterProcessSources();
            }
            catch (TaskException te)
            {
                exExecuteCaptive = te;
            }
            catch (WalkFileTree.WalkUserException x)
            {
                System.Diagnostics.Trace.WriteLine(string.Format("WalkUserException: {0}", Identity));
                exExecuteCaptive = x;
            }
            catch (ThreadAbortException t)
            {
                System.Diagnostics.Trace.WriteLine(string.Format("ThreadAbortException: {0}", Identity));
                exExecuteCaptive = t;
                // ResetAbort stops the abort from being raised again at the end of this catch, so
                // the status change and notifications below still happen.
                Thread.ResetAbort();
            }
            catch (Exception x)
            {
                exExecuteCaptive = x;
            }
            // Any caught exception, including a termination request from CheckForTermination, ends
            // with status Aborted; a clean run ends with Stopped.
            if (exExecuteCaptive != null)
            {
                statusErrorCondition = TaskBase.EStatus.Aborted;
                // CurrentFoundFile is null here when the failure came from the before or after
                // hook.
                this.NotifyParent(new TaskItemException(this, CurrentFoundFile, exExecuteCaptive));
            }
            this.Status = statusErrorCondition;
            // The closing notification carries the exception, or null after a clean run.
            this.NotifyParent(new TaskNotifyStatus(this, null, exExecuteCaptive));
        }
        protected void ProcessSources()
        {
            foreach( string sPathName in this.SourceFiles )
            {
                // Termination is checked before each item and again on every walker event.
                this.CheckForTermination();
                this.CurrentSourceFile = sPathName;
                this.CurrentFoundFile = sPathName;
                // Source path is not a directory, so treat it just like a file.
                if (File.Exists(sPathName))
                {
                    this.FoundFile(sPathName);                    
                }
                else if (Directory.Exists(sPathName))
                {
                    // Each folder gets its own walker, with handlers attached just before the walk
                    // and removed after it.
                    CurrentWalker = new WalkFileTree(sPathName, false);
                    this.HookWalker();
                    CurrentWalker.Walk();
                    this.UnhookWalker();
                    CurrentWalker = null;
                }
                else
                {
                    // A path that is neither a file nor a folder stops the whole task, not just
                    // this item.
                    throw new TaskException(TaskException.ETaskReason.Aborted, 
                        string.Format("Walking: file/folder '{0}' missing", sPathName));
               }
                this.CurrentSourceFile = null;
                this.CurrentFoundFile = null;
            }
        }
        protected virtual void BeforeProcessSources() { }
        protected virtual void AfterProcessSources() { }
        /// <summary>
        /// Walker calls this method when it has found anything other than another directory.
        /// </summary>
        protected abstract void FoundFile(string sFile);
        /// <summary>
        /// Walker calls this method when it has found a directory.
        /// </summary>
        protected virtual void FoundDirectory(string sPath) { }
        protected virtual void FinishedDirectory(string sPath) { }

        /// <summary>
        /// A folder only adds to TotalFolders. A file adds to TotalFiles and adds its length, so
        /// files of 100 and 250 bytes give TotalBytes 350. FileInfo.Length throws if the file no
        /// longer exists.
        /// </summary>
        protected void TallyStatistics(string sFile, bool bDir)
        {
            if (bDir)
            {
                _stats.TotalFolders += 1;
            }
            else
            {
                _stats.TotalFiles += 1;
                FileInfo fi = new FileInfo(sFile);
                _stats.TotalBytes += fi.Length;
            }
        }
        protected virtual void HookWalker()
        {
            this.CurrentWalker.FinishDirNotify += new WalkFileTree.FinishDirNotifyEvent(this.CurrentWalker_FinishDirNotify);
            this.CurrentWalker.FoundDirNotify += new WalkFileTree.FoundDirNotifyEvent(this.CurrentWalker_FoundDirNotify);
            this.CurrentWalker.FoundFileNotify += new WalkFileTree.FoundFileNotifyEvent(this.CurrentWalker_FoundFileNotify);
            this.CurrentWalker.ErrorDirNotify += new WalkFileTree.ErrorDirNotifyEvent(this.CurrentWalker_ErrorDirNotify);
            this.CurrentWalker.ErrorFileNotify += new WalkFileTree.ErrorFileNotifyEvent(this.CurrentWalker_ErrorFileNotify);
        }
        protected virtual void UnhookWalker()
        {
            // Removing with new delegate instances works because delegates compare equal by target
            // and method.
            this.CurrentWalker.FinishDirNotify -= new WalkFileTree.FinishDirNotifyEvent(this.CurrentWalker_FinishDirNotify);
            this.CurrentWalker.FoundDirNotify -= new WalkFileTree.FoundDirNotifyEvent(this.CurrentWalker_FoundDirNotify);
            this.CurrentWalker.FoundFileNotify -= new WalkFileTree.FoundFileNotifyEvent(this.CurrentWalker_FoundFileNotify);
            this.CurrentWalker.ErrorDirNotify -= new WalkFileTree.ErrorDirNotifyEvent(this.CurrentWalker_ErrorDirNotify);
            this.CurrentWalker.ErrorFileNotify -= new WalkFileTree.ErrorFileNotifyEvent(this.CurrentWalker_ErrorFileNotify);
        }
		private void CurrentWalker_ErrorFileNotify(object sender, string sFile, Exception ex)
        {
            this.CheckForTermination();
            TaskException te = new TaskException(TaskException.ETaskReason.Exception, "Exception during file processing.", ex);
            TaskNotifyStatus tns = new TaskNotifyStatus(this,"File processing error", te);
            tns.RelevantFileFolder = sFile;
            this.NotifyParent(tns);
            // The error is reported first. Unless ErrorHandling is Ignore, the handler then
            // throws; with Ignore the error is only reported.
            if (this.ErrorHandling != EErrorHandling.Ignore)
            {
                throw new TaskException(TaskException.ETaskReason.Aborted, "File Processing exception", ex);
            }
        }
        private void CurrentWalker_ErrorDirNotify(object sender, string sDir, Exception ex)
        {
            this.CheckForTermination();
            TaskException te = new TaskException(TaskException.ETaskReason.Exception, "Exception during directory access.", ex);
            TaskNotifyStatus tns = new TaskNotifyStatus(this, "Directory access error", te);
            tns.RelevantFileFolder = sDir;
            this.NotifyParent(tns);
            // The same rule as for files: report the error, then throw unless ErrorHandling is
            // Ignore.
            if (this.ErrorHandling != EErrorHandling.Ignore)
            {
                throw new TaskException(TaskException.ETaskReason.Aborted, "Directory access exception", ex);
            }
        }
        private void CurrentWalker_FoundFileNotify(object sender, WalkFileTree.FoundFileEventArgs e)
        {
            this.CheckForTermination();
            string sFile = e.wattr.Path;
            // Set before the hook runs, so a failure inside FoundFile names this path.
            this.CurrentFoundFile = sFile;
            this.FoundFile(sFile);
        }
        private void CurrentWalker_FoundDirNotify(object sender, WalkFileTree.FoundDirEventArgs e)
        {
            this.CheckForTermination();
            string sPath = e.wattr.Path;
            this.CurrentFoundFile = sPath;
            this.FoundDirectory(sPath);
        }
        private void CurrentWalker_FinishDirNotify(object sender, WalkFileTree.FoundDirEventArgs e)
        {
            this.CheckForTermination();
            // Called when the walker reports that a folder's walk has ended.
            this.FinishedDirectory(e.wattr.Path);
        }

    }
}
