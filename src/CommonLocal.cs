/*
 * Gathers static helpers and state shared across the application. Two path helpers build the
 * settings folder under the roaming application-data folder and its Logging subfolder, and
 * SetLogFilePath hands the settings folder to NLog as a variable. Printer API codes pass through
 * ConvertGTApiErrToErrCode into ErrCode values, and GetErrorMessage turns an ErrCode into resource
 * text with its number appended. The job log writers build one comma-joined line per job from a
 * DataRow and write it through NLog while holding lockObj. The class also holds the shared Status,
 * Monitoring and FilmPrintInfo instances, debug flags and printer status bit values.
 */
namespace FilmPrint
{
    using System;
    using System.CodeDom.Compiler;
    using System.Configuration;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using NLog;


    /// <summary>
    /// </summary>
    internal class CommonLocal
    {
        public static string GetSettingDirectoryPath()
        {
            // Appends fixed subfolders with literal backslashes, giving <roaming
            // AppData>\ExampleMaker\FilmPrint; the string is only built, and nothing here checks
            // for or creates the folder.
            var settingdir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ExampleMaker" + @"\FilmPrint";
            return settingdir;
        }

        public static string GetLogDirectoryPath()
        {
            // Derived from the settings folder on each call, so the log folder is always its
            // Logging subfolder, e.g. <roaming AppData>\ExampleMaker\FilmPrint\Logging.
            var logdir = CommonLocal.GetSettingDirectoryPath() + @"\Logging";
            return logdir;
        }

        /// <summary>
        /// GT Apiエラーの判定
        /// </summary>
        /// <param name="code">GTApiエラーコード</param>
        /// <returns>FilmPrint内部で定義するエラーコード</returns>
        public static ErrCode ConvertGTApiErrToErrCode(Int32 code)
        {
            ErrCode err;
            // Several API codes collapse onto one ErrCode, so the raw number is no longer
            // recoverable from the result.
            switch (code)
            {
                case -1801:
                    err = ErrCode.PRINT_DATA_NOT_FOUND;
                    break;
                case -1805:
                    err = ErrCode.PRINT_DATA_READ_FAILED;
                    break;
                case -1806:
                case -1807:
                    err = ErrCode.PRINT_DATA_SEND_FAILED;
                    break;
                case -2701:
                    err = ErrCode.SFP_PRINTER_NOT_CONNECTED;
                    break;
                case -2703:
                case -2702:
                    err = ErrCode.GET_STATUS_FAILED;
                    break;
                // These eight codes all become CONNECTION_FAILED.
                case -1802:
                case -1803:
                case -1804:
                case -1808:
                case -1809:
                case -2901:
                case -2902:
                case -2903:
                    err = ErrCode.CONNECTION_FAILED;
                    break;
                case -2904:
                    err = ErrCode.CAN_NOT_START_PRINT;
                    break;
                // Any code not listed, including 0, becomes PROGRAM_ERROR, so a success value
                // passed here does not yield NO_ERROR. Traced: -2703 gives GET_STATUS_FAILED,
                // which GetErrorMessage shows with the no-printer text.
                default:
                    err = ErrCode.PROGRAM_ERROR;
                    break;
            }

            return err;
        }

