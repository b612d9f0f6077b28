/*
 * Wraps parameterless actions so they can run later; DelayedActionList runs its queued actions in
 * insertion order and then empties itself.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SyncShell
{
   //! null object for actions
   public class DelayedAction
   {
      public DelayedAction( Action pfm )
      {
         Perform = pfm;
      }
      public Action Perform { get; private set; }
      static public DelayedAction VoidAction()
      {
         return new DelayedAction( delegate() { return; } );
      }
   }
   
   public class DelayedActionList : List<DelayedAction>
   {
      public void Perform()
      {
         foreach ( DelayedAction pfm in this ) pfm.Perform();
         // Reached only if no action threw; an exception leaves the whole list queued, including
         // the actions that already ran.
         Clear();
      }
   }
}
