/*
 * Checks that exported folder options keep their password hidden in the file and pass Verify only
 * with the right password. A document of another kind is refused with an error message.
 */
using System.IO;
using GWUtilities.Encryption;
using SyncShell;
using Xunit;

namespace SyncShell.Tests
{
	public class FolderOptionsExportTests
	{
		[Fact]
		public void ExportedOptionsComeBackOnlyWithTheirPassword()
		{
			using (Scratch s = new Scratch())
			{
				string sSecure = s.Dir("Base/Secure");
				s.Sync.SetFolderOptions(sSecure, new FolderOptions(ZipEncrypter.EOptions.ZIPPED, "folder-pw1", true));
				FolderOptionsExport foxp = new FolderOptionsExport(s.Sync, sSecure);
				// The file is named after the folder with the export's default extension, which
				// the next lines expect to be .foxml.
				string sFile = Path.Combine(s.Root, "Secure" + foxp.DefaultExtension);
				string sError;

				Assert.True(foxp.Save(sFile, null, out sError), sError);
				Assert.Equal(".foxml", Path.GetExtension(sFile));
				Assert.DoesNotContain("folder-pw1", File.ReadAllText(sFile));

				FolderOptionsExport foxpBack;
				Assert.True(FolderOptionsExport.Load(sFile, null, out foxpBack, out sError), sError);
				Assert.Equal("Secure", foxpBack.PartialPath);
				Assert.False(foxpBack.Verify("wrong-pw11"));
				// A null password fails verification, just as a wrong one does.
				Assert.False(foxpBack.Verify(null));
				Assert.True(foxpBack.Verify("folder-pw1"));
				Assert.Equal(ZipEncrypter.EOptions.ENCRYPTED_ZIPPED, foxpBack.FolderOptions.Options);
				Assert.Equal("folder-pw1", foxpBack.FolderOptions.Password);
				Assert.True(foxpBack.FolderOptions.UpdatesOnly);
			}
		}

		[Fact]
		public void ADocumentOfAnotherKindIsRefused()
		{
			using (Scratch s = new Scratch())
			{
				// The root element is Configurator rather than an export, so Load must fail and
				// give an error text.
				string sFile = s.File("other.foxml", "<?xml version=\"1.0\"?><Configurator><VersionInformation>1.0.0.0</VersionInformation></Configurator>");
				FolderOptionsExport foxp;
				string sError;

				Assert.False(FolderOptionsExport.Load(sFile, null, out foxp, out sError));
				Assert.NotNull(sError);
			}
		}
	}
}