        /// <summary>
        /// エラーコードに基づきエラーメッセージを生成する。
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string GetErrorMessage(ErrCode code)
        {
            // Starts empty, receives exactly one resource text from the switch, then the numeric
            // suffix below.
            var message = "";
            switch (code)
            {
                case ErrCode.NO_PRINT_DATA:
                    message += FilmPrint.Properties.Resources.ErrMsgNoPrintData;
                    break;
                case ErrCode.NO_SELECTED_PRINTER:
                    message += FilmPrint.Properties.Resources.ErrMsgNoSelectedPrinter;
                    break;
                case ErrCode.IS_ERROR:
                    message += FilmPrint.Properties.Resources.ErrMsgPrinterError;
                    break;
                case ErrCode.IS_INITIALIZING:
                    message += FilmPrint.Properties.Resources.ErrMsgInitializing;
                    break;
                // GET_STATUS_FAILED shares the no-printer text with NO_PRINTER; the similarly
                // named SFP_GET_STATUS_FAILD further down has its own text.
                case ErrCode.GET_STATUS_FAILED:
                case ErrCode.NO_PRINTER:
                    message += FilmPrint.Properties.Resources.ErrMsgNoPrinter;
                    break;
                case ErrCode.APP_ALREADY_LAUNCHED:
                    message += FilmPrint.Properties.Resources.ErrMsgAlreadyLaunched;
                    break;
                case ErrCode.PRINT_DATA_NOT_FOUND:
                    message += FilmPrint.Properties.Resources.ErrMsgPrintDataNotFound;
                    break;
                case ErrCode.NO_PRINT_NUM:
                    message += FilmPrint.Properties.Resources.ErrMsgNoPrintNum;
                    break;
                case ErrCode.SFP_GET_STATUS_FAILD:
                    message += FilmPrint.Properties.Resources.ErrMsgGetStatusFailed;
                    break;
                case ErrCode.AJ_QUEUE_FULL:
                    message += FilmPrint.Properties.Resources.ErrMsgQueueFull;
                    break;
                case ErrCode.SFP_ALREADY_PROCESSING:
                    message += FilmPrint.Properties.Resources.ErrMsgAlreadyProcessing;
                    break;
                case ErrCode.DJ_PROCESSING:
                case ErrCode.CJ_PROCESSING:
                    message += FilmPrint.Properties.Resources.ErrMsgProcessing;
                    break;
                case ErrCode.SFP_UNSUPPORTED:
                    message += FilmPrint.Properties.Resources.ErrMsgUnsupported;
                    break;
                case ErrCode.PFP_MACHINE_CANCELED:
                    message += FilmPrint.Properties.Resources.ErrMsgPrinterStop;
                    break;
                // Codes without a case, such as CONNECTION_FAILED, CAN_NOT_START_PRINT and
                // PROGRAM_ERROR from ConvertGTApiErrToErrCode, land here and show the
                // unknown-error text.
                default:
                    message += FilmPrint.Properties.Resources.ErrMsgUnknown;
                    break;
            }

            // The enum's integer value is appended in parentheses so codes that share a text stay
            // distinguishable; an ErrCode whose value is 12 would end in "(12)".
            message += "(" + ((int)code).ToString() + ")";

            return message;
        }



        /// <summary>
        /// 設定ディレクトリのパスをログ設定の変数に登録する
        /// </summary>
        public static void SetLogFilePath()
        {

            // Registers the settings folder as the NLog variable settingDir, so targets whose
            // layouts use that variable resolve under this folder.
            logger.Factory.Configuration.Variables.Add("settingDir", GetSettingDirectoryPath());
            // Existing loggers, including the static one in this class, are reconfigured so they
            // pick up the changed configuration.
            logger.Factory.ReconfigExistingLoggers();

        }


        /// <summary>
        /// ログに書き込む
        /// </summary>
        /// <param name="eventDescription"></param>
        public static void LogEvent(string eventDescription)
        {

            // Writes at Info level; whether and where the line lands depends on the NLog
            // configuration.
            logger.Info(eventDescription);

        }

        /// <summary>
        /// ログ情報を作成する。
        /// </summary>
        /// <param name="reason">
        /// ログの削除理由
        /// </param>
        /// <param name="jobID">
        /// Job ID
        /// </param>
        /// <param name="fileName">
        /// ファイル名
        /// </param>
        /// <param name="printNum">
        /// 印刷総数
        /// </param>
        /// <param name="complated">
        /// 印刷枚数
        /// </param>
        /// <returns></returns>
        public static string CreateLogInfo(string reason, string jobID, string fileName, string printNum, string complated)
        {

            // Fields are joined in the order reason, job ID, file name, total, completed, without
            // quoting or escaping, e.g. "Deleted,J1,a.prn,5,2".
            string row = reason + "," + jobID + "," + fileName + "," + printNum + "," + complated;

            return row;
        }

