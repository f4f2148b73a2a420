namespace FilmPrint
{
    /// <summary>
    /// The values rise with severity, so a numeric comparison ranks errors from none to fatal.
    /// </summary>
    public enum ErrLevel
    {
        NO_ERROR = 0,
        PTR_ERROR_RESTART = 1,    //  プリンタエラーで自動再印刷したならば復帰する
        PTR_ERROR_NO_RESTART = 2,    //  プリンタエラーで自動再印刷できなかったので復帰は不可能
        APP_ERROR = 3,   //  アプリケーションプログラムの致命的エラー
    }

    /// <summary>
    /// Unknown is zero, so an unset value reads as Unknown.
    /// </summary>
    public enum GtType {
        Unknown = 0,
        GTXpro = 1,
        Dummy = 2,
    }

    /// <summary>
    /// Zero is Waiting, so a default value reads as a job that has not started.
    /// </summary>
    public enum JobStatus {
        Waiting=0,   //  印刷前
        Printing=1,  //  印刷中
        Error=2, //  エラー
        Finished=3,  //  終了
        Deleted=4,   //  削除
    }

    /// <summary>
    /// A job's state as GetJobStatus reports it to remote callers, numbered in JobStatus's order.
    /// </summary>
    public enum JobRunStatus {
        Waiting=0,   //  印刷前
        Processing=1,    //  印刷処理中
        Error=2, //  エラー
        Finished=3,  //  終了
        Printing=4,  //  印刷中
    }

    public enum FilmPrintStatus
    {
        Pause = 0,   //  一時停止中
        Processing = 1,  //  印刷処理中
        Error = 2,   //  エラー発生中
    }

    public enum Operation
    {
        Send = 0,    //  露光データ受信
        Print = 1,   //  印刷
    }
}
