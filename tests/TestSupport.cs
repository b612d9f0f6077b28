/*
 * Support for the tests: Scratch gives each test its own folder tree with a sync base in it, and
 * Agent collects a task's notifications and waits until the task ends.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SyncShell;

namespace SyncShell.Tests
{
	// A scratch folder with a sync base "Base" in it, removed afterwards.
	public class Scratch : IDisposable
	{
		public string Root { get; private set; }
		public SyncFolderBase Sync { get; private set; }

		public Scratch()
		{
			// A GUID in the N format makes the folder name unique, so tests that run at the same
			// time do not share files.
			Root = Path.Combine(Path.GetTempPath(), "ss-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(Root, "Base"));
			Sync = new SyncFolderBase("Test", Path.Combine(Root, "Base"));
		}

		public string Dir(string sRelative)
		{
			string sPath = Path.Combine(Root, sRelative);
			Directory.CreateDirectory(sPath);
			return sPath;
		}

		public string File(string sRelative, string sText)
		{
			string sPath = Path.Combine(Root, sRelative);
			// Parent folders are created first, so nested relative paths such as
			// Src/Proj/Sub/c.txt work.
			Directory.CreateDirectory(Path.GetDirectoryName(sPath));
			System.IO.File.WriteAllText(sPath, sText);
			return sPath;
		}

		public void Dispose()
		{
			// Errors are swallowed, so a failed cleanup does not fail the test.
			try { Directory.Delete(Root, true); } catch { }
		}
	}

	// Collects a task's notifications, as the main form does, and waits for its final status.
	public class Agent : TaskNotifyAgent
	{
		/// <summary>
		/// The queue is concurrent because RunToEnd reads it while the running task may still be
		/// adding notifications.
		/// </summary>
		public ConcurrentQueue<TaskNotifyItem> Items = new ConcurrentQueue<TaskNotifyItem>();

		public Control Control { get { return null; } }

		public void Notification(TaskNotifyItem tni)
		{
			Items.Enqueue(tni);
		}

		public TaskBase.EStatus RunToEnd(TaskBase tsk)
		{
			tsk.Run();
			Stopwatch sw = Stopwatch.StartNew();
			// Polls every 20 ms until a Stopped or Aborted status has arrived, and throws after 20
			// seconds.
			while (!Items.OfType<TaskNotifyStatus>().Any(s => s.Status == TaskBase.EStatus.Stopped || s.Status == TaskBase.EStatus.Aborted))
			{
				if (sw.Elapsed > TimeSpan.FromSeconds(20))
					throw new TimeoutException("task did not end");
				Thread.Sleep(20);
			}
			// The task's own Status is returned, rather than the status carried by the
			// notification.
			return tsk.Status;
		}

		public string[] Journal()
		{
			// Turns each collected notification into its journal text through the factory, in the
			// order the notifications arrived.
			return Items.Select(i => JournalTaskItemFactory.CreateFromTaskItem(i).ToString()).ToArray();
		}
	}
}
