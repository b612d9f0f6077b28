/*
 * Wraps a SyncFolderBase for display in a list control, showing its Name, or its BaseFolder when
 * Name is null or empty.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using GWUtilities.Config;
using GWUtilities.Encryption;
using GWUtilities.General;
using GWUtilities.Forms;

namespace SyncShell
{
   public class BaseFolderHolder
   {
      public SyncFolderBase Folder { get; private set; }
      public BaseFolderHolder( SyncFolderBase sfb )
      {
         Folder = sfb;
      }
      override public string ToString()
      {
         if ( !String.IsNullOrEmpty( Folder.Name ) ) return Folder.Name;
         return Folder.BaseFolder;
      }
   }
}
