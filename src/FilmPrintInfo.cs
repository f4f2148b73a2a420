/*
 * Holds the application's run state and its current error. The three transition methods set status
 * and error together: Pause and Processing reset the error to NO_ERROR, while Error stores the
 * given code and level. They write through CommonLocal.filmPrintInfo, the shared instance.
 */
namespace FilmPrint
{
    public class FilmPrintInfo
    {
        /// <summary>
        /// アプリのステータス状態。
        /// Pause、Processing、Errorを取る。
        /// </summary>
        public FilmPrintStatus appStatus;
        /// <summary>
        /// アプリのエラー状態。
        /// エラーコードと、エラーレベルを持つ。
        /// </summary>
        public Error error = new Error(ErrCode.NO_ERROR, ErrLevel.NO_ERROR);

        /// <summary>
        /// 初期化する
        /// </summary>
        public FilmPrintInfo()
        {
            // A new instance starts paused, with the NO_ERROR pair already set by the field
            // initializer.
            appStatus = FilmPrintStatus.Pause;
        }

        /// <summary>
        /// Pause状態に遷移する
        /// </summary>
        public void GoToPause()
        {

            CommonLocal.filmPrintInfo.appStatus = FilmPrintStatus.Pause;
            CommonLocal.filmPrintInfo.error.code = ErrCode.NO_ERROR;
            CommonLocal.filmPrintInfo.error.level = ErrLevel.NO_ERROR;
        }

        /// <summary>
        /// Error状態に遷移する
        /// </summary>
        public void GoToError(ErrCode code,ErrLevel level)
        {

            // Code and level are stored as given, with no check that they describe an actual
            // error.
            CommonLocal.filmPrintInfo.appStatus = FilmPrintStatus.Error;
            CommonLocal.filmPrintInfo.error.code = code;
            CommonLocal.filmPrintInfo.error.level = level;
        }

        /// <summary>
        /// Processing状態に遷移する
        /// </summary>
        public void GoToProcessing()
        {

            CommonLocal.filmPrintInfo.appStatus = FilmPrintStatus.Processing;
            CommonLocal.filmPrintInfo.error.code = ErrCode.NO_ERROR;
            CommonLocal.filmPrintInfo.error.level = ErrLevel.NO_ERROR;
        }


    }
}