        /// <summary>
        /// ログファイルに書き込む
        /// </summary>
        /// <param name="row">
        /// Job情報が入ったテーブルの１行</param>
        /// <param name="current">
        /// Job情報
        /// </param>
        public static void WriteDeleteLog(DataRow row, Job current)
        {
            string complated = "";

            // The completed count comes from the current job only when it is the job in this row;
            // for any other row, or when current is null, 0 is logged.
            if (current != null && current.jobID == (string)row["JobID"])
            {
                complated = Convert.ToString(current.complatedNum);
            }
            else
            {
                complated = Convert.ToString(0);
            }

            // JobID and Print Data are cast to string, so those columns must hold strings and a
            // DBNull there makes the cast throw; Print Num goes through Convert.ToString and may
            // be any type.
            var rowResult = CommonLocal.CreateLogInfo(JobStatus.Deleted.ToString(),
                                        (string)row["JobID"],
                                        (string)row["Print Data"],
                                        Convert.ToString(row["Print Num"]),
                                        complated);

            // Holding lockObj makes this write wait for the finish log and any other code locking
            // the same object.
            lock (lockObj)
            {
                CommonLocal.LogEvent(rowResult);
            }
        }

        /// <summary>
        /// ログファイルに書き込む
        /// </summary>
        /// <param name="row">
        /// Job情報が入ったテーブルの１行
        /// </param>
        public static void WriteFinishLog(DataRow row)
        {
            // A finished job logs its total as the completed count, so a row with Print Num 3
            // yields "Finished,<JobID>,<Print Data>,3,3".
            string complated = Convert.ToString(row["Print Num"]);

            var rowResult = CommonLocal.CreateLogInfo(JobStatus.Finished.ToString(),
                                        (string)row["JobID"],
                                        (string)row["Print Data"],
                                        Convert.ToString(row["Print Num"]),
                                        complated);

            lock (lockObj)
            {
                //ログ２：ログファイルに書き込む
                CommonLocal.LogEvent(rowResult);
            }
        }
        // <summary>
        /// Jobのステータスを管理する変数
        /// </summary>
        internal static readonly Status status = new Status();

        // <summary>
        /// プリンタ状態を保持する
        /// </summary>
        internal static readonly Monitoring monitoring = new Monitoring();

        // <summary>
        /// FilmPrintのステータスとエラー状態を保持する
        /// </summary>
        internal static readonly FilmPrintInfo filmPrintInfo = new FilmPrintInfo();

        // <summary>
        /// ファイルを書き込みの排他制御の為に定義したオブジェクト
        /// </summary>
        public static object lockObj = new object();

        /// <summary>
        /// DebugEnableにするかどうか
        /// </summary>
        public static bool debugMode = false;

        /// <summary>
        /// 仮想プリンタの状態を取得するか否か
        /// </summary>
        public static bool GetErrorStatus = false;

        /// <summary>
        ///  初期化中を示すビットが立った状態
        /// </summary>
        public static readonly uint PTSTS_INITIALIZING = 1;
        /// <summary>
        /// 待機中状態を示すビットが立った状態
        /// </summary>
        public static readonly uint PTSTS_STANDBY = 2;
        /// <summary>
        /// 印字指示待ち状態を示すビットが立った状態
        /// </summary>
        public static readonly uint PTSTS_READY = 4;
        /// <summary>
        /// 印字中状態を示すビットが立った状態
        /// </summary>
        public static readonly uint PTSTS_PRINTING = 8;
        /// <summary>
        /// メニュー画面状態を示すビットが立った状態
        /// </summary>
        public static readonly uint PTSTS_MENU = 16;
        /// <summary>
        /// エラーを検知した状態を示すビットが立った状態
        /// </summary>
        public static readonly uint PTSTS_ERROR =32;
        /// <summary>
        /// フィルムガイドからプラテンローラーが軸送り出しされた状態を示すビットが立った状態
        /// </summary>
        public static readonly uint PTSTS_PLATEN_MOVED=64;

        /// <summary>
        /// Class logger used by LogEvent; SetLogFilePath reconfigures it through its factory.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

    }

}
