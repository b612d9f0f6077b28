/*
 * Walks the given files and folders only to count them and add up file sizes; the results are read
 * through Statistics, and the task is Ready as soon as it is constructed.
 */
using System.Collections.Generic;
using GWUtilities.Encryption;
using Utilities;

namespace SyncShell
{
    public class FolderTally : FolderWalker
    {
        public FolderTally(TaskNotifyAgent agent, IEnumerable<string> ienumFiles, string sIdentity = null)
            : base(agent,ienumFiles,sIdentity)
        {
            this.Initialize();
        }
        protected void Initialize()
        {
            this.Status = EStatus.Ready;
        }
        protected override void FoundFile(string sFile)
        {
            this.TallyStatistics(sFile, false);
        }
        protected override void FoundDirectory(string sPath)
        {
            this.TallyStatistics(sPath, true);            
        }
    }
}
