using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.Concurrent;
using GWUtilities.General;
using System.Threading;
using System.IO;
using System.Threading.Tasks;
using static Utilities.WalkFileTree;

namespace SyncShell
{
	#region TaskNotifyItem

	//	To send the message between tasks
	//-------------------------------
	public abstract class TaskNotifyItem
	//===============================
	{
		//--------------------
		// Properties
		//--------------------
		public string Message { get; protected set; }
		public Exception Exception { get; protected set; }
		public string TaskIdentity { get; protected set; }
		public TaskBase Task { get; protected set; }

		//--------------------
		// Construction
		//--------------------

		public TaskNotifyItem(TaskBase tsk, string sMessage = null, Exception ex = null)
		{
			// Throws before any field is set, so a notify item never exists without its owning
			// task.
			tsk.ThrowIfNull("tsk");

			// Data
			Task = tsk;
			TaskIdentity = tsk.Identity;
			Message = sMessage;
			Exception = ex;
		}

		//--------------------
		// Methods
		//--------------------
		public override string ToString()
		{
			return Message;
		}
	}

	#endregion
	#region TaskNotifyQueue: Queued TaskNotification items

	//--------------------------
	// Queue for notification items
	//=========================
	public class TaskNotifyQueue : ConcurrentQueue<TaskNotifyItem>
	//-------------------------
	{
		//--------------------
		// Common operations
		//--------------------
		// Put()
		public void Put(TaskNotifyItem tni)
		{
			Enqueue(tni);
		}

		// Get(): no wait - null if nothing there
		public TaskNotifyItem Get()
		{
			TaskNotifyItem tni = null;

			if (TryDequeue(out tni))
				return tni;
			else
				return null;
		}

		// Clear(): clear the contents of the queue
		public void Clear()
		{
			// Dequeues until the queue is seen empty, so items that other threads add during the
			// loop are removed as well.
			while (!IsEmpty)
			{	// Get each item - only when it succeeds
				TaskNotifyItem tni;
				TryDequeue(out tni);
			}
		}
	}

	#endregion
	
	#region TaskNotifyStatus: a change in the status of the Task

	//	Status notification
	//----------------------------------------------
	public class TaskNotifyStatus : TaskNotifyItem
	//==============================================
	{
		//--------------------
		// Properties
		//--------------------
		public TaskBase.EStatus Status { get; protected set; }
		public string StatusMessage
		{
			get
			{	// Show the new status (and extra info if we have it)
				string sMessage = "<undefined status>";

				switch (Status)
				{
				case TaskBase.EStatus.Aborted:
					sMessage = "Aborted";
					break;
				case TaskBase.EStatus.Ready:
					sMessage = "Ready";
					break;
				case TaskBase.EStatus.Running:
					// A running task that carries an exception reports "Exception" but keeps its
					// Running status, so a fault need not end the task.
					sMessage = (Exception == null) ? "Running" : "Exception";
					break;
				case TaskBase.EStatus.Stopped:
					sMessage = "Stopped";
					break;
				}
				return sMessage;
			}
		}

		public WalkStatistics Statistics { get; private set; }
		public string RelevantFileFolder { get; set; }		// Filename/folder that caused any exception

		//--------------------
		// Construction
		//--------------------
		public TaskNotifyStatus(TaskBase tsk, string sMessage = null, Exception ex = null)
			: base(tsk)
		{
			// Data
			Status = tsk.Status;
			// A walker's counts so far, else a fresh object, so Statistics is never null on a status item.
			Statistics = ( tsk is FolderWalker ) ? ( (FolderWalker) tsk ).Statistics : new WalkStatistics();
			Exception = ex;
			// Message is the status text, not the message passed in.
			Message = StatusMessage;
		}
	}

	#endregion

	#region TaskException: Exception containing TaskReason that describes why Task Ended

	// Has TaskReason (why)
	//-------------------------------------
	public class TaskException : WalkUserException
	//=====================================
	{
		//-------------------
		// Properties
		//-------------------

		// Why
		public ETaskReason TaskReason { get; private set; }

		//
		//--------------------
		// Constructors
		//--------------------
		public TaskException(ETaskReason ersn, string sMessage, Exception exInner = null)
			: base(EReason.User, sMessage, exInner)
		{
			TaskReason = ersn;
		}

		public TaskException(EReason er, ETaskReason ersn, string sMessage, Exception exInner = null)
			: base(er, sMessage, exInner)
		{
			TaskReason = ersn;
		}

		// Why we're ending
		public enum ETaskReason { Unknown, Finished, Aborted, Exception, UserTerminationRequest, InternalTerminationRequest };
	}

