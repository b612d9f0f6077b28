/*
 * Maps folder paths, case-insensitively, to FolderOptions and keeps that map tidy. Only non-moot
 * options are stored, keys for missing directories can be pruned, and renaming a folder moves the
 * entries at and below it to new keys. Each method that touches the entries locks on the
 * dictionary itself, and because Monitor locks are reentrant, Rename can call Add while already
 * holding the lock.
 */
using System;
using System.Collections.Generic;

using GWUtilities.General;

namespace SyncShell
{
    public class FolderOptionsDictionary : GWUtilities.Config.CaseInsensitiveStringKeySerializableDictionary<FolderOptions>
    {
        public FolderOptionsDictionary() 
            :base()
        {
        }

        public void Add(string sPath, FolderOptions fopt, bool bForce = false)
        {
            // Options may only be set on an empty folder unless forced; this check runs before the
            // lock is taken.
            if (!bForce && !GWUtilities.General.FileUtilities.DirectoryEmpty(sPath))
                throw new System.ApplicationException(string.Format("FolderOptionsDictionary: attempt to set options on non-empty folder '{0}'", sPath));

            lock(this)
            {
                // A null or moot value clears any stored entry instead of being stored, so lookups
                // can treat any entry present as meaningful.
                if (fopt == null || fopt.IsMoot)
                {
                    // Remove the request to special-handle a path if part of the folderoptions path spec
                    if (this.ContainsKey(sPath))
                        this.Remove(sPath);
                }
                else
                {
                    // Not checking preexistence allows callers to set Folderoptions in Folders created post-construction.
                    this[sPath] = fopt;
                }
            }
        }

        public void Prune()
        {
            lock (this)
            {
                // Collect the keys of folders that no longer exist, then strip them.

                List<string> lstkys = new List<string>();

                this.Keys.ForEach(k => { if (!System.IO.Directory.Exists(k)) lstkys.Add(k); });
                // Removal is a second pass so the dictionary is not changed while its keys are
                // being walked.
                lstkys.ForEach(k => this.Remove(k));
            }
        }

        public bool Rename(string sPathOld, string sPathNew)
        {
            if (!System.IO.Path.IsPathRooted(sPathOld) || !System.IO.Path.IsPathRooted(sPathNew))
                throw new System.ApplicationException("FolderOptionsDictionary.Rename: paths are not rooted");

            lock (this)
            {
                // Find all subfolders of this structure and rename them appropriately
                // Do not modify the structure until all subfolders are known
                List<Tuple<string,string,FolderOptions>> lst = new List<Tuple<string,string,FolderOptions>>();

                foreach(KeyValuePair<string,FolderOptions> kvp in this)
                {
                    if (GWUtilities.General.FileUtilities.IsSubFolder(sPathOld, kvp.Key))
                    {
                        string sNew = GWUtilities.General.FileUtilities.ConvertPath(kvp.Key, sPathOld, sPathNew);
                        lst.Add(new Tuple<string, string, FolderOptions>(kvp.Key, sNew, kvp.Value));
                    }
                }

                if (lst.Count == 0)
                    return false;

                // All old keys are removed before any new key is added, so a new key equal to a
                // pending old key is not deleted afterwards; the re-add is forced because the
                // renamed folders may already hold files.
                foreach (var t in lst)
                    this.Remove(t.Item1);
                foreach (var t in lst)
                    this.Add(t.Item2, t.Item3, true);
            }

            return true;
        }

        public bool HasOptions(string sPath, bool bFileTransformOptionsOnly=false)
        {
            bool bRet = false;

            lock(this)
            {
                foreach(KeyValuePair<string,FolderOptions> kvp in this)
                {
                    if (GWUtilities.General.FileUtilities.IsSubFolder(sPath, kvp.Key))
                    {
                        // With bFileTransformOptionsOnly, an entry counts only if its Options are
                        // not NONE; otherwise an updates-only plaintext entry also counts.
                        bool bMoot = bFileTransformOptionsOnly ? kvp.Value.IsPlaintext : kvp.Value.IsMoot;
                        if (!bMoot)
                        {
                            bRet = true;
                            break;
                        }
                    }
                }
            }
            return bRet;
        }
    }
}
