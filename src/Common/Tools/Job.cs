using System;

namespace BusinessObjects.Bridges.Plugin.Common.Tools
{
    /// <summary>
    /// Wraps a parameterless function. Execute runs it on the calling thread and reports each
    /// status change through StatusUpdate.
    /// </summary>
    public class Job
    {
        public delegate void FunctionToThread();

        #region Delegates
        public delegate void StatusUpdateEventHandler(object sender, StatusUpdateEventArgs e);
        #endregion

        #region public Enumerations
        public enum eStatus
        {
            Ready,
            Running,
            Success,
            Error,
            Aborted
        }
        #endregion

        #region Static Members

        /// <summary>
        /// Shared across all jobs, so each new Job gets the next Id.
        /// </summary>
        private static int globalId = 0;
        #endregion

        #region Private Members

        private int m_nId;

        private eStatus m_nStatus;
        private DateTime m_StartTime;
        private DateTime m_EndTime;
        private TimeSpan m_ElapsedTime;
        public event StatusUpdateEventHandler StatusUpdate;
        private FunctionToThread m_myFunc;

        #endregion

        #region Properties

        public eStatus Status
        {
            get { return m_nStatus; }
        }
        public string Name
        {
            get { return m_szName; }
        }

        public string Error
        {
            get { return m_szError; }
        }

        public int Id
        {
            get { return m_nId; }
        }

        public DateTime StartTime
        {
            get { return m_StartTime; }
        }

        public DateTime EndTime
        {
            get { return m_EndTime; }
        }

        public TimeSpan ElapseTime
        {
            get { return m_ElapsedTime; }
        }


        #endregion

        string m_szName = "";
        string m_szError = "";

        #region Constructors
        public Job(string szName, FunctionToThread _myFunc)
        {
            m_myFunc = _myFunc;
            m_szName = szName;
            // Pre-increment makes the first job's Id 1.
            m_nId = ++globalId;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Raises Running with the start time, then one final event with Success, Error or Aborted.
        /// On abort, Aborted is raised twice.
        /// </summary>
        public void Execute()
        {
            m_nStatus = eStatus.Running;

            m_StartTime = DateTime.Now;
            // This event carries the default EndTime, because the end time is not set yet.
            UpdateJobStatus();

            try
            {
                m_myFunc.Invoke();
                m_nStatus = eStatus.Success;
            }
            catch (System.Threading.ThreadAbortException tae)
            {
                Console.WriteLine(tae.Message);
                m_nStatus = eStatus.Aborted;
                m_szError = tae.Message;
                // Without ResetAbort the abort would be raised again at the end of this catch
                // block. The end time and the final status would then never be reported.
                System.Threading.Thread.ResetAbort();
                UpdateJobStatus();
            }
            catch (Exception ex)
            {
                // Other exceptions stop here. Listeners only receive the message, through Error.
                m_nStatus = eStatus.Error;
                m_szError = ex.Message;
            }

            m_EndTime = DateTime.Now;
            // For example, start 10:00:00 and end 10:00:05 give 5 seconds.
            m_ElapsedTime = m_EndTime - m_StartTime;
            UpdateJobStatus();
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Used to raise the StatusUpdate event.
        /// </summary>
        protected virtual void OnStatusUpdate(StatusUpdateEventArgs e)
        {
            // If there is a receiver for the StatusUpdate event, then pass
            // the sender and the event arguments ( the job ) to the event handler
            // connected to this event.
            if (StatusUpdate != null)
                StatusUpdate(this, e);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Used to create the event argument class to be sent to declared event handler.
        /// </summary>
        private void UpdateJobStatus()
        {
            // Create the event arguments to correctly report the status of the job.
            StatusUpdateEventArgs e = new StatusUpdateEventArgs(Id, Status, StartTime, EndTime,Error);

            // Pass the event argument to the event handle after raising the event.
            OnStatusUpdate(e);
        }
        #endregion

        /// <summary>
        /// This event argument class is used to detail the event handler for StatusUpdateEventHandler
        /// about the details of the job status.
        /// </summary>
        public class StatusUpdateEventArgs : System.EventArgs
        {
            private int m_nId;
            private eStatus m_nStatus;
            private string m_szError = "";
            private DateTime m_StartTime;
            private DateTime m_EndTime;

            public StatusUpdateEventArgs(int Id, eStatus status, DateTime startTime, DateTime endTime, string szError)
            {
                m_nId = Id;
                m_szError = szError;
                m_nStatus = status;
                m_StartTime = startTime;
                m_EndTime = endTime;

            }

            public Job.eStatus Status
            {
                get { return m_nStatus; }
            }
            public int Id
            {
                get { return m_nId; }
            }

            public DateTime StartTime
            {
                get { return m_StartTime; }
            }

            public DateTime EndTime
            {
                get { return m_EndTime; }
            }

            public string Error
            {
                get { return m_szError; }
            }
        }
    }
}