	#endregion
	#region TaskItemChange: Change on disk
	//-------------------------------------
	public class TaskItemChange : TaskNotifyItem
	//=====================================
	{
		//------------------
		// Properties
		//------------------
		public string Path { get; protected set; }
		public bool IsDirectory { get; protected set; }
		public EAction Action { get; protected set; }

		//-----------------------
		// Construction
		//-----------------------
		public TaskItemChange(TaskBase tsk, EAction eact, bool bDir, string sPath, string sMsg = null, Exception ex = null)
			: base(tsk, sMsg, ex)
		{
			// Data
			Path = sPath;
			IsDirectory = bDir;
			Action = eact;

			// Message
			StringBuilder sb = new StringBuilder();
			// For example "Copied 'C:\Data\a.txt', overwritten" followed by any exception text in
			// brackets.
			sb.AppendFormat("{0} '{1}'", Action, Path);
			if (sMsg != null)
				sb.AppendFormat(", {0}", sMsg);
			if (ex != null)
				sb.AppendFormat("[exception: '{0}']", ex.Message);
			Message = sb.ToString();
		}

		public enum EAction { None, Copied, Deleted, Created };
	}

	#endregion
	#region TaskItemWarning: Problem item

	//-------------------------------------
	public class TaskItemWarning : TaskNotifyItem
	//=====================================
	{
		//------------------
		// Properties
		//------------------
		public string Path { get; protected set; }

		//-----------------------
		// Construction
		//-----------------------
		public TaskItemWarning(TaskBase tsk, string sPath, string sMsg = null)
			: base(tsk, sMsg)
		{
			// Data
			Path = sPath;

			// Message
			Message = string.Format("{0}, file '{1}'", sMsg, sPath);
		}
	}

	#endregion
	#region TaskItemException: Problem item

	//-------------------------------------
	public class TaskItemException : TaskNotifyItem
	//=====================================
	{
		//------------------
		// Properties
		//------------------
		public string Path { get; protected set; }

		//-----------------------
		// Construction
		//-----------------------
		public TaskItemException(TaskBase tsk, string sPath, Exception ex, string sMsg = null)
			: base(tsk, sMsg, ex)
		{
			// Data
			Path = sPath;

			// Message
			StringBuilder sb = new StringBuilder();
			if (!string.IsNullOrEmpty(sMsg))
				sb.AppendFormat("{0}, ", sMsg);
			if (!string.IsNullOrEmpty(sPath))
				sb.AppendFormat("path '{0}', ", sPath);
			// The path is optional and is left out when empty, but the exception text is always
			// added last.
			sb.Append(FormatableException.ExtractMessages(ex));

			Message = sb.ToString();
		}
	}

	#endregion

	#region TaskMonitor: A wrapper for the Task with its own information

	// Monitor: task + status
	//------------------------
	public class TaskMonitor
	//========================
	{
		// The Task: this is the identifer for it
		public TaskBase Task { get; set; }

		// State
		public int JournalEntryCount { get; set; }
		public int JournalExceptionCount { get; set; }
		public bool FinishedNotificationSeen { get; private set; }
		public TaskException.ETaskReason CompletionReason { get; set; }
		public DelayedAction FinalAction { get; set; }

		//
		//---------------------
		// Construction
		//---------------------
		public TaskMonitor()
		{
			Task = null;
			// FinalAction is never left null, so PerformFinalAction can always be called.
			FinalAction = DelayedAction.VoidAction();
			JournalEntryCount = 0;
			JournalExceptionCount = 0;
			FinishedNotificationSeen = false;
			CompletionReason = TaskException.ETaskReason.Unknown;
		}

		public TaskMonitor(TaskBase bktb, DelayedAction act)
			: this()
		{
			// Data
			Task = bktb;
			FinalAction = act;
		}

		//
		//---------------------
		// Operations
		//---------------------

		// Marke the task as finished
		//--------------------------------------
		public void MarkFinished()
		//======================================
		{
			// We can't have a Finished state without a Task or with the Task being in a runnable state
			if (Task == null || (Task.Status != TaskBase.EStatus.Aborted && Task.Status != TaskBase.EStatus.Stopped))
				throw new ApplicationException("Task monitor internal status error.");

			// Before this, the task must be Aborted or Stopped, otherwise an ApplicationException
			// is thrown.
			FinishedNotificationSeen = true;
			// A reason set earlier, such as Aborted, is kept; only an unset reason becomes
			// Finished.
			if (CompletionReason == TaskException.ETaskReason.Unknown)
				CompletionReason = TaskException.ETaskReason.Finished;
		}

		// WasSuccessful: true if the task was completed successfully
		//-------------------------
		public bool WasSuccessful()
		//=========================
		{
			// Success needs both no journalled exceptions and a normal finish; an aborted run with
			// no exceptions still counts as failed.
			return JournalExceptionCount == 0 && CompletionReason == TaskException.ETaskReason.Finished;
		}

		// PerformFinalAction: Do the final thing
		//----------------------------------
		public void PerformFinalAction()
		//==================================
		{
			// Do the final thing
			FinalAction.Perform();
			// Replaced after running so a second call does not perform the same action again.
			FinalAction = DelayedAction.VoidAction();
		}
	}

