/*
 * Checks that a saved configuration reloads only with the master password, and that loading drops
 * bases and options whose folders are gone. Each test saves a Configurator holding Scratch bases,
 * changes or keeps the disk, then loads it back and compares.
 */
using System.IO;
using System.Linq;
using GWUtilities.Encryption;
using SyncShell;
using Xunit;

namespace SyncShell.Tests
{
	// Run with HOME pointing at a scratch folder: the configuration file lives under it.
	public class ConfigurationTests
	{
		[Fact]
		public void ConfigurationSavesAndLoadsOnlyWithItsPassword()
		{
			using (Scratch s = new Scratch())
			{
				string sSecure = s.Dir("Base/Secure");
				// The password and the updates-only flag set here are checked again after the
				// reload.
				s.Sync.SetFolderOptions(sSecure, new FolderOptions(ZipEncrypter.EOptions.ZIPPED, "folder-pw1", true));
				Configurator cfg = new Configurator();
				cfg.BaseFolders.Add(s.Sync);
				cfg.SuppressPlaintextCopy = true;
				cfg.HasUserAcceptedEULA = true;
				string sError;
				// sError is passed as the assertion message, so a failed save shows its reason.
				Assert.True(cfg.Save(null, "master-pw1", out sError), sError);
				// The saved file must not show the folder name Secure as plain text.
				Assert.DoesNotContain("Secure", File.ReadAllText(cfg.CurrentDocumentFileNamePath(false)));

				Configurator cfgBad;
				Assert.False(Configurator.Load(null, "wrong-pw11", out cfgBad, out sError));
				// A failed load leaves the output configuration null.
				Assert.Null(cfgBad);

				Configurator cfgBack;
				Assert.True(Configurator.Load(null, "master-pw1", out cfgBack, out sError), sError);
				SyncFolderBase sfb = cfgBack.BaseFolders.Single();
				Assert.Equal(s.Sync.BaseFolder, sfb.BaseFolder);
				FolderOptions fo;
				// The lookup uses "SECURE" in upper case and is still expected to find Secure's
				// own entry.
				Assert.True(sfb.FindFolderOptions(Path.Combine(s.Sync.BaseFolder, "SECURE"), out fo, true));
				Assert.True(fo.IsZippedEncrypted && fo.UpdatesOnly);
				Assert.Equal("folder-pw1", fo.Password);
				Assert.True(cfgBack.SuppressPlaintextCopy && cfgBack.HasUserAcceptedEULA);
			}
		}

		[Fact]
		public void LoadingDropsMissingFoldersAndTheirOptions()
		{
			using (Scratch s = new Scratch())
			using (Scratch sGone = new Scratch())
			{
				string sSub = s.Dir("Base/Sub");
				s.Sync.SetFolderOptions(sSub, new FolderOptions(ZipEncrypter.EOptions.ZIPPED, null, false));
				Configurator cfg = new Configurator();
				cfg.BaseFolders.Add(s.Sync);
				cfg.BaseFolders.Add(sGone.Sync);
				string sError;
				Assert.True(cfg.Save(null, "master-pw1", out sError), sError);
				Directory.Delete(sSub);
				// The second base is deleted entirely, and the first base loses the folder that
				// had options.
				Directory.Delete(sGone.Sync.BaseFolder);

				Configurator cfgBack;
				Assert.True(Configurator.Load(null, "master-pw1", out cfgBack, out sError), sError);
				// Single requires the missing base to be gone, and the options of the deleted Sub
				// must be dropped as well.
				Assert.Empty(cfgBack.BaseFolders.Single().OptionsDictionary);
			}
		}
	}
}
