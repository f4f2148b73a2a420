/*
 * Parses a printer status CSV into a status bit word and six 20-slot code arrays, then derives
 * from them the answers the print loop asks about. The CSV is produced by GTApi.GetStatus, or in
 * debug mode comes from one of two fixed local files. Get fetches and reads the file and raises
 * GetStatusEvent on success. Each CSV line names its field in the first column, and the line's
 * values replace that field's data.
 */
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace FilmPrint
{
    public class Status
    {
        /// <summary>
        /// Size of each code array. A CSV code line may carry at most this many values.
        /// </summary>
        private readonly int ELEMENT_COUNT = 20;
        private string statusCSV = "";
        private ushort[] _FatalError;
        private ushort[] _FatalError2;
        private ushort[] _UsalError;
        private ushort[] _WaitOK;
        private ushort[] _WaitOK2;
        private ushort[] _Warning;
        /// <summary>
        /// Stays -1 until an "End Status" line has been read.
        /// </summary>
        private int _endStatus = -1;
        public uint printerStatus { get; private set; }
        public uint platenStatus { get; private set; }
        public ushort[] FatalError { get { return _FatalError; } }
        public ushort[] FatalError2 { get { return _FatalError2; } }
        public ushort[] UsalError { get { return _UsalError; } }
        public ushort[] WaitOK { get { return _WaitOK; } }
        public ushort[] WaitOK2 { get { return _WaitOK2; } }
        public ushort[] Warning { get { return _Warning; } }
        public string CurrentFile { get; private set; }
        public uint JobID { get; private set; }
        public event System.EventHandler GetStatusEvent;
        public bool IsErrorResolved { get; set; }
        public bool IsPrinterStopInProcessingPossible { get; set; }
        /// <summary>
        /// Starts true, so the queue counts as manually stopped until a print is started.
        /// </summary>
        public bool IsAppManualStop { get; set; } = true;

        /// <summary>
        /// Each of these flags tests one mask from CommonLocal against printerStatus. Any
        /// overlapping bit makes the flag true.
        /// </summary>
        public bool IsInitializing { get { return (printerStatus & CommonLocal.PTSTS_INITIALIZING) != 0; } }
        public bool IsStandby { get { return (printerStatus & CommonLocal.PTSTS_STANDBY) != 0; } }
        public bool IsReady { get { return (printerStatus & CommonLocal.PTSTS_READY) != 0; } }
        public bool IsPrinting { get { return (printerStatus & CommonLocal.PTSTS_PRINTING) != 0; } }
        public bool IsMenu { get { return (printerStatus & CommonLocal.PTSTS_MENU) != 0; } }
        public bool IsError
        {
            get
            {
                bool bRet = false;

                // Scans the code arrays slot by slot and stops at the first nonzero code in any of
                // them. Warning codes are not checked.
                for (int i = 0; i < ELEMENT_COUNT; i++)
                {
                    bRet = _FatalError[i] != 0 || _FatalError2[i] != 0 || _UsalError[i] != 0 || _WaitOK[i] != 0 || _WaitOK2[i] != 0 ? true : false;
                    if (bRet)
                        break;
                }
                // With no code set, the PTSTS_ERROR bit of printerStatus alone can still mark an
                // error.
                if (!bRet)
                    bRet = (printerStatus & CommonLocal.PTSTS_ERROR) != 0 ? true : false;

                return bRet;
            }
        }
        public int EndStatus { get { return _endStatus; } }
        /// <summary>
        /// Returns the most severe level found, checked in a fixed order. Any fatal code means
        /// restart. An ordinary code in the restart list also means restart. Any other ordinary
        /// code, or any wait code, means no restart. Otherwise there is no error.
        /// </summary>
        public ErrLevel GetErrorLevel()
        {
            for (int i = 0; i < ELEMENT_COUNT; i++)
            {
                if (_FatalError[i] != 0 || _FatalError2[i] != 0)
                    return ErrLevel.PTR_ERROR_RESTART;
            }

            bool isUsalError = false;
            for (int i = 0; i < ELEMENT_COUNT; i++)
            {
                if (_UsalError[i] != 0)
                {
                    isUsalError = true;
                    if (NeedRestartPrintToSolveErr(_UsalError[i]))
                        return ErrLevel.PTR_ERROR_RESTART;
                }
            }
            if (isUsalError)
                return ErrLevel.PTR_ERROR_NO_RESTART;

            for (int i = 0; i < ELEMENT_COUNT; i++)
            {
                if (_WaitOK[i] != 0 || _WaitOK2[i] != 0)
                    return ErrLevel.PTR_ERROR_NO_RESTART;
            }

            return ErrLevel.NO_ERROR;
        }
        private bool NeedRestartPrintToSolveErr(int err)
        {
            // The usual-error codes listed here are ranked as needing a print restart, and all
            // others are not.
            switch (err)
            {
                case 1091:
                case 1093:
                case 1096:
                case 1602:
                case 1606:
                case 1701:
                    return true;
                default:
                    return false;
            }
        }
        public bool IsPlatenMoved { get { return (printerStatus & CommonLocal.PTSTS_PLATEN_MOVED) != 0; } }
        public bool AllowPrinting {
            get
            {
                // True only when printerStatus has no bit outside PTSTS_READY. A status of zero
                // also passes, and any extra bit such as printing makes it false.
                return (printerStatus | CommonLocal.PTSTS_READY) == CommonLocal.PTSTS_READY;
            }
        }
        public bool AllowSending
        {
            get
            {
                // Allows sending when printerStatus has no bits outside PTSTS_READY, or none
                // outside PTSTS_STANDBY.
                if ((printerStatus | CommonLocal.PTSTS_READY) == CommonLocal.PTSTS_READY ||
                    (printerStatus | CommonLocal.PTSTS_STANDBY) == CommonLocal.PTSTS_STANDBY)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// A printer-side stop counts only when End Status is 1, a stop was possible, and no error
        /// is active or just resolved.
        /// </summary>
        public bool IsPrinterStop { get { return _endStatus == 1 && IsPrinterStopInProcessingPossible && !IsError && !IsErrorResolved; } }

        public Status()
        {
            // Path of the CSV that GTApi.GetStatus writes into the settings folder.
            statusCSV = CommonLocal.GetSettingDirectoryPath() + "\\status.csv";
            printerStatus = 0;
            platenStatus = 0;
            _FatalError = new ushort[ELEMENT_COUNT];
            _FatalError2 = new ushort[ELEMENT_COUNT];
            _UsalError = new ushort[ELEMENT_COUNT];
            _WaitOK = new ushort[ELEMENT_COUNT];
            _WaitOK2 = new ushort[ELEMENT_COUNT];
            _Warning = new ushort[ELEMENT_COUNT];
            CurrentFile = "";
            JobID = 0;
        }

        public ErrCode Get(string printerName)
        {
            int iRet = 0;
            // In debug mode the printer is not queried, and iRet stays 0, so the local file is
            // read.
            if (!CommonLocal.debugMode)
                iRet = GTApi.GetStatus(printerName, statusCSV, "", "");
            ErrCode ret;
            // A negative GTApi result is converted to an error code without reading the file. Zero
            // and positive results go on to parse.
            if (0 <= iRet)
            {
                lock (CommonLocal.lockObj)
                {
                    // Parsed under lockObj, so the print loop's status checks never see a
                    // half-read set of fields.
                    ret = ReadCSV();
                }
            }
            else
                return CommonLocal.ConvertGTApiErrToErrCode(iRet);

            // The event fires only when parsing succeeded.
            if (ret == ErrCode.NO_ERROR && GetStatusEvent != null)
                GetStatusEvent(this, System.EventArgs.Empty);
            return ret;
        }

        private ErrCode ReadCSV()
        {
            string path;
            if (CommonLocal.debugMode)
            {
                if (CommonLocal.GetErrorStatus)
                    path = "ErrorStatus.csv";
                else
                    path = "NormalStatus.csv";
            }
            else
                path = statusCSV;

            // A missing file returns FILE_OPEN, and all fields keep their previous values.
            if (!File.Exists(path))
                return ErrCode.FILE_OPEN;

            using (StreamReader sr = new StreamReader(path))
            {
                while (!sr.EndOfStream)
                {
                    string record = sr.ReadLine();
                    string[] recArray = record.Split(',');
                    var itemList = new List<string>();
                    itemList.AddRange(recArray);

                    // Matches the first column with its quotes included. Lines with unknown names
                    // are skipped.
                    switch (itemList.First())
                    {
                        case "\"Printer Status\"":
                            SetPrinterStatus(itemList);
                            break;
                        case "\"Platen Status\"":
                            SetPlatenStatus(itemList);
                            break;
                        case "\"Fatal Error\"":
                            SetFatalError(itemList);
                            break;
                        case "\"Fatal Error2\"":
                            SetFatalError2(itemList);
                            break;
                        case "\"Usal Error\"":
                            SetUsalError(itemList);
                            break;
                        case "\"Wait OK\"":
                            SetWaitOK(itemList);
                            break;
                        case "\"Wait OK2\"":
                            SetWaitOK2(itemList);
                            break;
                        case "\"Warning\"":
                            SetWarning(itemList);
                            break;
                        case "\"Current File\"":
                            SetCurrentFile(itemList);
                            break;
                        case "\"Current JobID\"":
                            SetCurrentJobID(itemList);
                            break;
                        case "\"End Status\"":
                            SetEndStatus(itemList);
                            break;
                        default:
                            break;
                    }
                }
            }
            return ErrCode.NO_ERROR;
        }
        private void SetPrinterStatus(List<string> lists)
        {
            // Printer, platen and job ID values are parsed as hexadecimal. The code arrays are
            // parsed as decimal.
            printerStatus = System.Convert.ToUInt32(lists[1], 16);
        }
        private void SetPlatenStatus(List<string> lists)
        {
            platenStatus = System.Convert.ToUInt32(lists[1], 16);
        }
        private void SetFatalError(List<string> lists)
        {
            // Column i goes to slot i-1. Slots past the last value on the line keep the codes from
            // earlier reads.
            for (int i = 1; i < lists.Count; i++)
                _FatalError[i - 1] = ushort.Parse(lists[i]);
        }
        private void SetFatalError2(List<string> lists)
        {
            for (int i = 1; i < lists.Count; i++)
                _FatalError2[i - 1] = ushort.Parse(lists[i]);
        }
        private void SetUsalError(List<string> lists)
        {
            for (int i = 1; i < lists.Count; i++)
                _UsalError[i - 1] = ushort.Parse(lists[i]);
        }
        private void SetWaitOK(List<string> lists)
        {
            for (int i = 1; i < lists.Count; i++)
                _WaitOK[i - 1] = ushort.Parse(lists[i]);
        }
        private void SetWaitOK2(List<string> lists)
        {
            for (int i = 1; i < lists.Count; i++)
                _WaitOK2[i - 1] = ushort.Parse(lists[i]);
        }
        private void SetWarning(List<string> lists)
        {
            for (int i = 1; i < lists.Count; i++)
                _Warning[i - 1] = ushort.Parse(lists[i]);
        }
        private void SetCurrentFile(List<string> lists)
        {
            CurrentFile = lists[1];
        }
        private void SetCurrentJobID(List<string> lists)
        {
            JobID = System.Convert.ToUInt32(lists[1], 16);
        }
        /// <summary>
        /// True when the job ID from the last status read equals sendJobID.
        /// </summary>
        public bool CheckJobID(uint sendJobID) { return JobID == sendJobID; }
        private void SetEndStatus(List<string> lists)
        {
            _endStatus = int.Parse(lists[1]);
        }
    }
}