	#endregion
	#region ActiveTaskDictionary: Coordinates and manages execution of all tasks

	// Collection of tasks
	//---------------------------------
	public class ActiveTaskDictionary : Dictionary<TaskBase, TaskMonitor>
	//=================================
	{
		// Status
		//----------------------
		public enum EStatus { Inactive, Running, Terminated, Aborted };
		public EStatus Status { get; private set; }
		/// <summary>
		/// Counts every registered task, including those that have finished.
		/// </summary>
		public int TaskCount { get { return Keys.Count; } }

		//--------------------
		// Construction
		//--------------------
		public ActiveTaskDictionary()
		{
			// Defaults
			Status = EStatus.Inactive;
		}

		//
		//--------------------------
		// Public Interface
		//--------------------------

		// Add a task to the collection, with optional data we want to associate with the task
		//----------------------------------
		new public TaskMonitor Add(TaskBase bktb, DelayedAction actionFinal)
		//==================================
		{
			// The base Dictionary.Add throws if the same task is added twice.
			TaskMonitor btm = new TaskMonitor(bktb, actionFinal);

			// Main dictionary entry: add the task with its monitor
			Add(bktb, btm);

			// Return the monitor
			return btm;
		}

		// ActiveTaskCount: Tasks that have not completed or have not been terminated
		//------------------------------
		public int ActiveTaskCount(bool bIncludePendingTermination = true)
		//==============================
		{
			// Find a task that has not completed or has been terminated
			int iCount = 0;
			foreach (TaskMonitor tm in Values)
			{
				// Aborted and Stopped tasks are never counted; Void and Ready count as not yet
				// finished.
				switch (tm.Task.Status)
				{
				case TaskBase.EStatus.Void:
				case TaskBase.EStatus.Ready:
					++iCount;
					break;
				case TaskBase.EStatus.Running:
					// Not completed or not pending termination
					if (bIncludePendingTermination || !tm.Task.TerminationRequested)
						++iCount;
					break;
				}
			}

			// None or all have terminated now
			return iCount;
		}

		// CompletedTaskCount: Tasks that have ended and whose finish has been seen
		//------------------------------
		public int CompletedTaskCount()
		//==============================
		{
			// Find a task that has ended with its finish seen
			int iCount = 0;
			foreach (TaskMonitor tm in Values)
			{
				switch (tm.Task.Status)
				{
				case TaskBase.EStatus.Aborted:
				case TaskBase.EStatus.Stopped:
					if (tm.FinishedNotificationSeen)
						++iCount;
					break;
				}
			}

			// Return
			return iCount;
		}

		// Clear: clear all the tasks
		//--------------------------
		public void Reset()
		//==========================
		{
			// Get rid of all the tasks
			foreach (TaskMonitor tm in Values)
			{
				// Dispose it
				if (tm.Task != null)
					tm.Task.Dispose();
			}

			// Empty the collection
			Clear();
			// Tasks are disposed before the entries are cleared, so no monitor keeps a disposed
			// task.
			Status = EStatus.Inactive;
		}

		// RunAllReady:
		//----------------------
		public void RunAllReady()
		//======================
		{
			// Run all the runnable tasks
			Values.ForEach
			(
				t =>
				{
					// Don't run unless in suitable state
					if (t.Task.Status == TaskBase.EStatus.Ready)
						t.Task.Run();	// Run
				}
			);

			// Done
			Status = EStatus.Running;
		}

		// StopAll: stop all the running tasks by asking for termination
		//----------------------
		public void StopAll()
		//======================
		{
			// Ask all the running tasks to end
			Values.ForEach
			(
				t =>
				{
					// Only running tasks
					if (t.Task.Status == TaskBase.EStatus.Running)
						t.Task.TerminationRequested = true;	// Set all to end
				}
			);

			// Done
			Status = EStatus.Terminated;
		}

		// AbortAll: Abort all the tasks
		//-------------------------------------
		public void AbortAll()
		//=====================================
		{
			// Does nothing when Inactive or already Aborted, so calling it twice aborts tasks only
			// once.
			if (Status == EStatus.Running || Status == EStatus.Terminated)
			{
				// Abort all the running tasks
				Values.ForEach
				(
					tm =>
					{
						// Only running tasks
						if (tm.Task.Status == TaskBase.EStatus.Running)
							tm.Task.Abort();	// Set all to end
					}
				);

				// Done
				Status = EStatus.Aborted;
			}
		}

		// ExceptionCount()
		//--------------------------------
		public int ExceptionCount()
		//================================
		{
			int iCount = 0;
			foreach (TaskMonitor tm in Values)
			{
				// The sum over all monitors, including finished ones, until Reset clears them.
				iCount += tm.JournalExceptionCount;
			}
			// Return
			return iCount;
		}
	}

	#endregion
}
