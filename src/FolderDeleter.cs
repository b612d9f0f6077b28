/*
 * Deletes a list of files and directories as a background task and reports each deletion to a
 * parent. Execute requires Status to be Running on entry, sends a start notice, then calls
 * ProcessSources. For each path, ProcessSources deletes a file directly or passes a directory to
 * FileUtilities.DeleteDirectory with DDCallback as the callback. Any exception ends the run as
 * Aborted, with a notice that carries the exception; otherwise the run ends as Stopped. A final
 * notice with no message is sent in both cases.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

using GWUtilities.General;

/******************************************************************************
Class FolderDeleter

Summary:
    Deletes files and path names.
******************************************************************************/

namespace SyncShell
{
    public class FolderDeleter : TaskBase
    {
        public SyncFolderBase SyncBase{ get; private set; }
        public FileFolderList SourceFiles { get; private set; }
        /// <summary>
        /// Holds the path being worked on. It is set before each listed item and, through
        /// DDCallback, before each directory is deleted. It keeps the last path after the run ends.
        /// </summary>
        protected string CurrentSourceFile { get; private set; }

        public FolderDeleter( SyncFolderBase syncBase, TaskNotifyAgent agent,
                        IEnumerable<string> ienumFiles, string sIdentity = null )
                    : base( agent, sIdentity )
        {
            SyncBase = syncBase;
            SourceFiles = new FileFolderList( ienumFiles );
            CurrentSourceFile = null;
            // The constructor leaves the task Ready, and Execute refuses to run unless Status has
            // been changed to Running before it is called.
            Status = EStatus.Ready;
        }

        protected override void Execute()
        {
            Thread.CurrentThread.Name = string.Format( "Task {0}", Identity );
            Exception exception = null;
            EStatus wrapStatus = EStatus.Stopped;
            TaskNotifyStatus notifyStatus = null;

            try
            {
                // Throwing here, rather than returning, sends the run through the abort path, so
                // the parent still gets the Aborted notice and the final notice.
                if ( Status != EStatus.Running )
                {
                    throw new TaskException( TaskException.ETaskReason.Exception, "Initialize not called for Task", null );
                }

                notifyStatus = new TaskNotifyStatus( this, "Task started", null );
                NotifyParent( notifyStatus );

                ProcessSources();
            }
            catch ( TaskException exc )
            {
                exception = exc;
            }
            catch ( ThreadAbortException exc )
            {
                Trace.WriteLine( string.Format( "ThreadAbortException: {0}", Identity ) );
                exception = exc;
                // ResetAbort cancels the automatic rethrow at the end of this catch block, so the
                // abort notice and the final notice below can still be sent.
                Thread.ResetAbort();
            }
            catch ( Exception exc )
            {
                exception = exc;
            }

            if ( exception != null )
            {
                wrapStatus = EStatus.Aborted;
                notifyStatus = new TaskNotifyStatus( this, "Task Aborted", exception );
                NotifyParent( notifyStatus );
            }

            // Status is set before the final empty notice, so the parent reads Stopped or Aborted
            // when that notice arrives.
            Status = wrapStatus;
            notifyStatus = new TaskNotifyStatus( this, null, null );
            NotifyParent( notifyStatus );
        }

        /*******************************************************************
        Function: ProcessSources
        *******************************************************************/
        private void ProcessSources()
        {
            //	Delete all files enumerated
            foreach ( string sFileFolder in SourceFiles )
            {
                // This check runs before each item, so a stop request takes effect between
                // deletions; Execute reports any exception it throws as an abort.
                CheckForTermination();

                //	Set the path name used for callback
                CurrentSourceFile = sFileFolder;

                //	If the source file exists, just delete it
                if ( File.Exists( sFileFolder ) )
                {
                    FileUtilities.DeleteFile( sFileFolder );
                    // The false flag marks a file deletion; DDCallback sends true for directories.
                    NotifyParent( new TaskItemChange( this, TaskItemChange.EAction.Deleted, false, sFileFolder, null, null ) );
                }
                //	Otherwise, if the source directory exists, delete it
                else if ( Directory.Exists( sFileFolder ) )
                {
                    // A path that is neither an existing file nor an existing directory is skipped
                    // silently, with no notice.
                    DeleteDirectory( sFileFolder );
                }
            }
        }

        /*******************************************************************
        Function: DDCallback

        Summary:
            This function is called internally as directories are deleted.
        *******************************************************************/
        private void DDCallback( Boolean bBefore, string sPath )
        {
            //  If being called before the operation, just set the path
            if ( bBefore )
            {
                // The before call only records the path; the parent is notified once the after
                // call reports that the directory is gone.
                CurrentSourceFile = sPath;
                return;
            }

            //  Directory has been deleted, notify parent
            NotifyParent( new TaskItemChange( this, TaskItemChange.EAction.Deleted, true, sPath, null, null ) );
        }

        /*****************************************************************************
        Function: DeleteDirectory
        *****************************************************************************/
        public void DeleteDirectory( string sPath )
        {
            // DDCallback receives a flag telling whether it is called before or after a deletion,
            // along with the path.
            FileUtilities.DeleteDirectory( sPath, new FileUtilities.DeleteDirectoryCallback( DDCallback ) );
        }
    }
}
