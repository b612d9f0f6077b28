/*
 * Tests for deleting items, moving folder options on rename, finding options and counting a tree,
 * each run inside its own Scratch base folder. Tasks run through Agent.RunToEnd, which waits for
 * the end status. The checks then look at the disk, the journal lines built from the agent's
 * notifications, and the base's options dictionary.
 */
using System.IO;
using System.Linq;
using GWUtilities.Encryption;
using SyncShell;
using Xunit;

namespace SyncShell.Tests
{
	public class BrowsingTests
	{
		[Fact]
		public void DeleteRemovesItemsJournalsEachAndPrunesOptions()
		{
			using (Scratch s = new Scratch())
			{
				string sInner = s.Dir("Base/Old/Inner");
				// Inner lies inside Old, so deleting Old must remove this options entry once the
				// dictionary is pruned.
				s.Sync.SetFolderOptions(sInner, new FolderOptions(ZipEncrypter.EOptions.ZIPPED, null, false));
				s.File("Base/Old/Inner/x.txt", "x");
				string sTop = s.File("Base/top.txt", "t");
				string sOld = Path.Combine(s.Sync.BaseFolder, "Old");
				Agent agent = new Agent();
				// The items to delete are the folder Old, which holds Inner and x.txt, and the
				// file top.txt.
				FolderDeleter fdel = new FolderDeleter(s.Sync, agent, new[] { sOld, sTop }, "Deleting Items");

				Assert.Equal(TaskBase.EStatus.Stopped, agent.RunToEnd(fdel));
				// Prune runs after the task and separately from it; the empty-dictionary check at
				// the end depends on this call.
				s.Sync.OptionsDictionary.Prune();

				Assert.False(Directory.Exists(sOld) || File.Exists(sTop));
				string[] asChanges = agent.Journal().Where(j => j.Contains(", Change: Deleted")).ToArray();
				// Exactly three Deleted journal lines are expected for Old, its contents and
				// top.txt, and one of them must end with Inner's path in quotes.
				Assert.Equal(3, asChanges.Length);
				Assert.Contains(asChanges, j => j.EndsWith("'" + sInner + "'"));
				Assert.Contains("Task Deleting Items: Ended", agent.Journal());
				Assert.Empty(s.Sync.OptionsDictionary);
			}
		}

		[Fact]
		public void RenameMovesOptionsOfTheFolderAndItsSubFoldersOnly()
		{
			using (Scratch s = new Scratch())
			{
				FolderOptionsDictionary fod = s.Sync.OptionsDictionary;
				string sA = s.Dir("Base/A"), sAB = s.Dir("Base/A/B"), sAx = s.Dir("Base/Ax");
				FolderOptions fo = new FolderOptions(ZipEncrypter.EOptions.ZIPPED, null, false);
				fod.Add(sA, fo, true);
				fod.Add(sAB, fo, true);
				// Ax starts with the same letter as A but is not under it, so renaming A must
				// leave Ax's entry alone.
				fod.Add(sAx, fo, true);
				string sZ = Path.Combine(s.Sync.BaseFolder, "Z");

				Assert.True(fod.Rename(sA, sZ));

				// A becomes Z and A/B becomes Z/B, while Ax stays as it was.
				Assert.Equal(new[] { sAx, sZ, Path.Combine(sZ, "B") }, fod.Keys.OrderBy(k => k).ToArray());
				// A second rename of A fails because no entry for A is left.
				Assert.False(fod.Rename(sA, sZ));

				s.File("Base/Ax/f.txt", "moved first");
				string sAy = Path.Combine(s.Sync.BaseFolder, "Ay");
				// The folder moves on disk before its options are renamed, and Rename is still
				// expected to succeed.
				Directory.Move(sAx, sAy);
				Assert.True(fod.Rename(sAx, sAy));
				Assert.Contains(sAy, fod.Keys);
			}
		}

		[Fact]
		public void FolderTakesOptionsFromNearestFolderAboveWithinItsBase()
		{
			using (Scratch s = new Scratch())
			{
				string sSecure = s.Dir("Base/Secure");
				s.Sync.SetFolderOptions(sSecure, new FolderOptions(ZipEncrypter.EOptions.ZIPPED, "folder-pw1", false));
				string sDeep = s.Dir("Base/Secure/Deep");
				FolderOptions fo;

				Assert.True(s.Sync.FindFolderOptions(sDeep, out fo));
				// ZIPPED options given with a password come back as ENCRYPTED_ZIPPED, and Deep
				// finds them through its parent Secure.
				Assert.Equal(ZipEncrypter.EOptions.ENCRYPTED_ZIPPED, fo.Options);
				// With the third argument true, Deep's lookup fails, since only Secure has an
				// entry of its own.
				Assert.False(s.Sync.FindFolderOptions(sDeep, out fo, true));
				Assert.False(s.Sync.FindFolderOptions(s.Sync.BaseFolder, out fo));
				Assert.True(s.Sync.HasPassword(sDeep));
				Assert.Equal(ESSImageIndex.EncryptedZippedFolder, s.Sync.GetImageIndex(sDeep));
				// A file's image index follows its zipped extension even outside any folder that
				// has options.
				Assert.Equal(ESSImageIndex.ZippedFile, s.Sync.GetImageIndex(s.File("Base/f.txt" + ZipEncrypter.ZippedExtension, "z")));
				Assert.Equal(Path.Combine("Secure", "Deep"), s.Sync.GetPartialPath(sDeep));
				// The base folder itself, and Root above it, give no partial path.
				Assert.Null(s.Sync.GetPartialPath(s.Sync.BaseFolder));
				Assert.Null(s.Sync.GetPartialPath(s.Root));
			}
		}

		[Fact]
		public void WalkingTaskEndLineCarriesItsCounts()
		{
			using (Scratch s = new Scratch())
			{
				s.File("Base/Tree/one.txt", "12345");
				s.File("Base/Tree/Sub/two.txt", "123");
				Agent agent = new Agent();
				FolderTally ft = new FolderTally(agent, new[] { Path.Combine(s.Sync.BaseFolder, "Tree") }, "Tally");

				Assert.Equal(TaskBase.EStatus.Stopped, agent.RunToEnd(ft));

				// The 5 and 3 bytes give 8 in total, and only one folder is counted, though both
				// Tree and Sub exist.
				Assert.Contains("Task Tally: Ended: 2 files, 1 folders, 8 total bytes", agent.Journal());
			}
		}
	}
}
