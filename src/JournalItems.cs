/*
 * Wraps task notifications and plain messages as timestamped journal entries whose text is built
 * once, at construction. JournalTaskItemFactory takes a TaskNotifyItem and picks the matching
 * JournalTaskItem subclass by its runtime type. The JournalTaskItem base constructor stores the
 * notification and builds the text as "Task <identity>, <Heading>: <message>". JournalStatusItem
 * instead builds its text fresh in each ToString call from the stored status, statistics and
 * exception.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using GWUtilities.General;

namespace SyncShell
{
	//--------------------------------------------------------------
	//	BASE CLASSES
	//--------------------------------------------------------------
	#region JournalItem: base class for journal items

	// This class contains the necessary data for a single history item in the history list
	//-----------------------------
	public abstract class JournalItem
	//=============================
	{
		//--------------------
		// Properties
		//--------------------

		// Message: string
		public string Message { get; set; }

		// Date Time
		public DateTime TimeStamp { get; private set; }

		//--------------------
		// Construction
		//--------------------

		// Constructor
		public JournalItem(string sMessage = null)
		{
			// Data
			TimeStamp = DateTime.Now;
			// TimeStamp is the local clock reading at construction, so subclasses can use it in
			// their own constructors, as JournalNews does.
			Message = sMessage;
		}

		//--------------------
		// Methods
		//--------------------

		// Message only
		//------------------------------
		public override string ToString()
		//==============================
		{
			// This can be null when no message was passed and no subclass set one.
			return Message;
		}
	}

	#endregion

	//--------------------------------------------------------------
	//	NEWS: just a message (to be shown to the user)
	//--------------------------------------------------------------
	#region JournalNews: Message to be shown to user

	//---------------------------------------------------
	public class JournalNews : JournalItem
	//===================================================
	{
		//---------------------
		// Construction
		//---------------------
		public JournalNews(string sMessage = null)
			: base()
		{
			// The base is called without the message so the text can be stored with the timestamp
			// already in front, for example "<TimeStamp>: Sync started".
			Message = string.Format("{0}: {1}", TimeStamp, sMessage);
		}
	}

	#endregion
	#region JournalTaskItem: base class for Task-based journal entries

	//---------------------------------------------------
	public abstract class JournalTaskItem<T> : JournalItem where T : TaskNotifyItem
	//===================================================
	{
		//---------------------
		// Properties
		//---------------------
		public abstract string Heading { get; }
		/// <summary>
		/// The setter is protected, so only subclasses can replace the notification after
		/// construction.
		/// </summary>
		public T Item { get; protected set; }

		//---------------------
		// Construction
		//---------------------
		public JournalTaskItem(T tni)
			: base()
		{
			Item = tni;
			StringBuilder sb = new StringBuilder();
			// Heading is read here, during base construction, before any subclass constructor body
			// runs. Overrides must therefore return a value that needs no subclass state, as the
			// constant strings below do.
			sb.AppendFormat("Task {0}, {1}: {2}", Item.TaskIdentity, Heading, Item.Message);
			Message = sb.ToString();
		}
	}

	#endregion
	//--------------------------------------------------------------
	//	STATUS: a change in a Task's status (maybe exception too)
	//--------------------------------------------------------------
	#region JournalStatusItem: Status change of Task

	//---------------------------------------------------
	public class JournalStatusItem : JournalTaskItem<TaskNotifyStatus>
	//===================================================
	{
		//---------------------
		// Properties
		//---------------------

		public WalkStatistics Statistics { get { return Item.Statistics; } }
 
		//---------------------
		// Construction
		//---------------------
		public JournalStatusItem(TaskNotifyStatus tns)
			: base(tns)
		{
		}


		//---------------------
		// Methods
		//---------------------
		public override string Heading
		{
			get { return "Status"; }
		}
		/// <summary>
		/// Status items ignore the stored Message and format their own text. For a stopped task
		/// with 3 files and 1 folder the result is "Task &lt;id&gt;: Ended: 3 files, 1 folders,
		/// &lt;size&gt; total bytes". With zero files and zero folders it is only "Task &lt;id&gt;:
		/// Ended".
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			// TaskNotifyStatus always fills Statistics, so for those items this branch depends
			// only on the Stopped status.
			if (Item.Status == TaskBase.EStatus.Stopped && Item.Statistics != null)
			{	// construct a different message if it's Ended vs just an intermediate status
				string sSize = TimeHelper.PrettySize(Item.Statistics.TotalBytes);
				sb.AppendFormat("Task {0}: Ended", Item.TaskIdentity);
				if (Item.Statistics.TotalFiles > 0 || Item.Statistics.TotalFolders > 0)
					sb.AppendFormat(": {0} files, {1} folders, {2} total bytes", Item.Statistics.TotalFiles, Item.Statistics.TotalFolders, sSize);
				
			}
			else
			{
				// StatusMessage gives "Exception" for a running task that carries an exception,
				// and "<undefined status>" for Void.
				sb.AppendFormat("Task {0}: {1}", Item.TaskIdentity, Item.StatusMessage);
				switch (Item.Status)
				{
				case TaskBase.EStatus.Running:
				case TaskBase.EStatus.Aborted:
					// Exception details are added only for Running and Aborted, giving "Task <id>:
					// Aborted: <path>, <messages>". The path part is left out when
					// RelevantFileFolder is null or empty.
					if (Item.Exception != null)
					{	// Condition string to be appended
						sb.Append(": ");
						if (!string.IsNullOrEmpty(Item.RelevantFileFolder))
							sb.AppendFormat("{0}, ", Item.RelevantFileFolder);
						sb.Append(FormatableException.ExtractMessages(Item.Exception));
					}
					break;
				// These states add nothing after the status word.
				case TaskBase.EStatus.Ready:
				case TaskBase.EStatus.Stopped:
				case TaskBase.EStatus.Void:
					break;
				}

			}

			// Return either normal message
			return sb.ToString();
		}

	}

	#endregion

	//--------------------------------------------------------------
	//	CHANGE: an item has changed on disk (copy/delete/update etc)
	//--------------------------------------------------------------
	#region JournalItemChange: item changed on disk

	//---------------------------------------------------
	public class JournalItemChange : JournalTaskItem<TaskItemChange>
	//===================================================
	{
		public JournalItemChange(TaskItemChange tic)
			: base(tic)
		{
		}

		public override string Heading
		{
			get { return "Change"; }
		}
	}

	#endregion

	//--------------------------------------------------------------
	//	EXCEPTION: there was an exception related to an item
	//--------------------------------------------------------------
	#region JournalItemException: exception on task/item

	//---------------------------------------------------
	public class JournalItemException : JournalTaskItem<TaskItemException>
	//===================================================
	{
		public JournalItemException(TaskItemException tic)
			: base(tic)
		{
		}

		public override string Heading
		{
			get { return "Exception"; }
		}
	}

	#endregion
	
	//--------------------------------------------------------------
	//	WARNING: there was a problem related to an item
	//--------------------------------------------------------------
	#region JournalItemWarning: warning item

	//---------------------------------------------------
	public class JournalItemWarning : JournalTaskItem<TaskItemWarning>
	//===================================================
	{
		public JournalItemWarning(TaskItemWarning tiw) : base(tiw)
		{
		}

		public override string Heading
		{
			get { return "Warning"; }
		}
	}

	#endregion

	//--------------------------------------------------------------
	#region Journal Item Factory

	//------------------------------------
	public static class JournalTaskItemFactory
	//====================================
	{
		// CreateFromTaskItem: create from generic base
		//------------------------------
		public static JournalItem CreateFromTaskItem(TaskNotifyItem tni)
		//==============================
		{
			// The result stays null for a null argument or for a notification type that none of
			// the checks below match, so callers must handle null.
			JournalItem ret = null;

			// Each type is tested with "is" and then cast. Exactly one branch can match, because
			// the four notification classes each derive directly from TaskNotifyItem.
			if (tni is TaskItemChange)
				ret = new JournalItemChange((TaskItemChange)tni);
			else if (tni is TaskItemException)
				ret = new JournalItemException((TaskItemException)tni);
			else if (tni is TaskItemWarning)
				ret = new JournalItemWarning((TaskItemWarning)tni);
			else if (tni is TaskNotifyStatus)
				ret = new JournalStatusItem((TaskNotifyStatus)tni);

			// Return
			return ret;
		}
	}


	#endregion

}
