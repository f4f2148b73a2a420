/*
 * Drives the running program end to end through the shared App fixture. Each test reaches Form1's
 * controls on its UI thread, calls RemoteFilmPrint over IPC, and checks the grid rows, the printer
 * list, the status text box, the remote status string and the job log. The constructor calls Idle
 * before every test, so each one starts paused with an empty queue and a freshly searched printer
 * list. Some tests open the Debug and MonitoringStatus windows with key presses sent through
 * xdotool, and some read or hook CommonLocal statics directly, since the program runs in the test
 * process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace FilmPrint.Tests
{
    /// <summary>Runs the tests by name, the close test last, since it ends the program.</summary>
    public class CloseLastOrderer : ITestCaseOrderer
    {
        /// <summary>
        /// false sorts before true, so every method whose name starts with Close runs after all the
        /// others, and each group is ordered by method name; the close test ends the UI thread the
        /// whole collection shares.
        /// </summary>
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
        {
            // For example, CloseStopsMonitoringAndLogsTheQueueDeleted comes after
            // VirtualPrinterPrintsAJobAndLogsItFinished even though C sorts before V.
            return testCases.OrderBy(t => t.TestMethod.Method.Name.StartsWith("Close")).ThenBy(t => t.TestMethod.Method.Name);
        }
    }

    /// <summary>The program's jobs, through Form1 as Program starts it and RemoteFilmPrint as a remote caller drives it.</summary>
    [Collection("app")]
    [TestCaseOrderer("FilmPrint.Tests.CloseLastOrderer", "FilmPrint.Tests")]
    public class AppTests
    {
        /// <summary>
        /// The one fixture instance that every test in the app collection shares; tests in a
        /// collection run one at a time, so whatever one test leaves behind is cleared by the next
        /// constructor.
        /// </summary>
        private readonly App app;

        public AppTests(App app)
        {
            this.app = app;
            // xUnit builds a new AppTests for each test case, so this Idle call runs before every
            // test.
            app.Idle();
        }

        /// <summary>
        /// Each grid row becomes its cell values joined by commas, read on the UI thread; with the
        /// grid's columns this gives job ID, print data path and copies, e.g. "id,path,2".
        /// </summary>
        private string[] Rows()
        {
            return app.Ui(() => app.Control<DataGridView>("DataGridViewPrintJobs").Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join(",", r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)))).ToArray());
        }

        /// <summary>
        /// The printer combo box items as strings, read on the UI thread because the fixture makes
        /// cross-thread control access throw.
        /// </summary>
        private string[] Printers()
        {
            return app.Ui(() => app.Control<ComboBox>("ComboBoxPrinters").Items.Cast<string>().ToArray());
        }

        [Fact]
        public void StartOpensOneInstanceWithItsSettingsFolderAndRemoteObject()
        {
            Assert.True(Directory.Exists(Path.Combine(app.Dir, "ExampleMaker", "FilmPrint")));
            // "0,,0" is the status an idle program reports with nothing queued.
            Assert.Equal("0,,0", app.Status());

            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FilmPrint.exe");
            // A second instance started while this one runs is expected to show a window titled
            // ErrMsgTitle and still be running at that point; it is killed in finally so it never
            // outlives the test.
            using (var second = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", exe) { UseShellExecute = false }))
            {
                try
                {
                    // xdotool prints the name of every window matching "." on its own line, so the
                    // split lines are compared whole against the title.
                    App.WaitFor(() => App.Xdotool("search --name . getwindowname %@").Split('\n').Contains(Properties.Resources.ErrMsgTitle));
                    Assert.False(second.HasExited);
                }
                finally
                {
                    second.Kill();
                }
            }
        }

        [Fact]
        public void PrinterListKeepsRollPrintersButNotFileOutput()
        {
            // The fixture installs four printers; only "Roll Printer A" and "Roll Printer B" are
            // listed, in that order, and the first is selected.
            Assert.Equal(new[] { "Roll Printer A", "Roll Printer B" }, Printers());
            Assert.Equal("Roll Printer A", app.Ui(() => app.Control<ComboBox>("ComboBoxPrinters").SelectedItem));

            App.WithPrinters("Sheet Printer;Roll Printer B", () =>
            {
                // The list is only rebuilt by a search, so ButtonSearch is clicked after the
                // printers change.
                app.Ui(() => app.Control<Button>("ButtonSearch").PerformClick());
                Assert.Equal(new[] { "Roll Printer B" }, Printers());
            });
        }

        [Fact]
        public void AddJobQueuesARowAndRefusesWhatItCannotPrint()
        {
            string data = app.NewData();
            string id = "";
            // The new job's ID comes back through the ref argument, and the row reads "id,path,2".
            Assert.Equal(0, app.Remote.AddJob(data, 2, ref id));
            Assert.Equal(new[] { id + "," + data + ",2" }, Rows());

            string none = "";
            Assert.Equal((int)ErrCode.PRINT_DATA_NOT_FOUND, app.Remote.AddJob(Path.Combine(app.Dir, "missing.arxpr"), 1, ref none));
            Assert.Equal((int)ErrCode.AJ_INVALID_PRINT_DATA, app.Remote.AddJob(app.NewData(".txt"), 1, ref none));
            // Zero copies and 1001 copies are both refused, so the accepted range is checked at
            // each end.
            Assert.Equal((int)ErrCode.NO_PRINT_NUM, app.Remote.AddJob(data, 0, ref none));
            Assert.Equal((int)ErrCode.AJ_OVER_PRINT_NUM, app.Remote.AddJob(data, 1001, ref none));
            // One job is already queued, so 99 more fill the queue to 100 and the 101st is refused
            // with AJ_QUEUE_FULL.
            for (int i = 1; i < 100; i++)
                Assert.Equal(0, app.Remote.AddJob(data, 1, ref none));
            Assert.Equal((int)ErrCode.AJ_QUEUE_FULL, app.Remote.AddJob(data, 1, ref none));
            Assert.Equal(100, Rows().Length);
        }

        [Fact]
        public void AddDialogAddsTheFileWithItsCopiesAndRefusesAnEmptyFile()
        {
            // ClickLater posts the click, since the dialog is modal and an Invoke would block
            // until it closed.
            app.ClickLater(app.Form, "ButtonAdd");
            RegisterJob dialog = App.OpenForm<RegisterJob>();

            app.ClickLater(dialog, "ButtonAdd");
            // With an empty file name the dialog shows the error box and stays open after the box
            // is closed.
            Assert.Contains(Properties.Resources.ErrMsgNoPrintData, App.CloseMessageBox());
            Assert.True(dialog.Visible);

            string data = app.NewData();
            // The dialog's fields are set on its own thread, then Add is posted and the row is
            // awaited because the click runs asynchronously.
            dialog.Invoke((MethodInvoker)(() =>
            {
                dialog.TextBoxFileName.Text = data;
                dialog.NumericUpDownPrintNum.Value = 3;
            }));
            app.ClickLater(dialog, "ButtonAdd");
            App.WaitFor(() => Rows().Length == 1);
            // The row ends with the path and the 3 copies taken from NumericUpDownPrintNum.
            Assert.EndsWith("," + data + ",3", Rows()[0]);
        }

        [Fact]
        public void DroppingOneFileOnTheGridOpensTheDialogWithTheFile()
        {
            string data = app.NewData();
            // A FileDrop data object holding one path, as a dragged file gives.
            var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { data }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All);
            var grid = app.Ui(() => app.Control<DataGridView>("DataGridViewPrintJobs"));
            // OnDragDrop is protected on Control, so it is reached by reflection and posted with
            // BeginInvoke, because the handler opens the modal RegisterJob dialog.
            var onDragDrop = typeof(Control).GetMethod("OnDragDrop", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            app.Form.BeginInvoke((MethodInvoker)(() => onDragDrop.Invoke(grid, new object[] { drop })));

            RegisterJob dialog = App.OpenForm<RegisterJob>();
            Assert.Equal(data, (string)dialog.Invoke((Func<string>)(() => dialog.TextBoxFileName.Text)));
            app.ClickLater(dialog, "ButtonAdd");
            App.WaitFor(() => Rows().Length == 1);
            // Without any change in the dialog, the job is queued with 1 copy.
            Assert.EndsWith("," + data + ",1", Rows()[0]);
        }

        [Fact]
        public void DeleteRemovesTheSelectedRowOrElseTheFirstAndLogsItDeletedButNotWhilePrinting()
        {
            string first = app.AddJob(1);
            string second = app.AddJob(2);
            var grid = app.Ui(() => app.Control<DataGridView>("DataGridViewPrintJobs"));
            // As a click on the row's header does: the row is selected, the current cell stays.
            app.Ui(() => grid.Rows[1].Selected = true);
            app.Ui(() => app.Control<Button>("ButtonDelete").PerformClick());
            // Rows were [first, second]; deleting the selected row leaves only first, and second
            // is logged Deleted and is no longer known remotely.
            Assert.Single(Rows());
            Assert.StartsWith(first + ",", Rows()[0]);
            Assert.Contains("Deleted," + second + ",", app.Log());
            Assert.Equal((int)ErrCode.DJ_NOT_FOUND, app.Remote.DeleteJob(second));

            string third = app.AddJob(3);
            // With nothing selected, Delete takes the first row: rows were [first, third], so
            // third remains.
            app.Ui(grid.ClearSelection);
            app.Ui(() => app.Control<Button>("ButtonDelete").PerformClick());
            Assert.Single(Rows());
            Assert.StartsWith(third + ",", Rows()[0]);
            Assert.Contains("Deleted," + first + ",", app.Log());
            // The form stays open after a delete with no selection.
            Assert.True(app.Ui(() => app.Form.Visible));

            Assert.Equal(0, app.Remote.StartFilmPrint("Roll Printer A"));
            // Once a run has started, the queued job cannot be deleted remotely.
            Assert.Equal((int)ErrCode.DJ_PROCESSING, app.Remote.DeleteJob(third));
        }

        [Fact]
        public void ClearLogsEveryRowDeletedAndPauses()
        {
            string first = app.AddJob(1);
            string second = app.AddJob(3);
            // Clearing logs each queued job as Deleted, and the status returns to the idle "0,,0"
            // with Pause shown.
            app.Ui(() => app.Control<Button>("ButtonClearJob").PerformClick());
            Assert.Empty(Rows());
            string log = app.Log();
            Assert.Contains("Deleted," + first + ",", log);
            Assert.Contains("Deleted," + second + ",", log);
            Assert.Equal("0,,0", app.Status());
            Assert.Equal("Pause", app.StatusBox());
        }

        [Fact]
        public void PrintPrintsEachJobsCopiesInTurnAndLogsThemFinished()
        {
            string first = app.AddJob(2);
            string second = app.AddJob(1);
            // A remote start that fails gives the buttons back: the listed printer is gone.
            App.WithPrinters("Sheet Printer", () =>
                Assert.Equal((int)ErrCode.GET_STATUS_FAILED, app.Remote.StartFilmPrint("Roll Printer A")));
            // After the failed start, Start is enabled again.
            Assert.True(app.Ui(() => app.Control<Button>("ButtonStart").Enabled));

            Assert.Equal(0, app.Remote.StartFilmPrint("Roll Printer A"));
            // A run reports a status starting "1," and shows Processing; a second start while it
            // runs is refused.
            Assert.StartsWith("1,", app.Status());
            Assert.Equal("Processing", app.StatusBox());
            Assert.Equal((int)ErrCode.SFP_ALREADY_PROCESSING, app.Remote.StartFilmPrint("Roll Printer A"));
            Assert.True(app.Ui(() => app.Control<Button>("ButtonPause").Enabled));

            // The grid empties as jobs finish, and each one is then logged Finished.
            App.WaitFor(() => Rows().Length == 0);
            string log = app.Log();
            Assert.Contains("Finished," + first + ",", log);
            Assert.Contains("Finished," + second + ",", log);
            // Job status reads ID, state, path, copies, printed, so ",2,2" means both copies of
            // the first job were printed.
            string job = app.Query(f => app.Remote.GetJobStatus(first, f));
            Assert.StartsWith(first + "," + (int)JobRunStatus.Finished + ",", job);
            Assert.EndsWith(",2,2", job);
        }

        [Fact]
        public void PauseStopsAfterTheCurrentCopy()
        {
            // Pause is refused when no run is in progress.
            Assert.Equal((int)ErrCode.PFP_NOT_PROCESSING, app.Remote.PauseFilmPrint());
            string id = app.AddJob(3);
            Assert.Equal(0, app.Remote.StartFilmPrint("Roll Printer A"));
            // CommonLocal.status is read in-process, so the pause is sent only once a copy is
            // actually printing.
            App.WaitFor(() => CommonLocal.status.IsPrinting);
            Assert.Equal(0, app.Remote.PauseFilmPrint());

            App.WaitFor(() => app.Status().StartsWith("0,"));
            App.WaitFor(() => app.StatusBox() == "Pause");
            Assert.Single(Rows());
            // The row stays queued and its status ends ",3,1": the copy in progress when the pause
            // came was finished, and the remaining two were not started.
            Assert.EndsWith(",3,1", app.Query(f => app.Remote.GetJobStatus(id, f)));
        }

        [Fact]
        public void RemoteQueriesReportStatusQueueJobsAndLog()
        {
            string data = app.NewData();
            string id = "";
            Assert.Equal(0, app.Remote.AddJob(data, 4, ref id));
            Assert.Equal("0,,0", app.Status());
            // GetQueue writes one line per job as ID, path, copies, and the job status of a job
            // that has not run reads ID, 0, path, copies, 0.
            Assert.Equal(id + "," + data + ",4", app.Query(app.Remote.GetQueue).Trim());
            Assert.Equal(id + ",0," + data + ",4,0", app.Query(f => app.Remote.GetJobStatus(id, f)));

            Assert.Equal(0, app.Remote.DeleteJob(id));
            // A deleted job still answers GetJobStatus, with JobRunStatus.Printing's value as its
            // state, while an unknown ID returns GJS_JOB_NOT_FOUND.
            Assert.Equal(id + "," + (int)JobRunStatus.Printing + "," + data + ",4,0", app.Query(f => app.Remote.GetJobStatus(id, f)));
            Assert.Equal((int)ErrCode.GJS_JOB_NOT_FOUND, app.Remote.GetJobStatus("unknown", Path.Combine(app.Dir, "job.txt")));

            string[] log = app.Log().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            // The log starts with a header, and each entry follows it, e.g. "Deleted,id,path,4,0"
            // is state, job ID, path, quantity, printed.
            Assert.Equal("State,JobID,Print Data,Quantity,Printed", log[0]);
            Assert.Contains("Deleted," + id + "," + data + ",4,0", log);
        }

        private Debug OpenDebugWithVirtualPrinter()
        {
            // Ctrl+F11 typed into the FilmPrint window opens the Debug form; its button1 then
            // leaves the virtual printer as the only entry in the printer list.
            App.Keys("FilmPrint", "key ctrl+F11");
            Debug debug = App.OpenForm<Debug>();
            debug.Invoke((MethodInvoker)(() => App.Control<Button>(debug, "button1").PerformClick()));
            Assert.Equal(new[] { Common.VIRTUAL_PRINTER }, Printers());
            return debug;
        }

        [Fact]
        public void VirtualPrinterPrintsAJobAndLogsItFinished()
        {
            Debug debug = OpenDebugWithVirtualPrinter();
            string id = app.AddJob(1);
            app.Ui(() => app.Control<Button>("ButtonStart").PerformClick());

            // Each label text is kept once, in the order first seen, while waiting for the queue
            // to empty.
            var shown = new List<string>();
            App.WaitFor(() =>
            {
                string state = (string)debug.Invoke((Func<string>)(() => App.Control<Label>(debug, "labelVirtualStatus").Text));
                if (!shown.Contains(state))
                    shown.Add(state);
                return Rows().Length == 0;
            });
            // Leaving out Stop, the virtual printer must have shown Sending and then Printing, in
            // that order.
            Assert.Equal(new[] { "Sending", "Printing" }, shown.Where(state => state != "Stop"));
            Assert.Contains("Finished," + id + ",", app.Log());
        }

        [Fact]
        public void VirtualPrinterErrorGoesToErrorAndBackToPause()
        {
            Debug debug = OpenDebugWithVirtualPrinter();
            // Error mode is turned back to Normal in finally, so the virtual printer does not stay
            // failing for later tests.
            debug.Invoke((MethodInvoker)(() => App.Control<RadioButton>(debug, "radioButtonError").Checked = true));
            try
            {
                app.Ui(() => app.Control<Button>("ButtonStart").PerformClick());
                // An error run reports status "2,", shows "Error" followed by the IS_ERROR
                // message, and gives back the Clear button.
                App.WaitFor(() => app.Status().StartsWith("2,"));
                App.WaitFor(() => app.StatusBox() == "Error\r\n" + CommonLocal.GetErrorMessage(ErrCode.IS_ERROR));
                App.WaitFor(() => app.Ui(() => app.Control<Button>("ButtonClearJob").Enabled));
                // While the printer is in error, a remote start is refused with SFP_IS_ERROR.
                Assert.Equal((int)ErrCode.SFP_IS_ERROR, app.Remote.StartFilmPrint(Common.VIRTUAL_PRINTER));
                Assert.True(app.Ui(() => app.Control<Button>("ButtonClearJob").Enabled));
            }
            finally
            {
                debug.Invoke((MethodInvoker)(() => App.Control<RadioButton>(debug, "radioButtonNormal").Checked = true));
            }
            // Once the error clears, the program returns to Pause by itself.
            App.WaitFor(() => app.Status().StartsWith("0,"));
            App.WaitFor(() => app.StatusBox() == "Pause");
        }

        [Fact]
        public void MonitoringStopWaitsForTheStatusReadInFlight()
        {
            // Stop comes while a status read (with its event handler) is in flight.
            var reading = new ManualResetEventSlim();
            bool readDone = false;
            // The handler signals that a read has begun, holds that read for a second, then marks
            // it done.
            EventHandler slowRead = (sender, e) => { reading.Set(); Thread.Sleep(1000); readDone = true; };
            CommonLocal.status.GetStatusEvent += slowRead;
            try
            {
                // The callback ignores the codes it is given; only the timing of Stop is checked.
                CommonLocal.monitoring.Start("Roll Printer A", code => { });
                Assert.True(reading.Wait(10000));
                // Stop must wait for the read already in flight, so readDone is true as soon as
                // Stop returns.
                CommonLocal.monitoring.Stop();
                Assert.True(readDone);
                Thread.Sleep(1500);
                // After 1.5 s StatusComplated is still false.
                Assert.False(CommonLocal.monitoring.StatusComplated());
            }
            finally
            {
                // CommonLocal.status is shared by the whole process, so the handler is always
                // removed.
                CommonLocal.status.GetStatusEvent -= slowRead;
            }
        }

        [Fact]
        public void MonitoringWindowAppendsEachStatusRead()
        {
            // Holding Ctrl+Shift while Start is clicked opens the MonitoringStatus window instead
            // of starting a run; the keys are released in finally so they are not left held down
            // for later tests.
            App.Keys("FilmPrint", "keydown ctrl+shift");
            try
            {
                app.Ui(() => app.Control<Button>("ButtonStart").PerformClick());
            }
            finally
            {
                App.Keys("FilmPrint", "keyup ctrl+shift");
            }
            MonitoringStatus monitor = App.OpenForm<MonitoringStatus>();
            // The status is still the idle "0,,0" after that click.
            Assert.Equal("0,,0", app.Status());

            Assert.Equal(0, app.Remote.StartFilmPrint("Roll Printer A"));
            Func<string> text = () => (string)monitor.Invoke((Func<string>)(() => App.Control<TextBox>(monitor, "textBox1").Text));
            // Once the remote start runs, the window's text box gains a line for each status read,
            // with the run state, the error code and the printer status.
            App.WaitFor(() => text().Contains("FilmPrintStatus:【Processing】,  ErrorCode:NO_ERROR"));
            Assert.Contains("Printer Status : ", text());
            monitor.Invoke((MethodInvoker)monitor.Close);
        }

        [Fact]
        public void AboutDialogOpensFromTheSystemMenuAndOkCloses()
        {
            // WndProc is protected, so it is called by reflection with a WM_SYSCOMMAND message, as
            // a system menu item sends; BeginInvoke is used because the About dialog is modal.
            var wndProc = typeof(Form1).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            app.Form.BeginInvoke((MethodInvoker)(() =>
                wndProc.Invoke(app.Form, new object[] { Message.Create(app.Form.Handle, 0x0112, (IntPtr)118, IntPtr.Zero) })));
            AboutDlg about = App.OpenForm<AboutDlg>();
            app.ClickLater(about, "button_Ok");
            App.WaitFor(() => !about.Visible);
        }

        [Fact]
        public void CloseStopsMonitoringAndLogsTheQueueDeleted()
        {
            string id = app.AddJob(2);
            // Closing the form ends the entry point running on UiThread, so the thread must finish
            // within 10 s.
            app.Ui(() => app.Form.Close());
            Assert.True(app.UiThread.Join(10000));
            // The job still queued at close is logged Deleted.
            Assert.Contains("Deleted," + id + ",", app.Log());
        }
    }
}
