/*
 * Remote entry point whose methods just forward to their matching events, so the hosting form
 * supplies the behaviour.
 */
using System;

namespace FilmPrint
{
    /// <summary>
    /// Derives from MarshalByRefObject, so remote callers use a proxy to this one instance instead
    /// of a copy.
    /// </summary>
    public class RemoteFilmPrint : MarshalByRefObject
    {
        /// <summary>
        /// jobID is passed by ref, so a handler can hand the new job's ID back to the caller
        /// through it.
        /// </summary>
        public delegate int AddJobEventHandler(string filePath, uint num, ref string jobID);
        public event AddJobEventHandler OnAddJob;
        /// <summary>
        /// The same pattern holds for every method below. If a handler is attached, its return
        /// value is passed back; if several are attached, the last one's value is returned. With no
        /// handler attached, -10000 is returned.
        /// </summary>
        public int AddJob(string filePath, uint num, ref string jobID)
        {
            if (OnAddJob != null)
                return OnAddJob(filePath, num, ref jobID);
            else
                return -10000;
        }

        public delegate int ClearJobEventHandler();
        public event ClearJobEventHandler OnClearJob;
        public int ClearJob()
        {
            if (OnClearJob != null)
                return OnClearJob();
            else
                return -10000;
        }

        public delegate int DeleteJobEventHandler(string jobID);
        public event DeleteJobEventHandler OnDeleteJob;
        public int DeleteJob(string jobID)
        {
            if (OnDeleteJob != null)
                return OnDeleteJob(jobID);
            else
                return -10000;
        }

        public delegate int StartFilmPrintEventHandler(string printer);
        public event StartFilmPrintEventHandler OnStartFilmPrint;
        public int StartFilmPrint(string printer)
        {
            if (OnStartFilmPrint != null)
                return OnStartFilmPrint(printer);
            else
                return -10000;
        }

        public delegate int PauseFilmPrintEventHandler();
        public event PauseFilmPrintEventHandler OnPauseFilmPrint;
        public int PauseFilmPrint()
        {
            if (OnPauseFilmPrint != null)
                return OnPauseFilmPrint();
            else
                return -10000;
        }

        public delegate int GetFilmPrintStatusEventHandler(string filename);
        public event GetFilmPrintStatusEventHandler OnGetFilmPrintStatus;
        public int GetFilmPrintStatus(string filename)
        {
            if (OnGetFilmPrintStatus != null)
                return OnGetFilmPrintStatus(filename);
            else
                return -10000;
        }

        public delegate int GetJobStatusEventHandler(string jobID, string filename);
        public event GetJobStatusEventHandler OnGetJobStatus;
        public int GetJobStatus(string jobID, string filename)
        {
            if (OnGetJobStatus != null)
                return OnGetJobStatus(jobID, filename);
            else
                return -10000;
        }

        public delegate int GetQueueEventHandler(string filename);
        public event GetQueueEventHandler OnGetQueue;
        public int GetQueue(string filename)
        {
            if (OnGetQueue != null)
                return OnGetQueue(filename);
            else
                return -10000;
        }

        public delegate int GetLogEventHandler(string filename);
        public event GetLogEventHandler OnGetLog;
        public int GetLog(string filename)
        {
            if (OnGetLog != null)
                return OnGetLog(filename);
            else
                return -10000;
        }

        //リモート接続時、永遠に生きる設定。これを設定しないと定期的にアクセスが有り、
        //アクセスが無いとリモートオブジェクトは死ぬ設定になっている。
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
