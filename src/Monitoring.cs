/*
 * Polls one printer's status on a background task about every half second, keeping a flag that
 * tells callers whether status has been read and an error record they can query. Start stores the
 * printer name, sets the loop flag and launches Fetching through GetStatus; Stop clears the flag
 * and blocks until that task ends. On a failed read, Fetching re-checks the connection before
 * reporting through the callback and leaving the loop.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace FilmPrint
{
    /// <summary>
    /// センサ監視クラス
    /// </summary>
    class Monitoring
    {
        private static readonly int RETRY_NUM = 5;          // リトライ回数（ある程度の値になった場合はエラーとする) 
        private static readonly int span = 500;             // 情報取得間隔[msec]
        /// <summary>
        /// IsConnected sleeps one second per try, so a lost connection is declared after about 30
        /// seconds.
        /// </summary>
        private const int RetryGetStatusCount = 30;         // 接続確認のリトライ回数
        private Task stsTask;
        private Error monitoringErr = new Error(ErrCode.NO_ERROR, ErrLevel.APP_ERROR);

        private bool getStatus;
        private string printer;

        public Monitoring()
        {
            getStatus = false;
            printer = "";
        }

        public void Start(string printer, Action<ErrCode> showErrMessage)
        {
            getStatus = true;
            this.printer = printer;
            GetStatus(showErrMessage);        // 情報取得スタート
        }

        public void Stop()
        {
            doMonitor = false;
            if (getStatus)
            {
                // getStatus is the loop condition; clearing it lets the loop leave after its
                // current delay or retry, which WaitTaskEnd waits for.
                getStatus = false;
                // Can block for up to about 30 seconds when the task is inside IsConnected, which
                // does not check getStatus.
                WaitTaskEnd();
                // A read that ended meanwhile set it again.
                doMonitor = false;
            }
        }
        
        /// <summary>
        /// 監視情報が取得済みか
        /// </summary>
        private bool doMonitor;
        /// <summary>
        /// 監視情報が取得済みか
        /// </summary>
        public bool StatusComplated()
        {
            return doMonitor;
        }

        /// <summary>
        /// 監視エラー情報を取得する
        /// </summary>
        public Error GetMonitoringError()
        {
            return monitoringErr;
        }

        // 情報取得開始
        private void GetStatus(Action<ErrCode> showErrMessage)
        {
			// Task.Run returns at once; the task is kept so Stop can wait for it.
			stsTask = Task.Run(() => Fetching(showErrMessage));
        }

        // センサ一情報取得中
        private async Task Fetching(Action<ErrCode> showErrMessage)
        {
            int errCnt = 0;
            // The first read comes before the loop, so on success StatusComplated turns true and
            // the error record is cleared before any delay.
            ErrCode err = CommonLocal.status.Get(printer);
            if (err != ErrCode.NO_ERROR)
            {
                doMonitor = false;
                errCnt++;
                if (errCnt >= RETRY_NUM)
                {
                    Stop();                                                 // 監視一時終了
                    monitoringErr.code = err;
                    monitoringErr.level = ErrLevel.APP_ERROR;
                }
            }
            else
            {
                doMonitor = true;
                monitoringErr.code = ErrCode.NO_ERROR;
                monitoringErr.level = ErrLevel.NO_ERROR;
            }
            // Read once, so every iteration compares the current end status with the value from
            // before the loop; a start value of 0 sets the flag on the first iteration.
            int oldEndStatus = CommonLocal.status.EndStatus;
            while (getStatus)
            {
                err = CommonLocal.status.Get(printer);
                // Set even when the read failed, so StatusComplated reports true until the failure
                // branch below clears it.
                doMonitor = true;
                
                if (!CommonLocal.status.IsPrinterStopInProcessingPossible)
                {
                    // Initializing,Standby ⇒ Ready,Error ,Ready,Error ⇒ Ready,Error
                    if ((oldEndStatus == 0) || 
                        (oldEndStatus == 1 && CommonLocal.status.EndStatus == 0))
                    {
                        CommonLocal.status.IsPrinterStopInProcessingPossible = true;
                    }
                }

                if (err == ErrCode.GET_STATUS_FAILED)
                {
                    if (IsConnected() == true)
                    {
                        // Skips the delay, so the next read follows right after the successful
                        // reconnect check.
                        continue;
                    }

                    // doMonitoringをfalseにして監視を止める。
                    doMonitor = false;

                    // Runs on the background task's thread, not the UI thread.
                    showErrMessage(err);
                    break;
                }
                await Task.Delay(span);
            }
        }

        private bool IsConnected()
        {
            // Each try sleeps first, so even an immediate reconnect holds the polling thread for
            // one second.
            for (int i = 0; i < RetryGetStatusCount; i++)
            {
                Thread.Sleep(1000);//リトライ間隔、インターバル
                if (CommonLocal.status.Get(printer) != ErrCode.GET_STATUS_FAILED)
                {
                    return true;
                }
            }
            return false;
        }

        private void WaitTaskEnd()
        {
            stsTask.Wait();
        }
    }
}
