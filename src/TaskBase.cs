using System;
using System.Linq;
using System.Threading;

namespace SyncShell
{
    /// <summary>
    /// Abstract base class that forms the foundation for
    /// all tasks runnable by the job-runner. 
    /// </summary>
    public abstract class TaskBase : IDisposable
    {
        /// <summary>
        /// Shared by all tasks so that each default identity gets a distinct number.
        /// </summary>
        protected static int cTaskID = 0;
        private static object objLock = new Object();
        private bool _testing;
        public bool Testing
        {
            get
            {
                lock (this)
                {
                    return this._testing;
                }
            }
            set
            {
                lock (this)
                {
                    this._testing = value;
                }
            }
        }
        public TaskNotifyAgent NotifyAgent { get; private set; }
        /// <summary>
        /// A null identity draws the next "Task N" name; the task starts as Void, so each subclass
        /// must set Ready before Run.
        /// </summary>
        public TaskBase(TaskNotifyAgent agent, string sIdentity = null)
        {
            this.NotifyAgent = agent;
            this.Identity = (sIdentity == null) ? TaskBase.DefaultTaskIdentity() : sIdentity;
            this.Status = EStatus.Void;
            this.TerminationRequested = false;
        }
        protected static string DefaultTaskIdentity()
        {
            string sIdentity;
            // The static lock keeps two tasks built at once on different threads from getting the
            // same number.
            lock (objLock)
            {
                ++cTaskID;
                sIdentity = string.Format("Task {0}", cTaskID);
            }
            return sIdentity;
        }
        /// <summary>
        /// Possible error-handling strategies.
        /// </summary>
        public enum EErrorHandling { Abort=0, Ignore=1 };
        /// <summary>
        /// The error-handling strategy to employ.s
        /// </summary>
        private EErrorHandling _errorHandling;
        /// <summary>
        /// The exection thread for the task.
        /// </summary>
        private Thread thrdRun = null;
        /// <summary>
        /// The thread that launched the exection thread.
        /// </summary>
        private Thread thrdOwner = null;
        /// <summary>
        /// The error-handling strategy to employ.
        /// </summary>
        public EErrorHandling ErrorHandling
        {
            get 
            { 
                lock(this)
                {
                    return this._errorHandling;
                }
            }
            protected set
            {
                lock (this)
                {
                    this._errorHandling = value;
                }
            }
        }
        /// <summary>
        /// The Task's identifier string.
        /// </summary>
        public string Identity { get; private set; }
        /// <summary>
        /// The Task's stop status.
        /// </summary>

        protected bool bTerminationRequested = false;
        public virtual bool TerminationRequested
        {
            get
            {
                lock(this)
                {
                    return this.bTerminationRequested;
                }
            }
            set
            {
                lock (this)
                {
                    this.bTerminationRequested = value;
                }
            }
        }
        /// <summary>
        /// The assorded values describing a Task's operational status.
        /// </summary>
        public enum EStatus {  Void=0, Ready, Running, Aborted, Stopped}
        /// <summary>
        /// The current Status of the Task.
        /// </summary>
        private EStatus eStatus = EStatus.Void;
        public EStatus Status 
        {
            get
            {
                lock (this)
                {
                    return this.eStatus;
                }
            }
            protected set
            {
                lock (this)
                {
                    this.eStatus = value;
                }
            }
        }
        /// <summary>
        /// The worker routine, executed as a thread, does the actual processing required by a task.
        /// </summary>
        protected abstract void Execute();
        /// <summary>
        /// Branches the EWorkRoutine on a new thread.
        /// </summary>
        public virtual void Run()
        {
            // Only a Ready task may run; a task that has run once is no longer Ready, so it cannot
            // be started again.
            if(this.Status != EStatus.Ready)
            {
                throw new TaskException(TaskException.ETaskReason.Aborted, "Task in wrong state for running.");
            }
            this.StartThread();
        }
        /// <summary>
        /// Starts the running thread.
        /// </summary>
        protected void StartThread()
        {
            // Also refuses to start while a run thread is still recorded, so one task never gets
            // two worker threads.
            if (this.Status != EStatus.Ready || thrdRun != null)
            {
                throw new ApplicationException("Task state invalid in Run.");
            }
            // Status is set to Running before the thread starts, because Execute rejects any other
            // state.
            this.Status = EStatus.Running;
            this.thrdOwner = Thread.CurrentThread;
            this.thrdRun = new Thread(new ThreadStart(this.Execute));
            this.thrdRun.Start();
        }
        /// <summary>
        /// State-safe way to generate notification from the thread.
        /// </summary>
        protected void NotifyParent(TaskNotifyItem tni)
        {
            this.NotifyAgent.Notification(tni);
        }
        /// <summary>
        /// Calls thread's abort method to cause immediate death
        /// of thread.
        /// </summary>
        public void Abort()
        {
            // Only a running task with a live thread is aborted; any other call does nothing.
            if (this.Status == EStatus.Running && this.thrdRun != null)
            {
                this.thrdRun.Abort();
            }
        }
        /// <summary>
        /// State-safe check for termination request. Useful at the
        /// top of session loops to provide a way for outside controls
        /// to signal termination.
        /// </summary>
        protected void CheckForTermination()
        {
            // Cheap enough to call often; it returns at once unless a stop was asked for.
            if( !this.TerminationRequested )
            {
                return;
            }
            // Marks the task Aborted and drops the thread before throwing, so that a later Abort
            // call does not act on a thread that is already ending.
            this.Status = EStatus.Aborted;
            this.thrdRun = null;
            throw new TaskException(TaskException.ETaskReason.UserTerminationRequest, "Terminated at user request");
        }
        #region Dispose Support
        /// <summary>
        /// This method is called to make this object 'life-ending-capable'
        /// </summary>
        public virtual void Dispose()
        {
        }
        bool _disposed = false;
        /// <summary>
        /// The flag makes a second dispose through the interface do nothing; the public virtual
        /// Dispose has no such guard.
        /// </summary>
        void IDisposable.Dispose()
        {
            // Don't allow dispose operation twice.
            if (!this._disposed)
            {
                this._disposed = true;
                this.Dispose();
            }
        }
        #endregion
    }
}
