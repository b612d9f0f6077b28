/*
 * List view entries for the files and folders of one directory in a sync folder. Each item keeps
 * its full path, shows a display name derived from it, and gets its image index from the owning
 * SyncFolderBase, so the view's image list must follow the ESSImageIndex order. EnumerateFolder
 * builds one item per directory entry, folders first and then files.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using GWUtilities.General;
using GWUtilities.Encryption;

namespace SyncShell
{
   public class SSListViewItem : ListViewItem
   {
      protected ESSImageIndex _usage;
      /// <summary>
      /// Shown for a null path or one that exists neither as a file nor as a folder;
      /// SSTreeNode.DisplayName uses the same literal.
      /// </summary>
      static public string sMissing = "????";
      public string DisplayName( string sPath )
      {
         string sName = sMissing; // missing 
         if ( sPath == null ) return sName;
         if ( File.Exists( sPath ) )
         {
            sName = System.IO.Path.GetFileName( sPath );
            ZipEncrypter.EOptions opts = ZipEncrypter.ExtensionOptions( sPath );
            // Files whose extension ZipEncrypter maps to an option other than NONE are shown
            // without their last extension.
            if ( opts != ZipEncrypter.EOptions.NONE ) sName = System.IO.Path.GetFileNameWithoutExtension( sPath );
         }
         else if ( Directory.Exists( sPath ) )
         {
            sName = System.IO.Path.GetFileName( sPath );
         }
         return sName;
      }
      public ESSImageIndex Usage
      {
         get { return _usage; }
         set
         {
            _usage = value;
            ImageIndex = (int) _usage;
         }
      }
      public string Path { get; private set; }
      public SSTreeNode TreeParent { get; set; }
      public SyncFolderBase SyncFolder { get; private set; }

      public SSListViewItem( SyncFolderBase sfb, string sPath )
      {
         TreeParent = null;
         SyncFolder = sfb;
         SetPath( sPath );
      }
      public void SetPath( string sPath )
      {
         Path = sPath;
         Text = Name = DisplayName( Path );
         // Assigning Usage also sets ImageIndex, so the icon follows the path's folder, encrypted
         // and zipped flags.
         Usage = SyncFolder.GetImageIndex( Path );
      }
      public bool IsFolder
      {
         get { return (Usage & ESSImageIndex.Folder) == ESSImageIndex.Folder; }
      }
      static public List<SSListViewItem> EnumerateFolder( SyncFolderBase sfb, string sPath )
      {
         List<SSListViewItem> vList = new List<SSListViewItem>();
         // An inaccessible directory yields an empty list rather than an exception.
         if ( FileUtilities.IsDirectoryAccessible( sPath ) )
         {
            List<string> vListA = FileUtilities.GetDirectoryElements( sPath, enumFolders: true );
            vListA.AddRange( FileUtilities.GetDirectoryElements( sPath, enumFolders: false ) );
            foreach ( string sEntry in vListA )
            {
               SSListViewItem ssi = new SSListViewItem( sfb, sEntry );
               vList.Add( ssi );
            }
         }
         return vList;
      }
   }
}
