/*
 * Tests for pasting items into a base, where they are packed by the target folder's options, and
 * for copying them out again, where they are unpacked. Each test builds source files under Src in
 * a Scratch, runs a FolderImporter or FolderExporter through an Agent, then checks the files on
 * disk, the collected paths and the journal.
 */
using System;
using System.IO;
using System.Linq;
using GWUtilities.Encryption;
using SyncShell;
using Xunit;

namespace SyncShell.Tests
{
	public class PasteCopyTests
	{
		/// <summary>
		/// Builds an import of the given items into sTarget, with the task named "Pasteing Items"
		/// as the journal shows it.
		/// </summary>
		static FolderImporter Paste(Scratch s, string sTarget, Agent agent, params string[] asItems)
		{
			return new FolderImporter(s.Sync, sTarget, agent, asItems, "Pasteing Items");
		}

		[Fact]
		public void PastedItemsArePackedAndCopyOutGivesThemBack()
		{
			using (Scratch s = new Scratch())
			{
				string sSecure = s.Dir("Base/Secure");
				s.Sync.SetFolderOptions(sSecure, new FolderOptions(ZipEncrypter.EOptions.ZIPPED, "folder-pw1", false));
				s.File("Src/Proj/a.txt", "alpha alpha alpha");
				s.File("Src/Proj/Sub/c.txt", "gamma");
				string sB = s.File("Src/b.txt", "beta");
				Agent agent = new Agent();

				// Pastes the folder Proj, holding a.txt and Sub/c.txt, and the file b.txt into
				// Secure.
				Assert.Equal(TaskBase.EStatus.Stopped, agent.RunToEnd(Paste(s, sSecure, agent, Path.Combine(s.Root, "Src/Proj"), sB)));

				// Secure has a password, so each pasted file takes the zipped-encrypted extension
				// and its text must not be readable.
				string sPacked = Path.Combine(sSecure, "Proj/Sub/c.txt" + ZipEncrypter.ZippedEncryptedExtension);
				Assert.True(File.Exists(sPacked));
				Assert.DoesNotContain("gamma", File.ReadAllText(sPacked));
				// Three Created lines are expected, one for each file pasted.
				Assert.Equal(3, agent.Journal().Count(j => j.Contains(", Change: Created")));

				Agent agentOut = new Agent();
				FolderExporter fexp = new FolderExporter(s.Sync, agentOut, new[] { Path.Combine(sSecure, "Proj"), Path.Combine(sSecure, "b.txt" + ZipEncrypter.ZippedEncryptedExtension) });
				Assert.Equal(TaskBase.EStatus.Stopped, agentOut.RunToEnd(fexp));

				// Collected names lose the packing extension; with the ordinal sort "Proj" comes
				// before "b.txt" because upper-case P sorts before lower-case b.
				Assert.Equal(new[] { "Proj", "b.txt" }, fexp.CollectedFiles.Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray());
				Assert.Equal("gamma", File.ReadAllText(Path.Combine(fexp.OutputShadowPath, "Proj/Sub/c.txt")));
				Assert.Equal("beta", File.ReadAllText(Path.Combine(fexp.OutputShadowPath, "b.txt")));

				FDLDataObject fdo = new FDLDataObject(fexp.CollectedFiles);
				bool bCut;
				// Marking the data object as a cut must be readable back through GetDropEffect.
				fdo.AddDropEffect(true);
				Assert.True(FDLDataObject.GetDropEffect(fdo, out bCut) && bCut);
			}
		}

		[Fact]
		public void UpdatesOnlyKeepsATargetUnlessTheSourceIsNewer()
		{
			using (Scratch s = new Scratch())
			{
				string sDest = s.Dir("Base/Dest");
				// The options use no packing and no password, with only updates-only set.
				s.Sync.SetFolderOptions(sDest, new FolderOptions(ZipEncrypter.EOptions.NONE, null, true));
				string sSource = s.File("Src/n.txt", "new");
				string sTarget = s.File("Base/Dest/n.txt", "kept");
				// The source is set one hour older than the target just written, so the paste must
				// keep the target.
				File.SetLastWriteTimeUtc(sSource, DateTime.UtcNow.AddHours(-1));
				Agent agent = new Agent();

				agent.RunToEnd(Paste(s, sDest, agent, sSource));
				Assert.Equal("kept", File.ReadAllText(sTarget));

				// Now the source is one hour newer, so the paste replaces the target and journals
				// a Copied change.
				File.SetLastWriteTimeUtc(sSource, DateTime.UtcNow.AddHours(1));
				agent = new Agent();
				agent.RunToEnd(Paste(s, sDest, agent, sSource));
				Assert.Equal("new", File.ReadAllText(sTarget));
				Assert.Contains(agent.Journal(), j => j.Contains(", Change: Copied"));
			}
		}

