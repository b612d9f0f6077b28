// Stand-in for the maker's GWUtilities.Config library, written from its callers in src/.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using GWUtilities.Encryption;
using GWUtilities.General;

namespace GWUtilities.Config
{
	public static class UtilitySerializer
	{
		static readonly Dictionary<string, FileIdentifier> dictExtensions = new Dictionary<string, FileIdentifier>();

		static AssemblyName Program
		{
			get { return (Assembly.GetEntryAssembly() ?? typeof(UtilitySerializer).Assembly).GetName(); }
		}

		public static string DefaultApplicationName { get { return Program.Name; } }
		public static Version DefaultApplicationVersion { get { return Program.Version; } }
		public static string DefaultVersion { get { return DefaultApplicationVersion.ToString(); } }

		public static void RegisterExtensions(string sTypeName, FileIdentifier fid)
		{
			lock (dictExtensions)
				dictExtensions[sTypeName] = fid;
		}

		internal static FileIdentifier GetExtensions(string sTypeName)
		{
			FileIdentifier fid;
			lock (dictExtensions)
				return dictExtensions.TryGetValue(sTypeName ?? string.Empty, out fid) ? fid : null;
		}

		// Image from the named folder beside the executable; bDisposeStream copies it so the file is closed.
		public static Image GetImageByName(string sFolder, string sName, bool bDisposeStream)
		{
			Stream s = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sFolder, sName));
			if (!bDisposeStream)
				return Image.FromStream(s);
			using (s)
			using (Image img = Image.FromStream(s))
				return new Bitmap(img);
		}
	}

	// XML of an object, encrypted with a key drawn from the password when one is given.
	static class DocumentFile
	{
		public static void Write(object obj, string sPath, string sPassword)
		{
			MemoryStream ms = new MemoryStream();
			new XmlSerializer(obj.GetType()).Serialize(ms, obj);
			byte[] abData = ms.ToArray();
			File.WriteAllBytes(sPath, sPassword == null ? abData : Cipher.Encrypt(abData, sPassword));
		}

		public static T Read<T>(string sPath, string sPassword)
		{
			byte[] abData = File.ReadAllBytes(sPath);
			if (sPassword != null)
				abData = Cipher.Decrypt(abData, sPassword);
			return (T)new XmlSerializer(typeof(T)).Deserialize(new MemoryStream(abData));
		}
	}

	public abstract class XMLConfig
	{
		// When set, a file whose version IsCompatibleVersion refuses is not loaded.
		public static bool ApplyVersionInfo { get; set; }

		public string VersionInformation { get; set; }

		static XMLConfig()
		{
			ApplyVersionInfo = true;
		}

		protected XMLConfig()
		{
			VersionInformation = UtilitySerializer.DefaultVersion;
		}

		public string CurrentDocumentFileNamePath(bool bCreateFolder)
		{
			string sFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), UtilitySerializer.DefaultApplicationName);
			if (bCreateFolder)
				Directory.CreateDirectory(sFolder);
			return Path.Combine(sFolder, GetType().Name + ".config");
		}

		protected virtual void OnAfterLoading() { }
		protected virtual void OnBeforeSaving() { }
		protected virtual bool IsCompatibleVersion() { return true; }

		public bool Save(string sPath, string sPassword, out string sError)
		{
			sError = null;
			try
			{
				OnBeforeSaving();
				VersionInformation = UtilitySerializer.DefaultVersion;
				DocumentFile.Write(this, sPath ?? CurrentDocumentFileNamePath(true), sPassword);
				return true;
			}
			catch (Exception ex)
			{
				sError = FormatableException.ExtractMessages(ex);
				return false;
			}
		}

		public static bool Load<T>(string sPath, string sPassword, out T cfg, out string sError) where T : XMLConfig, new()
		{
			cfg = null;
			sError = null;
			try
			{
				T cfgRead = DocumentFile.Read<T>(sPath ?? new T().CurrentDocumentFileNamePath(false), sPassword);
				if (ApplyVersionInfo && !cfgRead.IsCompatibleVersion())
					throw new ApplicationException(string.Format("configuration version {0} is not compatible", cfgRead.VersionInformation));
				cfgRead.OnAfterLoading();
				cfg = cfgRead;
				return true;
			}
			catch (Exception ex)
			{
				sError = FormatableException.ExtractMessages(ex);
				return false;
			}
		}
	}

	public class CaseInsensitiveStringKeySerializableDictionary<T> : Dictionary<string, T>, IXmlSerializable
	{
		public CaseInsensitiveStringKeySerializableDictionary()
			: base(StringComparer.OrdinalIgnoreCase)
		{
		}

		XmlSchema IXmlSerializable.GetSchema()
		{
			return null;
		}

		void IXmlSerializable.ReadXml(XmlReader xr)
		{
			XmlSerializer xs = new XmlSerializer(typeof(T));
			bool bEmpty = xr.IsEmptyElement;
			xr.ReadStartElement();
			if (bEmpty)
				return;
			while (xr.MoveToContent() == XmlNodeType.Element)
			{
				string sKey = xr.GetAttribute("Key");
				xr.ReadStartElement("Item");
				this[sKey] = (T)xs.Deserialize(xr);
				xr.ReadEndElement();
			}
			xr.ReadEndElement();
		}

		void IXmlSerializable.WriteXml(XmlWriter xw)
		{
			XmlSerializer xs = new XmlSerializer(typeof(T));
			foreach (KeyValuePair<string, T> kvp in this)
			{
				xw.WriteStartElement("Item");
				xw.WriteAttributeString("Key", kvp.Key);
				xs.Serialize(xw, kvp.Value);
				xw.WriteEndElement();
			}
		}
	}

	public class FileIdentifier : List<FileIdentifier.Extension>
	{
		public class Extension
		{
			public enum EMode { BothSerializationFormats, All }
			public enum EStore { FolderAndLastUsed }

			public EMode Mode { get; private set; }
			public EStore Store { get; private set; }
			public string Ext { get; private set; }
			public string Description { get; private set; }
			public bool IsDefault { get; private set; }

			public Extension(EMode eMode, EStore eStore, string sExt, string sDescription, bool tagDefault = false)
			{
				Mode = eMode;
				Store = eStore;
				Ext = sExt;
				Description = sDescription;
				IsDefault = tagDefault;
			}
		}

		// File-dialog filter of the extensions that serve eMode.
		public string Filter(Extension.EMode eMode)
		{
			return string.Join("|", this.Where(x => eMode == Extension.EMode.All || x.Mode == eMode)
				.Select(x => string.Format("{0} (*{1})|*{1}", x.Description, x.Ext)));
		}

		internal string DefaultExtension
		{
			get
			{
				Extension ext = this.FirstOrDefault(x => x.IsDefault) ?? this.FirstOrDefault();
				return ext == null ? null : ext.Ext;
			}
		}
	}

	public abstract class SerializedDocument
	{
		public string ApplicationName { get; set; }
		public string VersionInformation { get; set; }
		public string DocumentTypeName { get; set; }

		// Read by VerifyIdentity after loading.
		protected bool ThrowApplicationMismatch { get; set; }
		protected bool ThrowVersionMismatch { get; set; }
		protected bool ThrowDocumentTypeMismatch { get; set; }

		protected SerializedDocument()
		{
			ThrowApplicationMismatch = ThrowVersionMismatch = ThrowDocumentTypeMismatch = true;
		}

		protected void AdoptIdentity(Type tDocument)
		{
			ApplicationName = UtilitySerializer.DefaultApplicationName;
			VersionInformation = UtilitySerializer.DefaultVersion;
			DocumentTypeName = tDocument.Name;
		}

		public virtual string GetDocumentTypeInternalName()
		{
			return GetType().Name;
		}

		protected virtual void VerifyIdentity()
		{
		}

		public string DefaultExtension
		{
			get
			{
				FileIdentifier fid = UtilitySerializer.GetExtensions(DocumentTypeName);
				return fid == null ? null : fid.DefaultExtension;
			}
		}

		public bool Save(string sPath, string sPassword, out string sError)
		{
			sError = null;
			try
			{
				AdoptIdentity(GetType());
				DocumentTypeName = GetDocumentTypeInternalName();
				DocumentFile.Write(this, sPath, sPassword);
				return true;
			}
			catch (Exception ex)
			{
				sError = FormatableException.ExtractMessages(ex);
				return false;
			}
		}

		public static bool Load<T>(string sPath, string sPassword, out T doc, out string sError) where T : SerializedDocument
		{
			doc = null;
			sError = null;
			try
			{
				T docRead = DocumentFile.Read<T>(sPath, sPassword);
				docRead.VerifyIdentity();
				doc = docRead;
				return true;
			}
			catch (Exception ex)
			{
				sError = FormatableException.ExtractMessages(ex);
				return false;
			}
		}
	}
}
