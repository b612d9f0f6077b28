// Stand-in for the maker's GWUtilities.Encryption library, written from its callers in src/.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace GWUtilities.Encryption
{
	public static class ZipEncrypter
	{
		[Flags]
		public enum EOptions { NONE = 0, ZIPPED = 1, ENCRYPTED = 2, ENCRYPTED_ZIPPED = ZIPPED | ENCRYPTED }

		public static readonly string EncryptedExtension = ".ssenc";
		public static readonly string ZippedExtension = ".sszip";
		public static readonly string ZippedEncryptedExtension = ".sszenc";

		static readonly EOptions[] aOptions = { EOptions.ENCRYPTED, EOptions.ZIPPED, EOptions.ENCRYPTED_ZIPPED };
		static readonly string[] aExtensions = { EncryptedExtension, ZippedExtension, ZippedEncryptedExtension };

		public static EOptions ExtensionOptions(string sPath)
		{
			string sExt = Path.GetExtension(sPath ?? string.Empty);
			int i = Array.FindIndex(aExtensions, x => string.Equals(x, sExt, StringComparison.OrdinalIgnoreCase));
			return i < 0 ? EOptions.NONE : aOptions[i];
		}

		public static bool HasSpecialExtension(string sPath)
		{
			return ExtensionOptions(sPath) != EOptions.NONE;
		}

		public static string AddSpecialExtension(string sPath, EOptions eopt)
		{
			int i = Array.IndexOf(aOptions, eopt);
			return i < 0 ? sPath : sPath + aExtensions[i];
		}

		public static string RemoveSpecialExtension(string sPath)
		{
			return HasSpecialExtension(sPath) ? Path.ChangeExtension(sPath, null) : sPath;
		}

		// The encrypted flag follows whether a password is set.
		public static EOptions ToggleEncryption(EOptions eopt, string sPassword)
		{
			return string.IsNullOrEmpty(sPassword) ? eopt & ~EOptions.ENCRYPTED : eopt | EOptions.ENCRYPTED;
		}

		// Zips (one entry, the source's name) and then encrypts, as eopt asks.
		public static void ZipEncryptFile(EOptions eopt, bool bOverwrite, string sSource, string sTarget, string sPassword)
		{
			byte[] abData = File.ReadAllBytes(sSource);
			if ((eopt & EOptions.ZIPPED) != 0)
			{
				MemoryStream ms = new MemoryStream();
				using (ZipArchive za = new ZipArchive(ms, ZipArchiveMode.Create, true))
				using (Stream s = za.CreateEntry(Path.GetFileName(sSource)).Open())
					s.Write(abData, 0, abData.Length);
				abData = ms.ToArray();
			}
			if ((eopt & EOptions.ENCRYPTED) != 0)
				abData = Cipher.Encrypt(abData, sPassword);
			WriteTarget(sTarget, bOverwrite, abData);
		}

		public static void UnzipUnencryptFile(EOptions eopt, bool bOverwrite, string sSource, string sTarget, string sPassword)
		{
			byte[] abData = File.ReadAllBytes(sSource);
			if ((eopt & EOptions.ENCRYPTED) != 0)
				abData = Cipher.Decrypt(abData, sPassword);
			if ((eopt & EOptions.ZIPPED) != 0)
			{
				MemoryStream ms = new MemoryStream();
				using (ZipArchive za = new ZipArchive(new MemoryStream(abData), ZipArchiveMode.Read))
				using (Stream s = za.Entries.First().Open())
					s.CopyTo(ms);
				abData = ms.ToArray();
			}
			WriteTarget(sTarget, bOverwrite, abData);
		}

		static void WriteTarget(string sTarget, bool bOverwrite, byte[] abData)
		{
			using (FileStream fs = new FileStream(sTarget, bOverwrite ? FileMode.Create : FileMode.CreateNew))
				fs.Write(abData, 0, abData.Length);
		}
	}

	// AES with a key drawn from the password; a check value drawn with it refuses a wrong one.
	public static class Cipher
	{
		const int cSalt = 16, cCheck = 16, cIV = 16;

		static byte[] DeriveKey(string sPassword, byte[] abSalt, out byte[] abCheck)
		{
			if (string.IsNullOrEmpty(sPassword))
				throw new CryptographicException("a password is required");
			using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(sPassword, abSalt, 10000))
			{
				byte[] abKey = kdf.GetBytes(32);
				abCheck = kdf.GetBytes(cCheck);
				return abKey;
			}
		}

		public static byte[] Encrypt(byte[] abPlain, string sPassword)
		{
			byte[] abSalt = new byte[cSalt], abCheck;
			using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
				rng.GetBytes(abSalt);
			using (Aes aes = Aes.Create())
			{
				aes.Key = DeriveKey(sPassword, abSalt, out abCheck);
				aes.GenerateIV();
				using (ICryptoTransform ict = aes.CreateEncryptor())
				{
					byte[] abCipher = ict.TransformFinalBlock(abPlain, 0, abPlain.Length);
					return abSalt.Concat(abCheck).Concat(aes.IV).Concat(abCipher).ToArray();
				}
			}
		}

		public static byte[] Decrypt(byte[] abData, string sPassword)
		{
			if (abData.Length < cSalt + cCheck + cIV)
				throw new CryptographicException("data is not encrypted");
			byte[] abCheck;
			byte[] abKey = DeriveKey(sPassword, abData.Take(cSalt).ToArray(), out abCheck);
			if (!abCheck.SequenceEqual(abData.Skip(cSalt).Take(cCheck)))
				throw new CryptographicException("wrong password");
			using (Aes aes = Aes.Create())
			using (ICryptoTransform ict = aes.CreateDecryptor(abKey, abData.Skip(cSalt + cCheck).Take(cIV).ToArray()))
				return ict.TransformFinalBlock(abData, cSalt + cCheck + cIV, abData.Length - cSalt - cCheck - cIV);
		}
	}

	public static class MD5Hash
	{
		public static string Get(string sText)
		{
			using (MD5 md5 = MD5.Create())
				return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(sText))).Replace("-", string.Empty);
		}

		public static bool Verify(string sText, string sHash)
		{
			return string.Equals(Get(sText), sHash, StringComparison.OrdinalIgnoreCase);
		}
	}
}
