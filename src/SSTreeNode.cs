/*
 * Tree view nodes for the folder hierarchy of a sync folder. EnumerateBaseFolder clears the tree
 * and, if the sync folder verifies, adds a root node for its base folder with the root's direct
 * subfolders as children. Enumerate fills in a node's children on demand and replaces any it
 * already has. FindFolder matches paths with FileUtilities.IsSamePath, and RepairUsage recomputes
 * icon indices from the SyncFolderBase.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using Utilities;

using GWUtilities.General;

namespace SyncShell
{
   public class SSTreeNode : TreeNode
   {
      protected ESSImageIndex _usage;
      static public string DisplayName( string sPath )
      {
         string sName = "????"; // missing - linked to sMissing below, for SSListViewItem
         // Unlike SSListViewItem, a node is named only for an existing directory, so files and
         // missing paths show the placeholder.
         if ( sPath == null || !Directory.Exists( sPath ) ) return sName;
         string sTemp = System.IO.Path.GetFileName( sPath );
         // A drive root such as C:\ has an empty file name, so the whole path is shown instead.
         if ( !String.IsNullOrEmpty( sTemp ) )
         {
            sName = sTemp;
         }
         else
         {
            if ( !String.IsNullOrEmpty( sPath ) ) sName = sPath;
         }
         return sName;
      }
      public ESSImageIndex Usage
      {
         get { return _usage; }
         set
         {
            _usage = value;
            // Both indices get the same value, so the icon doesn't change when the node is
            // selected.
            SelectedImageIndex = (int) _usage;
            ImageIndex = SelectedImageIndex;
         }
      }
      public string Path { get; private set; }
      public SyncFolderBase SyncFolder { get; private set; }

      public SSTreeNode( SyncFolderBase sfb, string sPath )
      {
         SyncFolder = sfb;
         SetPath( sPath );
      }
      public void SetPath( string sPath )
      {
         Path = sPath;
         Text = Name = DisplayName( Path );
         RepairUsage();
      }
      public void Enumerate( bool bFully = false )
      {
         // Existing children are removed first, so enumerating a node again discards any expanded
         // subtree below it.
         Nodes.Clear();
         if ( !FileUtilities.IsDirectoryAccessible( Path ) ) return;
         List<string> vListA = FileUtilities.GetDirectoryElements( Path, enumFolders: true );
         foreach ( string sEntry in vListA )
         {
            SSTreeNode stn = new SSTreeNode( SyncFolder, sEntry );
            Nodes.Add( stn );
            // With bFully, each child is filled one level as well, so the tree holds two levels
            // below this node.
            if ( bFully ) stn.Enumerate( bFully: false ); // one level deep...
         }
      }
      /// <summary>
      /// Checks the direct children and, with bDeep, each subtree depth-first, returning the first
      /// match. Only nodes that are already enumerated can be found, so a path below an unexpanded
      /// node gives null.
      /// </summary>
      public SSTreeNode FindFolder( string sPath, bool bIncludeSelf = false, bool bDeep = false )
      {
         SSTreeNode stnhit = null;
         if ( bIncludeSelf && FileUtilities.IsSamePath( sPath, Path ) ) return this;
         foreach ( SSTreeNode stn in Nodes )
         {
            if ( FileUtilities.IsSamePath( sPath, stn.Path ) )
            {
               stnhit = stn;
               break;
            }
            if ( bDeep )
            {
               stnhit = stn.FindFolder( sPath, bIncludeSelf: false, bDeep: true );
               if ( stnhit != null ) break;
            }
         }
         return stnhit;
      }
      public void RepairUsage()
      {
         Usage = SyncFolder.GetImageIndex( Path );
      }
      /// <summary>
      /// Walks the collection recursively; sfbase is passed down, but each node uses its own
      /// SyncFolder.
      /// </summary>
      static public void RepairUsage( TreeNodeCollection tndcoll, SyncFolderBase sfbase )
      {
         foreach ( SSTreeNode stnd in tndcoll )
         {
            stnd.RepairUsage();
            RepairUsage( stnd.Nodes, sfbase );
         }
      }
      static public SSTreeNode FindFolder( TreeView tvw, string sPath )
      {
         SSTreeNode stnhit = null;
         foreach ( SSTreeNode stn in tvw.Nodes )
         {
            stnhit = stn.FindFolder( sPath, bIncludeSelf: true, bDeep: true );
            if ( stnhit != null ) break;
         }
         return stnhit;
      }
      /// <summary>
      /// True if any path in ienumPaths is present anywhere in the tree; an empty sequence gives
      /// false.
      /// </summary>
      static public bool ContainsActiveFolder( TreeView tvw, IEnumerable<string> ienumPaths )
      {
         foreach ( string sEntry in ienumPaths )
         {
            if ( FindFolder( tvw, sEntry ) != null ) return true;
         }
         return false;
      }
      static public void EnumerateBaseFolder( TreeView tvw, SyncFolderBase sfbase )
      {
         // BeginUpdate and EndUpdate hold off repainting while nodes are replaced; if Verify
         // fails, the tree is left empty.
         tvw.BeginUpdate();
         tvw.Nodes.Clear();
         if ( sfbase.Verify() == true )
         {
            SSTreeNode stnRoot = new SSTreeNode( sfbase, sfbase.BaseFolder );
            tvw.Nodes.Add( stnRoot );
            stnRoot.Enumerate( bFully: false );
         }
         tvw.EndUpdate();
      }
   }
}
