/*
 * Runs the print queue in a background loop. DoPrint starts CheckStatusAndDoEvent on the thread
 * pool, and the loop keeps cycling while processing is true. Each cycle reads the shared printer
 * status in CommonLocal.status and makes the first row of PrintDataTable the current Job. It sends
 * that job's file once, then issues one control command per copy. A copy is counted when the
 * printer's printing flag rises and then falls again. Events raised from the loop fire on a
 * thread-pool thread.
 */
using System;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace FilmPrint
{
    class Printing
    {
        /// <summary>
        /// Milliseconds the loop waits after a cycle that went through the send/print block.
        /// </summary>
        private static readonly int span = 1000;
        /// <summary>
        /// True while the loop should keep running. Setting it to false from PausePrint or from
        /// inside the loop ends the loop at the next check.
        /// </summary>
        public bool processing { get; private set; }
        public delegate void ChangeFilmPrintStatusEventHandler();
        public event ChangeFilmPrintStatusEventHandler OnChangeFilmPrintStatus;
        public delegate void ChangeGUIByStepEventHandler();
        public event ChangeGUIByStepEventHandler OnChangeGUIByStep;
        public delegate void ChangeStatusToErrorEventHandler();
        public event ChangeStatusToErrorEventHandler OnChangeStatusToError;
        public delegate void ChangeStatusToPauseEventHandler();
        public event ChangeStatusToPauseEventHandler OnChangeStatusToPause;
        public delegate void ChangeVirtualPrinterStatusEventHandler(string str);
        public event ChangeVirtualPrinterStatusEventHandler OnChangeVirtualPrinterStatus;
        /// <summary>
        /// Raised once after the loop exits. Handlers receive the showErrMessage callback as the
        /// sender, not this object.
        /// </summary>
        public event EventHandler FinishProcEvent;

        private string printerName;
        private PrintDataSet printDataSet;
        /// <summary>
        /// The job built from the first queue row. It is replaced whenever that row's JobID
        /// changes, and set to null once all its copies are done.
        /// </summary>
        public Job currentJob;
        /// <summary>
        /// Set when GTApi.ControlPrinter accepts the command for a copy. The loop then waits for
        /// the printer to report printing.
        /// </summary>
        private bool printStart;
        /// <summary>
        /// Set once the printer reports printing after printStart. When the printer stops printing
        /// while both flags are set, the copy is counted.
        /// </summary>
        private bool printing;

        #region SetThreadExecutionState
        /// <summary>
        /// Flags for the Win32 SetThreadExecutionState call. The combination keeps the system and
        /// display awake, and ES_CONTINUOUS alone clears that request.
        /// </summary>
        const uint ES_CONTINUOUS = 0x80000000;
        const uint ES_DISPLAY_REQUIRED = 0x00000002;
        const uint ES_SYSTEM_REQUIRED = 0x00000001;
        #endregion

        /// <summary>
        /// Starts in the paused state and tells listeners, so the form shows a paused status before
        /// any print is started.
        /// </summary>
        public Printing(PrintDataSet DataSet)
        {
            printDataSet = DataSet;
            processing = false;
            CommonLocal.filmPrintInfo.GoToPause();
            GoToPauseStatus();
        }

        public void InitPrinting(string printer)
        {
            printerName = printer;
            processing = false;
        }

        /// <summary>
        /// Returns 0 at once. The actual printing happens asynchronously, and the outcome is
        /// reported through the events and FinishProcEvent.
        /// </summary>
        public int DoPrint(Action<ErrCode> showErrMessage)
        {
            processing = true;
            CommonLocal.status.IsAppManualStop = false;
            GoToProcessingStatus();
            Task.Run(() => CheckStatusAndDoEvent(showErrMessage));

            return 0;
        }

        /// <summary>
        /// If no copy is in flight, the loop is told to stop immediately. Otherwise only
        /// IsAppManualStop is set, and the loop stops after the running copy ends.
        /// </summary>
        public void PausePrint()
        {
            CommonLocal.status.IsAppManualStop = true;
            if (!printStart && !printing)
            {
                processing = false;
                CommonLocal.filmPrintInfo.GoToPause();
            }
        }

        public void ClearCurrentJob()
        {
            currentJob = null;
        }

        /// <summary>
        /// The loop body has two branches. When the shared app status is Error, it only watches for
        /// the printer error to clear or change. Otherwise it advances the send/print state
        /// machine.
        /// </summary>
        private async void CheckStatusAndDoEvent(Action<ErrCode> showErrMessage)
        {
            bool checkSend = false;

            Win32Api.SetThreadExecutionState(ES_CONTINUOUS | ES_DISPLAY_REQUIRED | ES_SYSTEM_REQUIRED);

            while (processing)
            {
                // APP_ERROR matches none of these branches, so the loop keeps cycling until
                // processing is cleared elsewhere.
                if (CommonLocal.filmPrintInfo.appStatus == FilmPrintStatus.Error)
                {
                    if (CommonLocal.debugMode) ChangeVirtualPrinterStatus("Stop");

                    if (CommonLocal.filmPrintInfo.error.level != ErrLevel.APP_ERROR)
                    {
                        if (CommonLocal.filmPrintInfo.error.level == ErrLevel.PTR_ERROR_RESTART || CommonLocal.filmPrintInfo.error.level == ErrLevel.PTR_ERROR_NO_RESTART)
                        {
                            // The printer no longer reports an error or initialization. The error
                            // is marked resolved and the loop ends, leaving the queue paused.
                            if (!CommonLocal.status.IsError && !CommonLocal.status.IsInitializing)
                            {
                                CommonLocal.status.IsErrorResolved = true;
                                processing = false;
                            }
                            else if (CommonLocal.status.IsError)
                            {
                                CommonLocal.status.IsErrorResolved = false;
                                // Raises the error again only when its level has changed, so
                                // listeners are not told the same error on every cycle.
                                if (CommonLocal.filmPrintInfo.error.level != CommonLocal.status.GetErrorLevel())
                                    GoToErrorStatus(ErrCode.IS_ERROR, CommonLocal.status.GetErrorLevel());
                            }
                        }
                        else
                            processing = false;
                    }
                }
                else
                {
                    if (CommonLocal.debugMode) ChangeVirtualPrinterStatus("Stop");

                    if (!CommonLocal.monitoring.StatusComplated())
                        GoToErrorStatus(CommonLocal.monitoring.GetMonitoringError().code, CommonLocal.monitoring.GetMonitoringError().level);

                    // Moves from "command accepted" to "printer printing" the first time the
                    // printer status shows printing.
                    if (printStart && CommonLocal.status.IsPrinting)
                        printing = true;
                    // The printing flag has fallen after having been seen. The copy counts as done
                    // and both flags reset for the next copy.
                    if (printStart && printing && !CommonLocal.status.IsPrinting)
                    {
                        printStart = false;
                        printing = false;
                        currentJob.IncrementCompNum();

                        // A manual or printer-side stop takes effect only here, between copies. If
                        // this copy finished the job, the job is logged first.
                        if (CommonLocal.status.IsAppManualStop || CommonLocal.status.IsPrinterStop)
                        {
                            if (currentJob.Complated())
                            {
                                CommonLocal.WriteFinishLog(printDataSet.PrintDataTable.Rows[0]);
                                currentJob = null;
                                checkSend = false;
                                ChangeGUIByStep();
                            }

                            processing = false;
                            break;
                        }
                    }

                    // Status checks run under lockObj so they see one complete status read, not
                    // one that is half updated.
                    lock (CommonLocal.lockObj)
                    {
                        if (CommonLocal.status.IsError)
                        {
                            CommonLocal.status.IsErrorResolved = false;
                            GoToErrorStatus(ErrCode.IS_ERROR, CommonLocal.status.GetErrorLevel());
                        }
                        else if (CommonLocal.status.IsInitializing)
                            GoToErrorStatus(ErrCode.IS_ERROR, ErrLevel.PTR_ERROR_NO_RESTART);
                    }
                    // A new Job is built when none is held and the queue has rows, or when the
                    // first row now has a different JobID. For example, this happens after the
                    // head job was deleted.
                    if ((currentJob == null && 0 < printDataSet.PrintDataTable.Rows.Count) || (currentJob != null && currentJob.jobID != (string)printDataSet.PrintDataTable.Rows[0]["JobID"]))
                    {
                        lock (CommonLocal.lockObj)
                        {
                            currentJob = new Job((string)printDataSet.PrintDataTable.Rows[0]["JobID"], (string)printDataSet.PrintDataTable.Rows[0]["Print Data"], Convert.ToInt32(printDataSet.PrintDataTable.Rows[0]["Print Num"]));
                        }
                    }
                    
                    // A job's file is sent once, and checkSend stays true until the job completes.
                    // With Print Num 3, PrintData_AJD runs once and the control command runs once
                    // per copy.
                    if (currentJob != null && !printStart)
                    {
                        if (!checkSend)
                        {
                            lock (CommonLocal.lockObj)
                            {
                                if (CommonLocal.status.AllowSending)
                                {
                                    int ret = 0;
                                    if (!System.IO.File.Exists(currentJob.fileName))
                                        GoToErrorStatus(ErrCode.PRINT_DATA_NOT_FOUND, ErrLevel.APP_ERROR);

                                    if (CommonLocal.debugMode) //試験機モード時
                                    {
                                        ChangeVirtualPrinterStatus("Sending");
                                        System.Threading.Thread.Sleep(1000);
                                    }
                                    else
                                        ret = GTApi.PrintData_AJD(printerName, currentJob.fileName, 0);

                                    // A nonzero return leaves checkSend false, so sending is tried
                                    // again on the next cycle.
                                    if (ret == 0)
                                        checkSend = true;
                                }
                            }
                        }
                        else if (!printing)
                        {
                            if (currentJob != null && !currentJob.Complated())
                            {
                                lock (CommonLocal.lockObj)
                                {
                                    // In debug mode the copy is counted right after the simulated
                                    // delay. On a real printer, printStart waits for the status
                                    // flags before the copy is counted.
                                    if (CommonLocal.status.AllowPrinting)
                                    {
                                        const int JOB_CONTROL_COMMAND = 0x67747834;

                                        if (CommonLocal.debugMode) //試験機モード時
                                        {
                                            ChangeVirtualPrinterStatus("Printing");
                                            System.Threading.Thread.Sleep(3000);
                                            printStart = false;
                                            printing = false;
                                            currentJob.IncrementCompNum();
                                        }
                                        else if (GTApi.ControlPrinter(printerName, 10, 0, JOB_CONTROL_COMMAND) == 0)
                                            printStart = true;
                                    }
                                }
                            }
                        }
                        // Once the job reports complete, it is logged against the head row and
                        // dropped. checkSend is reset so the next job's file gets sent.
                        if (currentJob.Complated())
                        {
                            CommonLocal.WriteFinishLog(printDataSet.PrintDataTable.Rows[0]);
                            currentJob = null;
                            checkSend = false;
                            ChangeGUIByStep();
                        }
                        await Task.Delay(span);
                    }
                }
            }
            // Reached whichever way the loop ended. The shared info returns to paused and the wake
            // request is cleared before FinishProcEvent fires.
            CommonLocal.filmPrintInfo.GoToPause();
            GoToPauseStatus();

            Win32Api.SetThreadExecutionState(ES_CONTINUOUS);

            if (FinishProcEvent != null)
                FinishProcEvent(showErrMessage, EventArgs.Empty);
        }

        public void ChangeGUIByStep()
        {
            if (OnChangeGUIByStep != null)
                OnChangeGUIByStep();
        }

        public void GoToPauseStatus()
        {
            if (OnChangeFilmPrintStatus != null)
                OnChangeFilmPrintStatus();
            if (OnChangeStatusToPause != null)
                OnChangeStatusToPause();
        }

        private void GoToErrorStatus(ErrCode code, ErrLevel level)
        {
            // Clearing both flags means a copy whose end was never seen is not counted. The
            // control command is issued again once printing is allowed.
            printStart = false;
            printing = false;
            CommonLocal.filmPrintInfo.GoToError(code, level);
            if (OnChangeFilmPrintStatus != null)
                OnChangeFilmPrintStatus();
            if (OnChangeStatusToError != null)
                OnChangeStatusToError();
        }

        private void GoToProcessingStatus()
        {
            CommonLocal.filmPrintInfo.GoToProcessing();
            if (OnChangeFilmPrintStatus != null)
                OnChangeFilmPrintStatus();
        }

        private void ChangeVirtualPrinterStatus(string str)
        {
            if (OnChangeVirtualPrinterStatus != null)
                OnChangeVirtualPrinterStatus(str);
        }
    }
}