		[Fact]
		public void PastingAPackedFileIsRefusedAndJournalled()
		{
			using (Scratch s = new Scratch())
			{
				// The encrypted extension alone marks the file as already packed; its content is
				// never read.
				string sPacked = s.File("Src/p.txt" + ZipEncrypter.EncryptedExtension, "???");
				Agent agent = new Agent();

				// The paste is aborted and the base stays empty.
				Assert.Equal(TaskBase.EStatus.Aborted, agent.RunToEnd(Paste(s, s.Sync.BaseFolder, agent, sPacked)));

				Assert.Contains(agent.Journal(), j => j.Contains("cannot import pre-processed file"));
				Assert.Empty(Directory.GetFileSystemEntries(s.Sync.BaseFolder));
			}
		}

		[Fact]
		public void CopyOutUnpacksByExtensionAndFailsOnAWrongPassword()
		{
			using (Scratch s = new Scratch())
			{
				string sSecure = s.Dir("Base/Secure");
				string sZipped = Path.Combine(sSecure, "z.txt" + ZipEncrypter.ZippedExtension);
				string sLocked = Path.Combine(sSecure, "l.txt" + ZipEncrypter.EncryptedExtension);
				// The files are packed directly: one zipped with no password, one encrypted with a
				// password other than the folder's.
				ZipEncrypter.ZipEncryptFile(ZipEncrypter.EOptions.ZIPPED, false, s.File("Src/z.txt", "zipped only"), sZipped, null);
				ZipEncrypter.ZipEncryptFile(ZipEncrypter.EOptions.ENCRYPTED, false, s.File("Src/l.txt", "locked"), sLocked, "other-pw11");
				// Secure's options are set to no packing after the files were packed, so their
				// extensions no longer match the folder.
				s.Sync.SetFolderOptions(sSecure, new FolderOptions(ZipEncrypter.EOptions.NONE, "folder-pw1", false), true);
				Agent agent = new Agent();

				FolderExporter fexp = new FolderExporter(s.Sync, agent, new[] { sZipped });
				Assert.Equal(TaskBase.EStatus.Stopped, agent.RunToEnd(fexp));
				// The mismatch is only journalled, and the zipped file is still unpacked according
				// to its own extension.
				Assert.Contains(agent.Journal(), j => j.Contains("File extension does not match parent folder options"));
				Assert.Equal("zipped only", File.ReadAllText(Path.Combine(fexp.OutputShadowPath, "z.txt")));

				agent = new Agent();
				fexp = new FolderExporter(s.Sync, agent, new[] { sLocked });
				// The file was encrypted with other-pw11 while the folder holds folder-pw1, so the
				// export aborts.
				Assert.Equal(TaskBase.EStatus.Aborted, agent.RunToEnd(fexp));
				Assert.Contains(agent.Journal(), j => j.Contains("wrong password"));
			}
		}

		[Fact]
		public void SuppressingPlaintextLeavesPlainItemsOutOfCopy()
		{
			using (Scratch s = new Scratch())
			{
				string sPlain = s.File("Base/plain.txt", "plain");
				string sZipped = Path.Combine(s.Sync.BaseFolder, "z.txt" + ZipEncrypter.ZippedExtension);
				ZipEncrypter.ZipEncryptFile(ZipEncrypter.EOptions.ZIPPED, false, s.File("Src/z.txt", "zipped"), sZipped, null);
				Agent agent = new Agent();
				FolderExporter fexp = new FolderExporter(s.Sync, agent, new[] { sPlain, sZipped });
				// With plaintext suppressed, plain.txt is left out and only the unpacked z.txt is
				// collected.
				fexp.SuppressCopyingPlaintext = true;

				agent.RunToEnd(fexp);

				Assert.Equal(new[] { Path.Combine(fexp.OutputShadowPath, "z.txt") }, fexp.CollectedFiles.ToArray());
			}
		}
	}
}
