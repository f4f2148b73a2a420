/*
 * Checks, in process and without the UI, the rules that Job, Status and CommonLocal keep. Read has
 * Status parse texts written to NormalStatus.csv in a fresh temp directory: it switches the
 * process's current directory and turns on CommonLocal.debugMode, then restores both. Since both
 * settings are process-wide, the class joins the app collection so it never runs alongside
 * AppTests. Printer builds the shortest such file: a Printer Status row with hex bits, one
 * optional row and an End Status row.
 */
using System;
using System.IO;
using Xunit;

namespace FilmPrint.Tests
{
    /// <summary>The rules the jobs rest on: a job's copy count, the printer state read from the status CSV, the error codes.</summary>
    [Collection("app")]
    public class RuleTests
    {
        /// <summary>
        /// Reads each text in turn into one Status as the virtual printer's NormalStatus.csv, as
        /// successive status reads do.
        /// </summary>
        private static Status Read(params string[] texts)
        {
            // A new directory for each call, so no NormalStatus.csv from an earlier Read can be
            // picked up.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string workingDir = Directory.GetCurrentDirectory();
            bool debugMode = CommonLocal.debugMode;
            var status = new Status();
            try
            {
                Directory.SetCurrentDirectory(dir);
                // With debugMode on, Get for the virtual printer reads NormalStatus.csv from the
                // current directory, and each read is expected to return NO_ERROR.
                CommonLocal.debugMode = true;
                CommonLocal.GetErrorStatus = false;
                foreach (string text in texts)
                {
                    File.WriteAllText("NormalStatus.csv", text);
                    Assert.Equal(ErrCode.NO_ERROR, status.Get(Common.VIRTUAL_PRINTER));
                }
                // With no texts, the directory holds no file, so Get must report FILE_OPEN.
                if (texts.Length == 0)
                    Assert.Equal(ErrCode.FILE_OPEN, status.Get(Common.VIRTUAL_PRINTER));
            }
            finally
            {
                Directory.SetCurrentDirectory(workingDir);
                CommonLocal.debugMode = debugMode;
            }
            return status;
        }

        private static Status Printer(string bits, string row = "", int endStatus = 0)
        {
            // For example, Printer("24", "\"Usal Error\",1001") writes the lines "Printer
            // Status",24 then "Usal Error",1001 then "End Status",0; an empty row leaves a blank
            // line.
            return Read("\"Printer Status\"," + bits + "\n" + row + "\n\"End Status\"," + endStatus + "\n");
        }

        [Fact]
        public void JobIsCompleteOnceAllItsCopiesAreCounted()
        {
            // Two copies: the job is complete only after the second count, and taking one back
            // undoes it.
            var job = new Job("J1", "a.arxpr", 2);
            job.IncrementCompNum();
            Assert.False(job.Complated());
            job.IncrementCompNum();
            Assert.True(job.Complated());
            job.DecrementCompNum();
            Assert.False(job.Complated());
            // A job with zero copies counts as complete from the start.
            Assert.True(new Job("J2", "a.arxpr", 0).Complated());
        }

        [Fact]
        public void StatusReadsHexBitsAndKeepsWhatALaterFileLeavesOut()
        {
            // The first file sets bits 1C, Usal Error and End Status 1; the second gives only bits
            // 4. The bits become 4, while UsalError[1] stays 1091 and EndStatus stays 1.
            Status status = Read("\"Printer Status\",1C\n\"Usal Error\",0,1091\n\"End Status\",1\n", "\"Printer Status\",4\n");
            Assert.Equal(4u, status.printerStatus);
            Assert.Equal(1091, status.UsalError[1]);
            Assert.Equal(1, status.EndStatus);
        }

        [Fact]
        public void StatusGetReportsAMissingFileAndAPrinterTheApiCannotRead()
        {
            // Read with no texts checks the FILE_OPEN case.
            Read();
            bool debugMode = CommonLocal.debugMode;
            CommonLocal.debugMode = false;
            try
            {
                // With debugMode off, Get asks the printer API, and a printer name that is not
                // installed gives GET_STATUS_FAILED.
                Assert.Equal(ErrCode.GET_STATUS_FAILED, new Status().Get("Not Installed"));
            }
            finally
            {
                CommonLocal.debugMode = debugMode;
            }
        }

