// Stand-in for the maker's GWUtilities.Forms.RegHandler library, written from its callers in src/.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;

namespace GWUtilities.Forms.RegHandler
{
	public class DocType
	{
		public string Extension { get; private set; }
		public string TypeName { get; private set; }
		public string Description { get; private set; }
		public int IconIndex { get; private set; }
		public string IconPath { get; private set; }

		public DocType(string sExtension, string sTypeName, string sDescription, int iIconIndex, string sIconPath)
		{
			Extension = sExtension;
			TypeName = sTypeName;
			Description = sDescription;
			IconIndex = iIconIndex;
			IconPath = sIconPath;
		}
	}

	// Records the application and its document types in the shell's file-type registry.
	public class DocumentApplication
	{
		readonly DocType[] aDocTypes;

		public DocumentApplication(DocType[] aTypes)
		{
			aDocTypes = aTypes;
		}

		static string ExecutablePath
		{
			get { return (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location; }
		}

		static string ApplicationKey
		{
			get { return @"Applications\" + Path.GetFileName(ExecutablePath); }
		}

		static void SetDefault(string sKey, string sValue)
		{
			using (RegistryKey rk = Registry.ClassesRoot.CreateSubKey(sKey))
				rk.SetValue(string.Empty, sValue);
		}

		public bool Register()
		{
			string sCommand = string.Format("\"{0}\" \"%1\"", ExecutablePath);
			SetDefault(ApplicationKey + @"\shell\open\command", sCommand);
			foreach (DocType dt in aDocTypes)
			{
				SetDefault(dt.Extension, dt.TypeName);
				SetDefault(dt.TypeName, dt.Description);
				SetDefault(dt.TypeName + @"\DefaultIcon", string.Format("{0},{1}", Path.Combine(Path.GetDirectoryName(ExecutablePath), dt.IconPath), dt.IconIndex));
				SetDefault(dt.TypeName + @"\shell\open\command", sCommand);
			}
			return true;
		}

		public bool Unregister()
		{
			Registry.ClassesRoot.DeleteSubKeyTree(ApplicationKey, false);
			foreach (DocType dt in aDocTypes)
			{
				Registry.ClassesRoot.DeleteSubKeyTree(dt.Extension, false);
				Registry.ClassesRoot.DeleteSubKeyTree(dt.TypeName, false);
			}
			return true;
		}

		public bool ApplicationRegistered()
		{
			using (RegistryKey rk = Registry.ClassesRoot.OpenSubKey(ApplicationKey))
				return rk != null;
		}

		public bool DocumentsRegistered()
		{
			return aDocTypes.All(dt =>
			{
				using (RegistryKey rk = Registry.ClassesRoot.OpenSubKey(dt.Extension))
					return rk != null && dt.TypeName == rk.GetValue(string.Empty) as string;
			});
		}
	}
}
