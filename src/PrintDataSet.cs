using System.Data;

namespace FilmPrint
{
    /// <summary>
    /// 印刷キューを保持するデータセット
    /// </summary>
    public class PrintDataSet : DataSet
    {
        public PrintDataSet()
        {
            PrintDataTable = new PrintDataTableDataTable();
            Tables.Add(PrintDataTable);
        }

        public PrintDataTableDataTable PrintDataTable { get; }

        /// <summary>
        /// One row a job. JobID is the primary key, so Rows.Find takes a job ID.
        /// </summary>
        public class PrintDataTableDataTable : DataTable
        {
            public PrintDataTableDataTable() : base("PrintDataTable")
            {
                Columns.Add("Print Data", typeof(string));
                Columns.Add("Print Num", typeof(uint));
                PrimaryKey = new[] { Columns.Add("JobID", typeof(string)) };
            }

            public DataRow AddPrintDataTableRow(string printData, uint printNum, string jobID)
            {
                return Rows.Add(printData, printNum, jobID);
            }
        }
    }
}
