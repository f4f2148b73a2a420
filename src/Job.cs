namespace FilmPrint
{
    /// <summary>
    /// 処理を行う際のパラメータまとめクラス(現状　スタック情報のみあり スタック印刷時に使用)
    /// </summary>
    public class Job
    {
        /// <summary>
        /// 処理のステータス
        /// </summary>
        private JobStatus status;

        /// <summary>
        ///　処理識別情報
        /// </summary>
        public readonly string jobID;

        /// <summary>
        /// 印刷に使用するファイル
        /// </summary>
        public readonly string fileName;

        /// <summary>
        ///　印刷するスタック数
        /// </summary>
        public readonly int printNum;

        /// <summary>
        /// 印刷が完了したスタック数
        /// </summary>
        internal int complatedNum;

        /// <summary>
        /// 印刷処理クラス コンストラクタ
        /// </summary>
        /// <param name="id">印刷識別情報</param>
        /// <param name="name">印刷ファイル名</param>
        /// <param name="num">印刷スタック数</param>
        public Job(string id, string name, int num)
        {
            // A new job starts as Waiting with no stacks completed.
            this.status = JobStatus.Waiting;
            this.jobID = id;
            this.fileName = name;
            this.printNum = num;
            this.complatedNum = 0;
        }

        /// <summary>
        /// 印刷のステータスを設定する
        /// </summary>
        /// <param name="status"></param>
        public void SetJobStatus(JobStatus status)
        {
            this.status = status;
        }

        /// <summary>
        /// 印刷が完了したスタック数をインクリメントする
        /// </summary>
        public void IncrementCompNum()
        {
            this.complatedNum++;
        }

        /// <summary>
        /// 印刷が完了したスタック数をデクリメントする
        /// </summary>
        public void DecrementCompNum()
        {
            // The count is not clamped, so it can drop below zero, and Complated then needs extra
            // increments to become true.
            this.complatedNum--;
        }

        /// <summary>
        ///　処理が完了したか判定する
        /// </summary>
        /// <returns>処理が完了した:true 未了:false</returns>
        public bool Complated()
        {
            // Uses <= so a count past printNum still reports done. A printNum of 0 or less is
            // complete before any stack is printed.
            return this.printNum <= this.complatedNum;
        }
    }
}