        [Fact]
        public void ErrorsAndTheirLevelComeFromTheErrorRowsAndTheErrorBit()
        {
            // Bits 4 with only a Warning row is no error.
            Status none = Printer("4", "\"Warning\",5");
            Assert.False(none.IsError);
            Assert.Equal(ErrLevel.NO_ERROR, none.GetErrorLevel());

            // Bits 24 differ from 4 by 0x20; that alone sets IsError but leaves the level at
            // NO_ERROR until an error row gives one.
            Status bit = Printer("24");
            Assert.True(bit.IsError);
            Assert.Equal(ErrLevel.NO_ERROR, bit.GetErrorLevel());

            // A nonzero Fatal Error2 value, or 1602 as the second Usal Error value, gives a
            // restartable error, while 1001 alone does not.
            Assert.Equal(ErrLevel.PTR_ERROR_RESTART, Printer("24", "\"Fatal Error2\",0,0,7").GetErrorLevel());
            Assert.Equal(ErrLevel.PTR_ERROR_RESTART, Printer("24", "\"Usal Error\",1001,1602").GetErrorLevel());
            Assert.Equal(ErrLevel.PTR_ERROR_NO_RESTART, Printer("24", "\"Usal Error\",1001").GetErrorLevel());
            Status wait = Printer("4", "\"Wait OK\",3");
            // A nonzero Wait OK row counts as an error even with bits 4.
            Assert.True(wait.IsError);
            Assert.Equal(ErrLevel.PTR_ERROR_NO_RESTART, wait.GetErrorLevel());
        }

        [Fact]
        public void SendingAndPrintingAreAllowedOnlyFromTheirStates()
        {
            // Bits 4 allow both sending and printing, bits 2 allow only sending, and bits C allow
            // neither.
            Status ready = Printer("4");
            Assert.True(ready.AllowSending);
            Assert.True(ready.AllowPrinting);

            Status standby = Printer("2");
            Assert.True(standby.AllowSending);
            Assert.False(standby.AllowPrinting);

            Status printing = Printer("C");
            Assert.False(printing.AllowSending);
            Assert.False(printing.AllowPrinting);
        }

        [Fact]
        public void PrinterStopNeedsEndStatusOneWhileStoppingIsPossibleAndNoError()
        {
            // End Status 1 alone is not a stop: IsPrinterStopInProcessingPossible must be set, and
            // IsErrorResolved turns it off again.
            Status stop = Printer("4", "", 1);
            Assert.False(stop.IsPrinterStop);
            stop.IsPrinterStopInProcessingPossible = true;
            Assert.True(stop.IsPrinterStop);
            stop.IsErrorResolved = true;
            Assert.False(stop.IsPrinterStop);

            // With the error bits 24, a stop is never reported, even when stopping is possible.
            Status error = Printer("24", "", 1);
            error.IsPrinterStopInProcessingPossible = true;
            Assert.False(error.IsPrinterStop);
        }

        [Fact]
        public void ApiErrorsConvertToTheProgramsCodes()
        {
            // Each printer API code listed here maps to its own program code, and 0 maps to
            // PROGRAM_ERROR.
            Assert.Equal(ErrCode.PRINT_DATA_NOT_FOUND, CommonLocal.ConvertGTApiErrToErrCode(-1801));
            Assert.Equal(ErrCode.PRINT_DATA_READ_FAILED, CommonLocal.ConvertGTApiErrToErrCode(-1805));
            Assert.Equal(ErrCode.PRINT_DATA_SEND_FAILED, CommonLocal.ConvertGTApiErrToErrCode(-1807));
            Assert.Equal(ErrCode.SFP_PRINTER_NOT_CONNECTED, CommonLocal.ConvertGTApiErrToErrCode(-2701));
            Assert.Equal(ErrCode.GET_STATUS_FAILED, CommonLocal.ConvertGTApiErrToErrCode(-2702));
            Assert.Equal(ErrCode.CONNECTION_FAILED, CommonLocal.ConvertGTApiErrToErrCode(-2901));
            Assert.Equal(ErrCode.CAN_NOT_START_PRINT, CommonLocal.ConvertGTApiErrToErrCode(-2904));
            Assert.Equal(ErrCode.PROGRAM_ERROR, CommonLocal.ConvertGTApiErrToErrCode(0));
        }

        [Fact]
        public void ErrorMessagesEndWithTheirCode()
        {
            // Each message ends with its code in parentheses; NO_ERROR falls back to ErrMsgUnknown
            // with "(0)".
            Assert.Equal(Properties.Resources.ErrMsgQueueFull + "(-11006)", CommonLocal.GetErrorMessage(ErrCode.AJ_QUEUE_FULL));
            Assert.Equal(Properties.Resources.ErrMsgNoPrinter + "(-10107)", CommonLocal.GetErrorMessage(ErrCode.GET_STATUS_FAILED));
            Assert.Equal(Properties.Resources.ErrMsgUnknown + "(0)", CommonLocal.GetErrorMessage(ErrCode.NO_ERROR));
            // This pins the exact text that ErrMsgQueueFull resolves to in the test run.
            Assert.Equal("ジョブ登録数の上限に達しました。ジョブを削除してから試してください(-11006)", CommonLocal.GetErrorMessage(ErrCode.AJ_QUEUE_FULL));
        }
    }
}
