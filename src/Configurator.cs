/*
 * Holds the program's persisted settings as an XMLConfig subclass: an ordered list of
 * SyncFolderBase roots plus EULA and plaintext-copy flags. List order acts as priority, since
 * SetFirst moves a folder to the front and GetReferencedFolderBase returns the first root that
 * claims a path. After loading and before saving, the list is cut down to folders that still
 * verify, and each remaining folder's option dictionary drops entries for vanished directories.
 * Static helpers locate images and the install directory.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using GWUtilities.Config;
using GWUtilities.Forms;
using GWUtilities.General;

namespace SyncShell
{
    public class Configurator : XMLConfig
    {
        public static System.Drawing.Image GetImageByName(string imgName, bool bDisposeStream = true)
        {
            return UtilitySerializer.GetImageByName("Images", imgName, bDisposeStream);
        }

        public static string ExecutingAssemblyPath
        {
            get
            {
                return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            }
        }

        /// <summary>
        /// Treats the program as installed when the executing directory begins with either Program
        /// Files path, compared case-insensitively over the length of that path; for example
        /// "C:\Program Files" matches an executable in "C:\Program Files\SyncShell".
        /// </summary>
        public static bool InstalledFromMSI()
        {
            string sx86pf = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            string spf = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            string sexec = ExecutingAssemblyPath;

            return (string.Compare(sx86pf, 0, sexec, 0, sx86pf.Length, StringComparison.CurrentCultureIgnoreCase) == 0) ||
                   (string.Compare(spf, 0, sexec, 0, spf.Length, StringComparison.CurrentCultureIgnoreCase) == 0);
        }

        public List<SyncFolderBase> BaseFolders
        {
            get;
            set;
        }

        public bool HasUserAcceptedEULA
        {
            get;
            set;
        }

        public bool SuppressPlaintextCopy
        {
            get;
            set;
        }

        public Configurator()
        {
            this.BaseFolders = new List<SyncFolderBase>();
            // What this does is allow old versions with an older version to run.
            // That may not always be what you want.
            XMLConfig.ApplyVersionInfo = false;
            this.HasUserAcceptedEULA = false;
            this.SuppressPlaintextCopy = false;
        }

        /// <summary>
        /// Moves an already-listed folder to the front instead of adding a second copy; Remove
        /// drops only the first equal entry.
        /// </summary>
        public void SetFirst(SyncFolderBase sfb)
        {
            if (this.BaseFolders.Contains(sfb))
                this.BaseFolders.Remove(sfb);

            this.BaseFolders.Insert(0, sfb);
        }

        public SyncFolderBase TopFolder()
        {
            if (this.BaseFolders.Count == 0)
                return null;
            return this.BaseFolders[0];
        }

        public bool RemoveFolder(SyncFolderBase sfb)
        {
            return this.BaseFolders.Remove(sfb);
        }

        /// <summary>
        /// Returns null when no root accepts sfn; when several do, list order decides.
        /// </summary>
        public SyncFolderBase GetReferencedFolderBase(string sfn)
        {
            SyncFolderBase sfbRet = null;
            foreach (SyncFolderBase sfbx in this.BaseFolders)
            {
                if (sfbx.IsSubFolder(sfn))
                {
                    sfbRet = sfbx;
                    break;
                }
            }
            return sfbRet;
        }

        protected void PruneBaseFolders()
        {
            List<SyncFolderBase> lstbfld = new List<SyncFolderBase>();

            // This versioned check must be before DirectoryEmpty checking in FolderOptions.Prune
            BaseFolders.ForEach(f => { if (f.Verify()) lstbfld.Add(f); });

            // Prior to removal, prune out FolderOptions
            lstbfld.ForEach(f => f.OptionsDictionary.Prune());

            // Replaces the list rather than editing it, so any caller still holding the old list
            // keeps the unpruned one.
            this.BaseFolders = lstbfld;
        }

        protected override void OnAfterLoading()
        {
            PruneBaseFolders();
        }

        protected override void OnBeforeSaving()
        {
            PruneBaseFolders();
        }

        protected override bool IsCompatibleVersion()
        {
            string[] asThis = UtilitySerializer.DefaultVersion.Split(new char[] { '.' });
            string[] asFile = this.VersionInformation.Split(new char[] { '.' });

            // Both versions must have the form #.#.#.#
            if (asFile.Length != 4 || asThis.Length != 4)
                return false;

            // compatible only if the major versions match
            return asFile[0] == asThis[0];
        }


    }
}
