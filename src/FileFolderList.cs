/*
 * A list of file and folder paths, which can be filled from any sequence of strings.
 */
using System.Collections.Generic;
using GWUtilities.General;

namespace SyncShell
{
    public class FileFolderList : List<string>
    {
        public FileFolderList() { }
        public FileFolderList(IEnumerable<string> iestr)
        {
            iestr.ForEach(x => this.Add(x));
        }
     }
}
