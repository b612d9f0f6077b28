// Stand-in for the maker's Utilities library, written from its callers in src/.
using System;
using System.IO;

namespace Utilities
{
	// Walks the contents of a folder depth first; the folder given is reported only when asked.
	public class WalkFileTree
	{
		public class WalkUserException : Exception
		{
			public enum EReason { User }

			public EReason Reason { get; private set; }

			public WalkUserException(EReason eReason, string sMessage, Exception exInner = null)
				: base(sMessage, exInner)
			{
				Reason = eReason;
			}
		}

		public class WalkAttributes
		{
			public string Path { get; private set; }

			public WalkAttributes(string sPath)
			{
				Path = sPath;
			}
		}

		public class FoundDirEventArgs : EventArgs
		{
			public readonly WalkAttributes wattr;

			public FoundDirEventArgs(string sPath)
			{
				wattr = new WalkAttributes(sPath);
			}
		}

		public class FoundFileEventArgs : EventArgs
		{
			public readonly WalkAttributes wattr;

			public FoundFileEventArgs(string sPath)
			{
				wattr = new WalkAttributes(sPath);
			}
		}

		public delegate void FoundDirNotifyEvent(object sender, FoundDirEventArgs e);
		public delegate void FinishDirNotifyEvent(object sender, FoundDirEventArgs e);
		public delegate void FoundFileNotifyEvent(object sender, FoundFileEventArgs e);
		public delegate void ErrorDirNotifyEvent(object sender, string sDir, Exception ex);
		public delegate void ErrorFileNotifyEvent(object sender, string sFile, Exception ex);

		public event FoundDirNotifyEvent FoundDirNotify;
		public event FinishDirNotifyEvent FinishDirNotify;
		public event FoundFileNotifyEvent FoundFileNotify;
		public event ErrorDirNotifyEvent ErrorDirNotify;
		public event ErrorFileNotifyEvent ErrorFileNotify;

		readonly string sRoot;
		readonly bool bReportRoot;

		public WalkFileTree(string sPath, bool bReportRootFolder)
		{
			sRoot = sPath;
			bReportRoot = bReportRootFolder;
		}

		public void Walk()
		{
			if (bReportRoot)
				WalkFolder(sRoot);
			else
				WalkContents(sRoot);
		}

		void WalkFolder(string sDir)
		{
			if (FoundDirNotify != null)
				FoundDirNotify(this, new FoundDirEventArgs(sDir));
			WalkContents(sDir);
			if (FinishDirNotify != null)
				FinishDirNotify(this, new FoundDirEventArgs(sDir));
		}

		static bool IsAccessError(Exception ex)
		{
			return ex is IOException || ex is UnauthorizedAccessException;
		}

		void WalkContents(string sDir)
		{
			string[] asDirs, asFiles;
			try
			{
				asDirs = Directory.GetDirectories(sDir);
				asFiles = Directory.GetFiles(sDir);
			}
			catch (Exception ex) when (IsAccessError(ex))
			{
				if (ErrorDirNotify == null)
					throw;
				ErrorDirNotify(this, sDir, ex);
				return;
			}
			foreach (string sSub in asDirs)
				WalkFolder(sSub);
			foreach (string sFile in asFiles)
			{
				try
				{
					if (FoundFileNotify != null)
						FoundFileNotify(this, new FoundFileEventArgs(sFile));
				}
				catch (Exception ex) when (IsAccessError(ex))
				{
					if (ErrorFileNotify == null)
						throw;
					ErrorFileNotify(this, sFile, ex);
				}
			}
		}
	}

	// Watches a folder and its sub-folders, handing on the framework watcher's events.
	public class FSWatcher : IDisposable
	{
		public delegate void ChangeNotifyEvent(object sender, FileSystemEventArgs e);

		public event ChangeNotifyEvent ChangeNotify;

		readonly FileSystemWatcher fsw;

		public FSWatcher(string sPath)
		{
			fsw = new FileSystemWatcher(sPath);
			fsw.IncludeSubdirectories = true;
			fsw.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite;
			fsw.Created += Relay;
			fsw.Deleted += Relay;
			fsw.Changed += Relay;
			fsw.Renamed += Relay;
		}

		void Relay(object sender, FileSystemEventArgs e)
		{
			ChangeNotifyEvent cne = ChangeNotify;
			if (cne != null)
				cne(this, e);
		}

		public bool Enabled
		{
			get { return fsw.EnableRaisingEvents; }
			set { fsw.EnableRaisingEvents = value; }
		}

		public void Dispose()
		{
			fsw.Dispose();
		}

		public static string Explain(FileSystemEventArgs e)
		{
			RenamedEventArgs rea = e as RenamedEventArgs;
			if (rea != null)
				return string.Format("{0}: '{1}' to '{2}'", e.ChangeType, rea.OldFullPath, e.FullPath);
			return string.Format("{0}: '{1}'", e.ChangeType, e.FullPath);
		}
	}
}
