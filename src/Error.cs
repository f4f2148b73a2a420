namespace FilmPrint
{
    /// <summary>
    /// エラー情報クラス
    /// </summary>
    public class Error
    {
        /// <summary>
        /// エラーの種類
        /// </summary>
        public ErrCode code;
        
        /// <summary>
        /// エラーの重要度
        /// </summary>
        public ErrLevel level;

        /// <summary>
        /// エラー情報クラス コンストラクタ
        /// </summary>
        /// <param name="code">エラーの種類</param>
        /// <param name="level">エラーの重要度</param>
        public Error(
            ErrCode code, ErrLevel level)
        {
            // Both fields stay public and writable, so code and level can be changed after
            // construction.
            this.code = code;
            this.level = level;
        }
    }
}
