using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using GWUtilities.Config;
using GWUtilities.Encryption;
using GWUtilities.Forms;
using GWUtilities.General;
using GWUtilities;

namespace SyncShell
{
	// SyncFolderBase: Common base for sync folder and work folders
	//--------------------------
	public class SyncFolderBase
	//==========================
	{
		// Core items
		//-------------------------
		public string Name { get; set; }
		public string BaseFolder { get; set; }

		// Options: stored options for any folder within base that has explicitly set options
		public FolderOptionsDictionary OptionsDictionary { get; set; }

		// Construction
		//-------------------------------------
		public SyncFolderBase()
		//=====================================
		{
			// Defaults
			Name = null;
			BaseFolder = null;
			OptionsDictionary = new FolderOptionsDictionary();
		}

		public SyncFolderBase(string sName, string sFolder)
			: this()
		{
			// Data
			Name = sName;
			// The constructor throws when the name is empty or the folder does not exist, so a
			// built instance was valid when it was created.
			BaseFolder = sFolder;

			// Set 'must exist' options
			if (!Verify())
				throw new ApplicationException(string.Format("Sync folder '{0}' not available", sName));
		}

		// Verify the folder is formed & accessible
		//-----------------------------------
		public bool Verify()
		//===================================
		{
			if (string.IsNullOrEmpty(Name))
				return false;

			if (!Directory.Exists(BaseFolder))
					return false;

			return true;
		}

		// IsSubFolder: true if path is a subfolder of this one
		//-------------------------------------------------
		public bool IsSubFolder(string sPath)
		//===========================================
		{
			// Bad folder -> no
			if (!Verify())
				return false;

			// Use method of checking parts
			return FileUtilities.IsSubFolder(BaseFolder, sPath);
		}

		// Helper: return the subfolder path w/o the BaseFolder prefix
		//-------------------------------------------
		public string GetPartialPath(string sPath)
		//===========================================
		{
			// Ignore if not a subfolder
			if (!IsSubFolder(sPath))
				return null;

			// We know that the basefolder is a proper prefix: so get the rest of the name
			string sPart = sPath.Substring(BaseFolder.Length, sPath.Length - BaseFolder.Length);

			// No subfolder
			if (sPart == string.Empty)
				return null;

			// If we have a separator, remove it
			if (sPart[0] == Path.DirectorySeparatorChar)
				sPart = sPart.Substring(1);

			// Return
			return sPart;
		}

		//-------------------
		// ImageIndex
		//-------------------
		public ESSImageIndex GetImageIndex(string sPath)
		{
			ESSImageIndex ret = ESSImageIndex.NormalFile;

			// Encrypted/zipped level from extension or parent folders
			ZipEncrypter.EOptions fopts = ZipEncrypter.EOptions.NONE;
			// Folders take their options from the nearest entry in the options tree; files take
			// them from their extension.
			if (Directory.Exists(sPath))
			{	// Folder
				ret |= ESSImageIndex.Folder;
				// When no entry is found, fo keeps default options, so the folder shows as plain.
				FolderOptions fo;
				FindFolderOptions(sPath, out fo);
				fopts = fo.Options;
			}
			else
			{	// File
				fopts = ZipEncrypter.ExtensionOptions(sPath);
			}
			if (FolderOptions.OptionSet(fopts, ZipEncrypter.EOptions.ENCRYPTED))
				ret |= ESSImageIndex.Encrypted;
			if (FolderOptions.OptionSet(fopts, ZipEncrypter.EOptions.ZIPPED))
				ret |= ESSImageIndex.Zipped;

			// Return
			return ret;
		}

		// IsEncryptedFolder: true if a folder in a hierarchy has a password applied
		//------------------------------
		public bool IsEncryptedFolder(string sPath)
		//==============================
		{
			// Not valid 
			if (!IsSubFolder(sPath))
				return false;

			// True if has password
			return HasPassword(sPath);
		}

		// FindFolderOptions: options of path in this tree
		//------------------------------------------
		public bool FindFolderOptions(string sPath, out FolderOptions options, bool bCurrentLevelOnly = false)
		//==========================================
		{
			options = new FolderOptions();

			string sRun = sPath;
			// Walks upward, for example C:\Sync\Docs\A, then C:\Sync\Docs, then stops at the base
			// folder C:\Sync; GetDirectoryName of a root returns null and also ends the loop.
			while (!string.IsNullOrEmpty(sRun))
			{
				// A relative path is never looked up and gives false.
				if (!Path.IsPathRooted(sRun))
					return false;

				// Do we have key entries at the current level
				FolderOptions fop;
				if (OptionsDictionary.TryGetValue(sRun, out fop))
				{	// Found one
					// A clone is returned so that changes made by the caller do not alter the
					// stored options.
					options = fop.Clone();
					return true;
				}

				// Check base folder or path length
				if (bCurrentLevelOnly || (BaseFolder == sRun))
					return false;

				// Go up a level
				sRun = Path.GetDirectoryName(sRun);
			}
			return false;
		}

		// Has Password
		//---------------------------------
		public bool HasPassword(string sPath)
		//=================================
		{
			// Folder options
			FolderOptions fop;
			if (!FindFolderOptions(sPath, out fop))
				return false;
			return fop.HasPassword;
		}

		// Set the default folder options for this subfolder
		//-------------------------------------------
		public void SetFolderOptions(string sPath, FolderOptions fopt, bool bForce = false)
		//===========================================
		{
			// Must be a subfolder
			if (!IsSubFolder(sPath))
				throw new ApplicationException("cannot set folder options to folder not belonging to folder base");

			// Must be empty
			if (!bForce && !FileUtilities.DirectoryEmpty(sPath))
				throw new ApplicationException("cannot change folder options when folder is not empty");

			// Set (& resave) the default options for this subfolder
			OptionsDictionary.Add(sPath, fopt, bForce);
		}

	}
}
