/*
 * Running counts of files, folders and file bytes from a walk.
 */
using System;

namespace SyncShell
{
    public class WalkStatistics : ICloneable
    {
        public int TotalFiles { get; set; }
        public int TotalFolders { get; set; }
        public long TotalBytes { get; set; }
        public WalkStatistics Clone()
        {
           // MemberwiseClone copies all three values, so the copy stays fixed while the original
           // keeps counting.
           return (WalkStatistics)this.MemberwiseClone();
        }
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
