// Stand-in for the maker's GWUtilities.General library, written from its callers in src/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GWUtilities.General
{
	public static class FileUtilities
	{
		public delegate void DeleteDirectoryCallback(bool bBefore, string sPath);

		static string Normalize(string sPath)
		{
			return Path.GetFullPath(sPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
		}

		public static bool IsDirectoryAccessible(string sPath)
		{
			try
			{
				Directory.GetFileSystemEntries(sPath);
				return true;
			}
			catch
			{
				return false;
			}
		}

		public static List<string> GetDirectoryElements(string sPath, bool enumFolders)
		{
			string[] asEntries = enumFolders ? Directory.GetDirectories(sPath) : Directory.GetFiles(sPath);
			return asEntries.OrderBy(s => s, StringComparer.OrdinalIgnoreCase).ToList();
		}

		public static bool IsSamePath(string sPath1, string sPath2)
		{
			if (string.IsNullOrEmpty(sPath1) || string.IsNullOrEmpty(sPath2))
				return false;
			return string.Equals(Normalize(sPath1), Normalize(sPath2), StringComparison.OrdinalIgnoreCase);
		}

		// True when sPath is sBase itself or lies below it.
		public static bool IsSubFolder(string sBase, string sPath)
		{
			if (string.IsNullOrEmpty(sBase) || string.IsNullOrEmpty(sPath))
				return false;
			string sB = Normalize(sBase), sP = Normalize(sPath);
			return string.Equals(sB, sP, StringComparison.OrdinalIgnoreCase)
				|| sP.StartsWith(sB + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
		}

		// Rebases sPath from sOldBase onto sNewBase.
		public static string ConvertPath(string sPath, string sOldBase, string sNewBase)
		{
			string sRest = Normalize(sPath).Substring(Normalize(sOldBase).Length).TrimStart(Path.DirectorySeparatorChar);
			return sRest.Length == 0 ? sNewBase : Path.Combine(sNewBase, sRest);
		}

		public static bool DirectoryEmpty(string sPath)
		{
			return !Directory.Exists(sPath) || !Directory.EnumerateFileSystemEntries(sPath).Any();
		}

		public static bool IsFileNewer(string sFile, string sThan)
		{
			return File.GetLastWriteTimeUtc(sFile) > File.GetLastWriteTimeUtc(sThan);
		}

		public static void DeleteFile(string sFile)
		{
			File.SetAttributes(sFile, FileAttributes.Normal);
			File.Delete(sFile);
		}

		public static void DeleteDirectory(string sPath)
		{
			DeleteDirectory(sPath, null);
		}

		// Depth first; the callback hears of each directory before and after it is removed.
		public static void DeleteDirectory(string sPath, DeleteDirectoryCallback ddc)
		{
			if (ddc != null)
				ddc(true, sPath);
			foreach (string sSub in Directory.GetDirectories(sPath))
				DeleteDirectory(sSub, ddc);
			foreach (string sFile in Directory.GetFiles(sPath))
				DeleteFile(sFile);
			Directory.Delete(sPath);
			if (ddc != null)
				ddc(false, sPath);
		}
	}

	public static class EnumerableExtensions
	{
		public static void ForEach<T>(this IEnumerable<T> ienum, Action<T> act)
		{
			foreach (T t in ienum)
				act(t);
		}

		public static void ForEach<T>(this IEnumerable ienum, Action<T> act)
		{
			foreach (T t in ienum)
				act(t);
		}

		public static void ThrowIfNull(this object obj, string sName)
		{
			if (obj == null)
				throw new ArgumentNullException(sName);
		}
	}

	public static class TimeHelper
	{
		// A byte count with digit grouping, e.g. 1,234,567.
		public static string PrettySize(long cBytes)
		{
			return cBytes.ToString("N0");
		}
	}

	public static class FormatableException
	{
		// Messages of the exception and of each inner one, outermost first.
		public static string ExtractMessages(Exception ex)
		{
			List<string> lsMessages = new List<string>();
			for (; ex != null; ex = ex.InnerException)
				lsMessages.Add(ex.Message);
			return string.Join(": ", lsMessages);
		}
	}
}
