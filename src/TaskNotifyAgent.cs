/*
 * Contract for a receiver of TaskNotifyItem notifications that exposes its Control.
 */
using System.Windows.Forms;

using Utilities;

namespace SyncShell
{
   public interface TaskNotifyAgent
   {
      Control Control { get; }
      void Notification( TaskNotifyItem tni );
   }
}
