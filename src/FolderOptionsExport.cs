/*
 * Exports the folder options that apply at one path of a sync folder as a .foxml document, with
 * the plain password replaced by its MD5 hash. The static constructor registers the extension with
 * UtilitySerializer once for the type. The path-based constructor captures the options, and after
 * loading, Verify checks a supplied password against the hash and puts it back into FolderOptions.
 * VerifyIdentity checks the application name, major version and document type, and either throws
 * or traces on each mismatch.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Diagnostics;
using GWUtilities.Config;
using GWUtilities.Encryption;
using GWUtilities.General;

namespace SyncShell
{
   public class FolderOptionsExport : SerializedDocument
   {
      static public FileIdentifier Identifier { get; private set; }
      /// <summary>
      /// Runs once before the type is first used, so the extension is registered before any
      /// instance is created or any static member is read.
      /// </summary>
      static FolderOptionsExport()
      {
         FileIdentifier fid = new FileIdentifier();
         fid.Add( new FileIdentifier.Extension( FileIdentifier.Extension.EMode.BothSerializationFormats, FileIdentifier.Extension.EStore.FolderAndLastUsed, ".foxml", "SyncShell Folder Options XML Document", tagDefault: true ) );
         FolderOptionsExport.Identifier = fid;
         UtilitySerializer.RegisterExtensions( typeof( FolderOptionsExport ).Name, FolderOptionsExport.Identifier );
      }

      public FolderOptions FolderOptions { get; set; }
      public string Hash { get; set; }
      public string BaseName { get; set; }
      public string PartialPath { get; set; }
      
      public FolderOptionsExport()
      {
         Hash = null;
         FolderOptions = null;
         BaseName = PartialPath = null;
         AdoptIdentity( GetType() ); // required !!!
      }
      /// <summary>
      /// Captures the options found for sPath, together with the sync folder's name and the partial
      /// path that sfb gives for sPath.
      /// </summary>
      public FolderOptionsExport( SyncFolderBase sfb, string sPath ) : this()
      {
         BaseName = sfb.Name;
         PartialPath = sfb.GetPartialPath( sPath );
         FolderOptions fopts;
         sfb.FindFolderOptions( sPath, out fopts, false );
         FolderOptions = fopts.Clone();
         FolderOptions.Password = null;
         // The hash is taken from fopts, not from the clone, because the clone's Password was
         // cleared on the line before; with no password, Hash is null.
         Hash = String.IsNullOrEmpty( fopts.Password ) ? null : MD5Hash.Get( fopts.Password );
      }
      // if hashes don't match, failure. otherwise, password set.
      public bool Verify( string sPassword )
      {
         // error check
         if ( FolderOptions == null ) throw new ApplicationException( "FolderOptionsExport: Verify called on empty object." );
         // Example: an export of a password-protected folder carries a Hash, so Verify with null
         // or an empty string returns false and leaves FolderOptions.Password as loaded.
         bool bMissingIn = String.IsNullOrEmpty( sPassword );
         bool bMissingLoaded = String.IsNullOrEmpty( Hash );
         if ( bMissingIn && bMissingLoaded )
         {
            FolderOptions.Password = null;
            return true;
         }
         if ( bMissingIn ) return false;
         // On a match the plain password is written back into the options; on a mismatch they keep
         // the Password they were loaded with.
         if ( MD5Hash.Verify( sPassword, Hash ) )
         {
            FolderOptions.Password = sPassword;
            return true;
         }
         return false;
      }
#region Base Class Overrides
      override public string GetDocumentTypeInternalName()
      {
         return GetType().Name;
      }
      protected bool IsCompatibleVersion( string sVersionXml )
      {
         string[] sh1 = sVersionXml.Split( '.' );
         string[] sh2 = VersionInformation.Split( '.' );
         if ( sh2.Length != 4 || sh1.Length != 4 ) return false;
         return sh2[ 0 ] == sh1[ 0 ];
      }
      /// <summary>
      /// Each check throws when its Throw flag is set; otherwise it writes a trace line and the
      /// method goes on to the next check.
      /// </summary>
      override protected void VerifyIdentity( )
      {
         string sh1 = UtilitySerializer.DefaultApplicationName;
         if ( String.Compare( ApplicationName, sh1 ) != 0 )
         {
            if ( ThrowApplicationMismatch ) throw new ApplicationException( "SerializedDocument: loaded document is not from this application " );
            else Trace.WriteLine( String.Format( "SerializedDocument: document from application {0} loaded into application {1}", sh1, ApplicationName ) );
         }
         // The running application's version is passed to IsCompatibleVersion, which compares it
         // with the document's VersionInformation.
         sh1 = UtilitySerializer.DefaultApplicationVersion.ToString();
         if ( !IsCompatibleVersion( sh1 ) )
         {
            if ( ThrowVersionMismatch ) throw new ApplicationException( "SerializedDocument: loaded document from same version of this application " );
            else Trace.WriteLine( String.Format( "SerializedDocument: document from version {0} loaded into application version {1}", VersionInformation, sh1 ) );
         }
         string sh2 = GetDocumentTypeInternalName();
         if ( String.Compare( DocumentTypeName, sh2 ) != 0 )
         {
            if ( ThrowDocumentTypeMismatch ) throw new ApplicationException( "SerializedDocument: loaded document is not of same type" );
            else Trace.WriteLine( String.Format( "SerializedDocument: document type {0} loaded into document type {1}", DocumentTypeName, sh2 ) );
         }
      }
#endregion      
   }
}
