namespace FilmPrint
{
    /// <summary>
    /// Result codes returned by each command. Zero is success and every failure is negative; each
    /// command owns its own band of a thousand, and its catch-all code ends in 999.
    /// </summary>
    public enum ErrCode
    {
        NO_ERROR = 0,

        //  アプリケーションエラー

        PROGRAM_ERROR = -10000, //  プログラム自身のバグ
        /// <summary>
        /// Codes from -10000 through -10999 are general faults that can come back from any command.
        /// </summary>
        NO_COMMAND = -10001, //     コマンドがない
        INVALID_COMMAND = -10002, //    不正なコマンド
        NO_OPTION = -10003, //  オプションがない
        /// <summary>
        /// This has its own value, separate from INVALID_COMMAND, so callers can tell the two cases
        /// apart by number.
        /// </summary>
        INVALID_COMMAND_2 = -10004, //  不正なコマンド
        APP_NOT_LAUNCH = -10005, // アプリケーションの起動シーケンス中
        FILE_OPEN = -10100, //      設定ファイル作成失敗
        NO_SELECTED_PRINTER = -10101,    //     プリンタが選択されていない
        NO_PRINT_NUM = -10102, //   紙焼き枚数０
        PRINT_DATA_NOT_FOUND = -10103, //   指定の印刷データが見つからない
        IS_ERROR = -10104, //   エラー出力中
        IS_INITIALIZING = -10105, //    初期化中
        NO_PRINTER = -10106, //     プリンタが が見つからない
        GET_STATUS_FAILED = -10107, //  プリンター情報取得失敗
        CONNECTION_FAILED = -10108, //  プリンター接続失敗
        PRINT_DATA_READ_FAILED = -10109, //  印刷データ読み込み失敗
        PRINT_DATA_SEND_FAILED = -10110, //  印刷データ送信失敗
        CAN_NOT_START_PRINT = -10111,  //    印刷開始が受け付けられない
        NO_PRINT_DATA = -10112, //  前回の印刷データがない
        APP_ALREADY_LAUNCHED = -10113, //    他のインスタンスが実行中
        DISPLAYED_APP_ERROR = -10114, // 全画面表示アプリでのエラー発生中

        //  ジョブ一覧表示エラー

        AJ_INVALID_OPTION = -11000, //      不正なオプション
        AJ_NO_A_OPTION = -11001, //     -a のオプション値がない
        AJ_PRINT_DATA_NOT_FOUND = -11002, //    指定の印刷データが見つからない
        AJ_INVALID_PRINT_DATA = -11003, //  印刷データが不正
        AJ_NO_Q_OPTION = -11004, //     ステータスファイル名(-q)の指定がない
        AJ_NOT_INTEGER = -11005, //     紙焼き部数は整数ではない
        AJ_QUEUE_FULL = -11006, //  キューがいっぱい
        /// <summary>
        /// Raised when the combined print count for the submitted data exceeds the limit stated in
        /// the comment.
        /// </summary>
        AJ_OVER_PRINT_NUM = -11007, //  印刷枚数の合計が７本／Ｔｘ以内に収まらない
        AJ_ERROR_OCCURED = -11008, //   フィルム紙焼き装置のエラー発生中のため実行不可能
        AJ_UNKNOWN_ERROR = -11999, //   その他のエラー

        //  ジョブ取消しエラー

        CJ_INVALID_OPTION = -12000, //      不正なオプション
        /// <summary>
        /// Codes from -12000 are for job cancellation.
        /// </summary>
        CJ_PROCESSING = -12001, //  既に施行中
        CJ_UNKNOWN_ERROR = -12999, //   その他のエラー

        //  プリンター状態取得エラー

        SFP_INVALID_OPTION = -13000, //      不正なオプション
        /// <summary>
        /// Codes from -13000 are for the printer status query.
        /// </summary>
        SFP_NO_P_OPTION = -13001, //    入力ファイル名(-p)が指定されていない
        SFP_PRINTER_NOT_FOUND = -13002, //  プリンタがみつからない
        SFP_PRINTER_NOT_CONNECTED = -13003, //  プリンタが追加されていないまたはＯＦＦである
        SFP_GET_STATUS_FAILD = -13004, //   プリンタの情報が取得できない
        SFP_ALREADY_PROCESSING = -13005, // 既に施行中（新しい印刷が開始されていない）
        SFP_IS_ERROR = -13006, //   エラー状態にある（エラー記録にれている）
        SFP_UNSUPPORTED = -13007, //    サポートしていないのに情報の取得を要求された
        SFP_UNKNOWN_ERROR = -13999, //  その他のエラー

        //  プリンター終了状態取得エラー

        PFP_INVALID_OPTION = -14000, //      不正なオプション
        /// <summary>
        /// Codes from -14000 are for the end-state query on a printer, which is only valid while
        /// the printer is working.
        /// </summary>
        PFP_NOT_PROCESSING = -14001, //  稼働中でないのに終了状態の取得が呼び出された
        PFP_MACHINE_CANCELED = -14002, //    オペレータが取消し
        PFP_UNKNOWN_ERROR = -14999, //  その他のエラー

        //  印刷データ削除エラー

        DJ_INVALID_OPTION = -15000, //  オプションが不正
        /// <summary>
        /// Codes from -15000 are for print data deletion. A job that is running cannot be deleted.
        /// </summary>
        DJ_NO_J_OPTION = -15001, //  ジョブIDを削除する場合に-Jオプションがない
        DJ_NO_JOB_ID = -15002, //   指定されたジョブIDがない
        DJ_NOT_FOUND = -15003, //   指定されたジョブが見つからない
        DJ_PROCESSING = -15004, //  実行中ジョブは削除できない
        DJ_UNKNOWN_ERROR = -15999, //   その他のエラー

        //  印刷データ詳細状態表示
        GFPS_INVALID_OPTION = -16000, //      不正なオプション
        /// <summary>
        /// Codes from -16000 cover the print data detail query with -qs, -17000 the job detail
        /// query with -j and -js, -18000 the print status list with -ql, and -19000 the print list
        /// with -l.
        /// </summary>
        GFPS_NO_QS_OPTION = -16001, //  ジョブ状態ファイル名(-qs)の指定がない
        GFPS_NO_STATUS_PATH = -16002, //    -qsに指定したジョブ状態ファイル名が空白
        GFPS_INVALID_STATUS_PATH = -16003, //   -qsに指定したジョブ状態ファイルがネットワーク共有でない、または不存在
        GFPS_CANNOT_ACCESS = -16004, // -qsに指定したジョブ状態ファイルにアクセスできない
        GFPS_UNKNOWN_ERROR = -16999, //  その他のエラー

        //  ジョブ詳細状態表示
        GJS_INVALID_OPTION = -17000, //      不正なオプション
        GJS_NO_J_OPTION = -17001, //    ジョブID指定の-jが指定されていない
        GJS_NO_JOB_ID = -17002, //  -jに指定したジョブIDがない
        GJS_NO_JS_OPTION = -17003, //   ジョブ状態ファイル名(-js)の指定がない
        GJS_NO_STATUS_PATH = -17004, // -jsに指定したジョブ状態ファイル名が空白
        GJS_INVALID_STATUS_PATH = -17005, //    -jsに指定したジョブ状態ファイルがネットワーク共有でない、または不存在
        GJS_JOB_NOT_FOUND = -17006, //  -jsに指定したジョブ状態ファイルに記載されているジョブがこのPCにない
        GJS_CANNOT_ACCESS = -17007, //  -jsに指定したジョブ状態ファイルにアクセスできない
        GJS_UNKNOWN_ERROR = -17999, //  その他のエラー

        //  印刷状況一覧取得
        GQ_INVALID_OPTION = -18000, //      不正なオプション
        GQ_NO_QL_OPTION = -18001, //    印刷状況一覧(-ql)の指定がない
        GQ_NO_STATUS_PATH = -18002, //  -qlに指定したジョブ状態ファイル名が空白
        GQ_INVALID_STATUS_PATH = -18003, //     -qlに指定したジョブ状態ファイルがネットワーク共有でない、または不存在
        GQ_CANNOT_ACCESS = -18004, //   -qlに指定したジョブ状態ファイルにアクセスできない
        GQ_UNKNOWN_ERROR = -18999, //   その他のエラー

        //  印刷リスト一覧取得
        GL_INVALID_OPTION = -19000, //      不正なオプション
        GL_NO_L_OPTION = -19001, //     印刷リスト一覧(-l)の指定がない
        GL_NO_STATUS_PATH = -19002, //  -lに指定した印刷リスト一覧のフォルダが空白または不存在
        GL_INVALID_STATUS_PATH = -19003, //     -lに指定したフォルダがネットワーク共有でない、または不存在
        GL_CANNOT_ACCESS = -19004, //   -lに指定したフォルダにアクセスできない
        GL_UNKNOWN_ERROR = -19999, //   その他のエラー
    }
}
