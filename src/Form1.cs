/*
 * Runs the main window of a print-queue program: it lists matching printers, keeps the job queue
 * in a data table bound to the grid, and starts or pauses a Printing object that works through
 * that same table. The same queue operations can be reached from the buttons, from drag and drop,
 * and from a .NET Remoting object that other processes call over an IPC channel. Because those
 * calls arrive on other threads, control access goes through Invoke, and queue and log access is
 * guarded by CommonLocal.lockObj. Printing reports back through events that remove finished rows
 * and switch the buttons between the preparing, processing, error, pause and finish sets. Remote
 * handlers return integer codes and write their results to files named by the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace FilmPrint
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Standard Win32 system-command IDs; the constructor removes these entries from the
        /// window's system menu.
        /// </summary>
        private const uint SC_RESTORE  = 0xF120;
        private const uint SC_SIZE     = 0xF000;
        private const uint SC_MINIMIZE = 0xF020;
        private const uint SC_MAXIMIZE = 0xF030;
        /// <summary>
        /// Flags for AppendMenu and RemoveMenu; MF_BYCOMMAND and MF_BYPOSITION decide whether
        /// RemoveMenu's second argument is a command ID or a zero-based position.
        /// </summary>
        private const uint MF_SEPARATOR = 0x00000800;

        private const uint MF_STRING = 0x00000000;
        private const uint MF_BYCOMMAND = 0x00000000;
        private const uint MF_BYPOSITION = 0x00000400;

        /// <summary>
        /// WndProc watches for this message to catch a click on the added About item.
        /// </summary>
        private const uint WM_SYSCOMMAND = 0x0112;

        /// <summary>
        /// Command IDs given to the appended menu items; WndProc compares menuItemAbout with the
        /// wParam of WM_SYSCOMMAND.
        /// </summary>
        private const int menuItemSeparator = 117;
        private const int menuItemAbout     = 118;

        /// <summary>
        /// GetPrinterList lists a printer only if its name contains this text and does not contain
        /// "FileOutput".
        /// </summary>
        private const string specificString = "Roll";

        /// <summary>
        /// Reference point for job IDs: AddJob subtracts it from the current UTC time to get whole
        /// seconds since 1970.
        /// </summary>
        internal static DateTime UNIX_EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, 0);

        /// <summary>
        /// The queue holds at most 100 rows; drag and drop, the Add button and AddJob each refuse a
        /// new job once the table has reached this count.
        /// </summary>
        private readonly int MaxPrintData = 100;
        /// <summary>
        /// Largest copy count one job may request; AddJob rejects anything above 1000.
        /// </summary>
        private readonly int MaxPrintNum  = 1000;

        /// <summary>
        /// Holds the printer names found by GetPrinterList or set by SetVirtualPrinter; its keys
        /// fill ComboBoxPrinters.
        /// </summary>
        private GtDictionary printers = new GtDictionary();
        /// <summary>
        /// Created in Form1_Load around the shared printDataSet, so it reads the same queue table
        /// that the grid shows.
        /// </summary>
        private Printing PrintProc;
        private Debug debug;
        /// <summary>
        /// True only while ShowErrorMessage has a message box open; remote handlers that change the
        /// queue or the run return -10114 while it is set.
        /// </summary>
        private bool displayedErrMsg = false;
        /// <summary>
        /// Published through Remoting in the constructor; SetApiFunction connects its events to the
        /// On* handlers in this class.
        /// </summary>
        private RemoteFilmPrint remObjFilmPrint;

        public Form1()
        {
            // Must run first so the controls and the data set exist; reading Handle below also
            // forces the window handle to be created, which gives GetSystemMenu a menu to edit.
            InitializeComponent();

            //  バージョン情報の追加
            IntPtr hSysMenu = Win32Api.GetSystemMenu(Handle, 0);
            //  デフォルトのメニューを削除
            Win32Api.RemoveMenu(hSysMenu, SC_RESTORE, MF_BYCOMMAND);
            Win32Api.RemoveMenu(hSysMenu, SC_SIZE, MF_BYCOMMAND);
            Win32Api.RemoveMenu(hSysMenu, SC_MINIMIZE, MF_BYCOMMAND);
            // Once these four commands are gone, the removal by position below deletes whatever
            // item is then at index 1, so what it removes depends on the layout of the default
            // menu.
            Win32Api.RemoveMenu(hSysMenu, SC_MAXIMIZE, MF_BYCOMMAND);
            //  セパレーターを削除
            Win32Api.RemoveMenu(hSysMenu, 1, MF_BYPOSITION);
            //  セパレーター追加
            Win32Api.AppendMenu(hSysMenu, MF_SEPARATOR, menuItemSeparator, "");
            //  バージョン情報追加
            Win32Api.AppendMenu(hSysMenu, MF_STRING, menuItemAbout, Properties.Resources.SysMenuItemAbout);

            //  作業フォルダを設定する
            string basepath = CommonLocal.GetSettingDirectoryPath();
            // CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(basepath))
            {
                //  ないのでつくる
                Directory.CreateDirectory(basepath);
            }
            //  すべてのJobログのパスを設定する
            CommonLocal.SetLogFilePath();

            //  .NET Remoting用
            //  IpcChannel
            ChannelServices.RegisterChannel(new IpcServerChannel("FilmPrintProcess"), Environment.OSVersion.Platform == PlatformID.Win32NT);
            // The channel registered above listens under the name "FilmPrintProcess", and its
            // security flag is true only on NT-family Windows.
            remObjFilmPrint = new RemoteFilmPrint();
            SetApiFunction();
            // Publishing happens after SetApiFunction, so a remote call can only reach the object
            // once its events already have handlers.
            RemotingServices.Marshal(remObjFilmPrint, "FilmPrint", typeof(RemoteFilmPrint));
        }

        /// <summary>
        /// Creates the debug window, which stays hidden until Ctrl+F11, and the Printing engine,
        /// subscribes to both, and then fills the printer list.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            //  Debugウィンドウ保持
            debug = new Debug();
            
            // Through these events the debug window can swap in the virtual printer and attach or
            // detach its status display from PrintProc.
            debug.OnSetVirtualPrinter += new Debug.SetVirtualPrinterEventHandler(SetVirtualPrinter);
            debug.OnAddChangeVPStatusEvent += new Debug.AddChangeVPStatusEventEventHandler(AddVirtualPrinterStatusEvent);
            debug.OnRemoveChangeVPStatusEvent += new Debug.RemoveChangeVPStatusEventEventHandler(RemoveVirtualPrinterStatusEvent);

            //  印刷の準備
            PrintProc = new Printing(printDataSet);

            //  イベントの設定
            PrintProc.OnChangeGUIByStep += new Printing.ChangeGUIByStepEventHandler(ChangeStepGUI);
            // Printing raises these to drop finished rows, refresh the status text and switch the
            // buttons to the error or pause set; each handler runs its control changes through
            // Invoke.
            PrintProc.OnChangeFilmPrintStatus += new Printing.ChangeFilmPrintStatusEventHandler(ChangeFilmPrintStatus);
            PrintProc.OnChangeStatusToError += new Printing.ChangeStatusToErrorEventHandler(ChangeStatusToError);
            PrintProc.OnChangeStatusToPause += new Printing.ChangeStatusToPauseEventHandler(ChangeStatusToPause);

            //  プリンター一覧の取得
            GetPrinterList();

            // FinishedPrinting stops monitoring and restores the buttons when a print run ends.
            PrintProc.FinishProcEvent += new EventHandler(FinishedPrinting);
        }

        protected override void WndProc(ref Message m)
        {
            // Base handling runs first so the system menu keeps its normal behaviour; a click on
            // the About item, whose wParam equals 118, then opens the About dialog modally.
            base.WndProc(ref m);

            if (m.Msg == WM_SYSCOMMAND)
            {
                if (m.WParam.ToInt32() == menuItemAbout)
                {
                    AboutDlg about = new AboutDlg();
                    about.ShowDialog();
                }
            }
        }

        
        private void ButtonSearch_Click(object sender, EventArgs e)
        {
            // The Error result is ignored here, so an empty search leaves the combo box empty and
            // shows no message.
            GetPrinterList();
        }

        /// <summary>
        /// Rebuilds printers and the combo box from the driver's enumeration and selects the first
        /// entry. Returns NO_PRINTER when nothing was listed, whether the status check failed or no
        /// name passed the filter. Example: for the names "A Roll", "A Roll FileOutput" and "B
        /// Sheet", only "A Roll" is listed.
        /// </summary>
        private Error GetPrinterList()
        {
            printers.Clear();

            //  GTドライバのステータスを確認しキャッシュを作成する。キャッシュ作成に時間がかかるためあらかじめやっておく。
            GTApi.CheckStatus();

            // Printers are enumerated only when the status check returns zero or more; on a
            // negative result the list stays empty.
            if (GTApi.CheckStatus() >= 0)
            {
                GTApi.EnumPrinters((string szItem) =>
                {
                    // The callback returns true for every name, whether or not it passes the
                    // filter.
                    if (!szItem.Contains("FileOutput") && szItem.Contains(specificString))
                    {
                        printers.Add(szItem, GtType.GTXpro);
                    }
                    return true;
                });
            }

            ComboBoxPrinters.Items.Clear();
            ComboBoxPrinters.Items.AddRange(printers.Keys.ToArray());
            // Clearing the items above also clears the selection, so on this path SelectedItem
            // stays null until printers are listed again.
            if (ComboBoxPrinters.Items.Count <= 0) 
            {
                return new Error(ErrCode.NO_PRINTER, ErrLevel.APP_ERROR);
            }
            ComboBoxPrinters.SelectedIndex = 0;
            return new Error(ErrCode.NO_ERROR, ErrLevel.NO_ERROR);
        }

        private void DataGridViewPrintJobs_DragOver(object sender, DragEventArgs e)
        {
            // Any drag is accepted here; the real checks happen in the DragDrop handler.
            e.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// Accepts exactly one dropped file with the .arxpr extension, checks that it can be opened
        /// for reading, then asks for the copy count through RegisterJob and queues the job with
        /// AddJob.
        /// </summary>
        private void DataGridViewPrintJobs_DragDrop(object sender, DragEventArgs e)
        {
            //  ファイル以外を無視する
            if (!e.Data.GetDataPresent(DataFormats.FileDrop)) return;

            //  ドラッグされた複数のファイル取得
            string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);

            //  複数はだめ
            if (!fileNames.Any() || fileNames.Length > 1) return;

            //  拡張子とファイル以外はだめ
            FileInfo info = new FileInfo(fileNames[0]);
            if (info.Attributes == FileAttributes.Directory) return;
            // This is an ordinal, case-sensitive comparison, so a file ending in ".ARXPR" is
            // ignored.
            if (info.Extension != ".arxpr") return;

            // データファイルにアクセスできる？
            try
            {
                // The stream is opened only to show that the file is readable, and
                // FileShare.ReadWrite lets other processes keep it open. Any exception in this
                // block, including one from the dialog or from AddJob, is reported as
                // PRINT_DATA_READ_FAILED.
                using (FileStream ifs = new FileStream(fileNames[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    //  QUEUE満杯
                    if (printDataSet.PrintDataTable.Rows.Count >= MaxPrintData)
                    {
                        ShowErrorMessage(ErrCode.AJ_QUEUE_FULL);
                        return;
                    }

                    // AddJob receives the values read back from the dialog's TextBoxFileName and
                    // NumericUpDownPrintNum, not the dropped path itself.
                    RegisterJob reg = new RegisterJob(fileNames[0])
                    {
                        Owner = this
                    };

                    //  登録操作
                    if (reg.ShowDialog() != DialogResult.OK) return;
                    string jobID = "";

                    //  実際に登録
                    Error error = AddJob(reg.TextBoxFileName.Text, (uint)reg.NumericUpDownPrintNum.Value, ref jobID);
                    // ErrCode values below NO_ERROR mean failure; the form tests every result this
                    // way.
                    if (error.code < ErrCode.NO_ERROR)
                    {
                        ShowErrorMessage(error.code);
                    }
                }
            }
            catch (Exception)
            {
                ShowErrorMessage(ErrCode.PRINT_DATA_READ_FAILED);
            }
        }

        private void ButtonStart_Click(object sender, EventArgs e)
        {
            // Start is refused when no printer is listed at all.
            if (ComboBoxPrinters.Items.Count <= 0)
            {
                ShowErrorMessage(ErrCode.NO_SELECTED_PRINTER);
                return;
            }

            string printer = ComboBoxPrinters.SelectedItem.ToString();

            // Start disables every button before its checks, so a failure puts the buttons back
            // into the pause set here.
            Error error = Start(printer);
            if (error.code < ErrCode.NO_ERROR)
            {
                ChangeStatusToPause();
                ShowErrorMessage(error.code);
            }
        }

        private void ButtonPause_Click(object sender, EventArgs e)
        {
            // The error Pause returns when nothing is printing is ignored.
            Pause();
        }

        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            // Same queue-full check as drag and drop, done before the dialog opens; AddJob checks
            // the count again.
            if (printDataSet.PrintDataTable.Rows.Count >= MaxPrintData)
            {
                ShowErrorMessage(ErrCode.AJ_QUEUE_FULL);
                return;
            }

            //  登録操作
            RegisterJob reg = new RegisterJob("");
            DialogResult dlg = reg.ShowDialog();
            string jobID = "";
            if (dlg == DialogResult.OK)
            {
                //  実際に登録
                Error error = AddJob(reg.TextBoxFileName.Text, (uint)reg.NumericUpDownPrintNum.Value, ref jobID);
                if (error.code < ErrCode.NO_ERROR)
                {
                    ShowErrorMessage(error.code);
                }
            }
        }

        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            if (printDataSet.PrintDataTable.Rows.Count < 1)
            {
                return;
            }
            // Deletes the selected row, or row 0 when nothing is selected; an empty queue does
            // nothing.
            Error error = DeleteJob(DataGridViewPrintJobs.SelectedRows.Count > 0 ? DataGridViewPrintJobs.SelectedRows[0].Index : 0);

            if (error.code < ErrCode.NO_ERROR)
            {
                ShowErrorMessage(error.code);
            }
        }

        private void ButtonClearJob_Click(object sender, EventArgs e)
        {
            Error error = ClearJob();
            // The buttons are reset to the job-clear set even when ClearJob refused because
            // printing is running.
            ChangeStatusToJobClear();
            if (error.code < ErrCode.NO_ERROR)
            {
                ShowErrorMessage(error.code);
            }
        }

        /// <summary>
        /// displayedErrMsg brackets the modal box so that remote handlers can refuse changes while
        /// it is open. This method is also passed as the error callback to monitoring.Start and
        /// DoPrint.
        /// </summary>
        private void ShowErrorMessage(ErrCode code)
        {
            string msg = CommonLocal.GetErrorMessage(code);

            displayedErrMsg = true;
            MessageBox.Show(this, msg, FilmPrint.Properties.Resources.ErrMsgTitle);
            displayedErrMsg = false;
        }

        /// <summary>
        /// Called by Printing when it advances a step. It always removes the first row, so the
        /// queue is consumed front to back; the grid's data columns are not sortable, so the first
        /// displayed row is that first row.
        /// </summary>
        private void ChangeStepGUI()
        {
            this.Invoke((MethodInvoker)delegate
            {
                printDataSet.PrintDataTable.Rows.RemoveAt(0);
                DataGridViewPrintJobs.Invalidate();
            });
        }

        /// <summary>
        /// Builds the text from CommonLocal.filmPrintInfo: "Processing", "Pause", or "Error"
        /// followed by the message for the stored error code on a second line. Any other status
        /// gives empty text. The string is built on the calling thread, and only the assignment
        /// runs on the UI thread.
        /// </summary>
        private void ChangeFilmPrintStatus()
        {
            string msg = "";
            switch (CommonLocal.filmPrintInfo.appStatus)
            {
                case FilmPrintStatus.Processing:
                    {
                        msg += "Processing";
                        break;
                    }
                case FilmPrintStatus.Error:
                    {
                        msg += "Error\r\n";
                        msg += CommonLocal.GetErrorMessage(CommonLocal.filmPrintInfo.error.code);
                        break;
                    }
                case FilmPrintStatus.Pause:
                    {
                        msg += "Pause";
                        break;
                    }
            }
            this.Invoke((MethodInvoker)delegate
            {
                TextBoxFilmPrintStatus.Text = msg;
                this.Invalidate();
            });
        }

        /// <summary>
        /// Every control is disabled while Start or Pause is working; a later state method has to
        /// re-enable them.
        /// </summary>
        private void ChangeStatusToPreparing()
        {
            this.Invoke((MethodInvoker)delegate
            {
                ComboBoxPrinters.Enabled = false;
                ButtonSearch.Enabled = false;
                ButtonStart.Enabled  = false;
                ButtonPause.Enabled  = false;
                ButtonAdd.Enabled   = false;
                ButtonDelete.Enabled = false;
                ButtonClearJob.Enabled = false;
            });
        }

        /// <summary>
        /// Running: only Pause and Add are usable, so jobs can be appended but not removed or
        /// cleared.
        /// </summary>
        private void ChangeStatusToProcessing()
        {
            this.Invoke((MethodInvoker)delegate
            {
                ComboBoxPrinters.Enabled = false;
                ButtonSearch.Enabled = false;
                ButtonStart.Enabled = false;
                ButtonPause.Enabled = true;
                ButtonAdd.Enabled = true;
                ButtonDelete.Enabled = false;
                ButtonClearJob.Enabled = false;
            });
        }

        /// <summary>
        /// Error: Pause, Delete and Clear are usable; Add is blocked, and AddJob also refuses jobs
        /// in the error state.
        /// </summary>
        private void ChangeStatusToError()
        {
            this.Invoke((MethodInvoker)delegate
            {
                ComboBoxPrinters.Enabled = false;
                ButtonSearch.Enabled = false;
                ButtonStart.Enabled = false;
                ButtonPause.Enabled = true;
                ButtonAdd.Enabled = false;
                ButtonDelete.Enabled = true;
                ButtonClearJob.Enabled = true;
            });
        }

        /// <summary>
        /// Stopped: everything except Pause is usable.
        /// </summary>
        private void ChangeStatusToPause()
        {
            this.Invoke((MethodInvoker)delegate
            {
                ComboBoxPrinters.Enabled = true;
                ButtonSearch.Enabled = true;
                ButtonStart.Enabled = true;
                ButtonPause.Enabled = false;
                ButtonAdd.Enabled = true;
                ButtonDelete.Enabled = true;
                ButtonClearJob.Enabled = true;
            });
        }

        /// <summary>
        /// Same as the pause set, but ButtonAdd keeps whatever state it already had.
        /// </summary>
        private void ChangeStatusToFinish()
        {
            this.Invoke((MethodInvoker)delegate
            {
                ComboBoxPrinters.Enabled = true;
                ButtonSearch.Enabled = true;
                ButtonStart.Enabled = true;
                ButtonPause.Enabled = false;
                ButtonDelete.Enabled = true;
                ButtonClearJob.Enabled = true;
            });
        }

        /// <summary>
        /// Enables everything except Pause, whose state is left as it is.
        /// </summary>
        private void ChangeStatusToJobClear()
        {
            this.Invoke((MethodInvoker)delegate
            {
                ComboBoxPrinters.Enabled = true;
                ButtonSearch.Enabled = true;
                ButtonStart.Enabled = true;
                ButtonAdd.Enabled = true;
                ButtonDelete.Enabled = true;
                ButtonClearJob.Enabled = true;
            });
        }

        /// <summary>
        /// Holding Shift and Ctrl opens the status monitor window and reports success without
        /// printing. Otherwise it disables the buttons, picks debug mode for the virtual printer,
        /// rejects the error state and an active run, prepares printing, checks the model of a real
        /// printer, starts monitoring and waits for a first status before calling DoPrint. Every
        /// early return leaves the buttons disabled for the caller to restore.
        /// </summary>
        private Error Start(string printer)
        {
            if ((ModifierKeys & Keys.Shift) == Keys.Shift && (ModifierKeys & Keys.Control) == Keys.Control)
            {
                MonitoringStatus f = new MonitoringStatus();
                f.Show();
            }
            else
            {
                ChangeStatusToPreparing();

                // In debug mode the model check below is skipped.
                if (printer == Common.VIRTUAL_PRINTER)
                {
                    //デバッグモード
                    CommonLocal.debugMode = true;
                }
                else
                {
                    CommonLocal.debugMode = false;
                }

                if (CommonLocal.filmPrintInfo.appStatus == FilmPrintStatus.Error)
                {
                    return new Error(ErrCode.SFP_IS_ERROR, ErrLevel.APP_ERROR);
                }

                if (PrintProc.processing) //  印刷処理中ならはじく
                {
                    return new Error(ErrCode.SFP_ALREADY_PROCESSING, ErrLevel.APP_ERROR);
                }

                //  処理開始なら印刷の準備を始める
                PrintProc.InitPrinting(printer);

                //  機種確認
                if (!CommonLocal.debugMode)
                {
                    ErrCode code = ModelCheck(printer);
                    if (code < ErrCode.NO_ERROR)
                    {
                        return new Error(code, ErrLevel.APP_ERROR);
                    }
                }

                //  印刷監視のスレッドを始める
                CommonLocal.monitoring.Start(printer, ShowErrorMessage);

                //  監視性 : ステータスが取れたら印刷開始
                bool complated = false;
                // Polls up to 10 times, one second apart, so the calling thread can block for
                // about 10 seconds before SFP_GET_STATUS_FAILD is returned.
                for (int i = 0; i < 10; i++)
                {
                    if (CommonLocal.monitoring.StatusComplated())
                    {
                        PrintProc.DoPrint(ShowErrorMessage);
                        complated = true;
                        break;
                    }
                    Thread.Sleep(1000);
                }

                if (!complated)
                {
                    return new Error(ErrCode.SFP_GET_STATUS_FAILD, ErrLevel.APP_ERROR);
                }

                ChangeStatusToProcessing();
            }
            return new Error(ErrCode.NO_ERROR, ErrLevel.NO_ERROR);
        }

        /// <summary>
        /// Maps the driver's optional-equipment code to an ErrCode. Only 1 passes; 0 gives
        /// SFP_UNSUPPORTED, -3802 gives GET_STATUS_FAILED, and any other value gives
        /// SFP_UNKNOWN_ERROR.
        /// </summary>
        private static ErrCode ModelCheck(string printerName)
        {
            int code = GTApi.GetOptionalEquipment(printerName);
            switch (code)
            {
                case -3802: //-3802 ：GT_GetStatus時、状態取得失敗の場合
                    return ErrCode.GET_STATUS_FAILED;
                case 0: //0 ：JV300/JV150/JV100/CJV300
                    return ErrCode.SFP_UNSUPPORTED;
                case 1: //1 ：TS300-1600/TS300-3200/TS 300-1610/TS 400-1800/TS100-1600/CE100-500
                    return ErrCode.NO_ERROR; //問題なし
            }
            return ErrCode.SFP_UNKNOWN_ERROR;
        }

        private Error Pause()
        {
            // The buttons disabled here are not re-enabled in this method; the pause handler
            // subscribed to PrintProc does that when it is raised.
            if (PrintProc.processing) //  印刷中だから実際に止める
            {
                ChangeStatusToPreparing();
                PrintProc.PausePrint();
                return new Error(ErrCode.NO_ERROR, ErrLevel.NO_ERROR);
            }
            else //  印刷中じゃないのでエラー
            {
                return new Error(ErrCode.PFP_NOT_PROCESSING, ErrLevel.APP_ERROR);
            }
        }

        /// <summary>
        /// Stops monitoring and restores the buttons when a run ends. If the printer stopped and
        /// the stop was not a manual one, it clears IsPrinterStopInProcessingPossible and, if the
        /// sender is an Action&lt;ErrCode&gt;, calls it with PFP_MACHINE_CANCELED.
        /// </summary>
        private void FinishedPrinting(object sender, EventArgs e)
        {
            // 監視を止める
            CommonLocal.monitoring.Stop();
            ChangeStatusToFinish();
            if (CommonLocal.status.IsPrinterStop && !CommonLocal.status.IsAppManualStop)
            {
                CommonLocal.status.IsPrinterStopInProcessingPossible = false;
                (sender as Action<ErrCode>)?.Invoke(ErrCode.PFP_MACHINE_CANCELED);
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // All debug and Printing handlers are detached first, so the pause and clear steps
            // below raise no callbacks through those events into the closing form.
            debug.OnSetVirtualPrinter -= SetVirtualPrinter;
            debug.OnAddChangeVPStatusEvent -= AddVirtualPrinterStatusEvent;
            debug.OnRemoveChangeVPStatusEvent -= RemoveVirtualPrinterStatusEvent;

            PrintProc.OnChangeGUIByStep -= ChangeStepGUI;
            PrintProc.OnChangeFilmPrintStatus -= ChangeFilmPrintStatus;
            PrintProc.OnChangeStatusToError -= ChangeStatusToError;
            PrintProc.OnChangeStatusToPause -= ChangeStatusToPause;

            //  監視を止める
            CommonLocal.monitoring.Stop();

            //  その場で止めるとエラー画面が表示されてしまうので。
            PrintProc.PausePrint();
            PrintProc.GoToPauseStatus();
            // ClearJob's result is ignored; if it refuses, the queue is left as it is.
            ClearJob();
            ChangeStatusToJobClear();
        }

        /// <summary>
        /// Checks run in this order: error state, file exists, copy count not zero, copy count at
        /// most 1000, .arxpr extension, queue not full. Example: a missing file with num 1001
        /// returns PRINT_DATA_NOT_FOUND, because the file check comes first. Since num is unsigned,
        /// the zero test matches only 0.
        /// </summary>
        private Error AddJob(string filename, uint num, ref string jobID)
        {
            if (CommonLocal.filmPrintInfo.appStatus == FilmPrintStatus.Error)
            {
                return new Error(ErrCode.AJ_ERROR_OCCURED, ErrLevel.APP_ERROR);
            }

            //  印刷データファイルがあるかどうか
            if (!File.Exists(filename))
            {
                return new Error(ErrCode.PRINT_DATA_NOT_FOUND, ErrLevel.APP_ERROR);
            }

            //  ゼロ枚
            if (num <= 0) 
            {
                return new Error(ErrCode.NO_PRINT_NUM, ErrLevel.APP_ERROR);
            }

            //  印刷枚数上限超え
            if (MaxPrintNum < num) 
            {
                return new Error(ErrCode.AJ_OVER_PRINT_NUM, ErrLevel.APP_ERROR);
            }

            //  拡張子確認
            if (Path.GetExtension(filename) != ".arxpr") 
            {
                return new Error(ErrCode.AJ_INVALID_PRINT_DATA, ErrLevel.APP_ERROR);
            }

            //  QUEUE確認
            string id;
            // The job ID is built from the whole seconds since 1970 plus a counter stored in the
            // application settings.
            if (printDataSet.PrintDataTable.Rows.Count < MaxPrintData)
            {
                //  JobIDここから
                DateTime utcNow = DateTime.Now.ToUniversalTime();
                TimeSpan diff = utcNow - UNIX_EPOCH;
                long utcNowNumber = (long)diff.TotalSeconds;

                //  1970年から経過した秒数ごとの受付番号
                if (Properties.Settings.Default.LastProcDate < utcNowNumber)
                {
                    // A new second resets the counter. Within the same second, or if the clock
                    // moved back, DayNumber keeps counting, which keeps the IDs distinct.
                    Properties.Settings.Default.DayNumber = 0;
                    Properties.Settings.Default.LastProcDate = utcNowNumber;
                }

                // Example: 1,000,000 seconds is "F4240" in uppercase hex, and DayNumber 3 gives
                // "00003" in lowercase five-digit hex, so the ID is "F424000003".
                id = utcNowNumber.ToString("X") + string.Format("{0:x5}", Properties.Settings.Default.DayNumber);

                //  キューに積む
                lock (CommonLocal.lockObj)
                {
                    // The row is added on the UI thread while CommonLocal.lockObj is held; the log
                    // readers take the same lock.
                    this.Invoke((MethodInvoker)delegate
                    {
                        printDataSet.PrintDataTable.AddPrintDataTableRow(filename, num, id);
                    });
                }

                jobID = id;

                // The counter wraps from 99999 to 0; 99999 is 1869F, so the suffix always has five
                // hex digits. Save keeps the counter and the last second across restarts.
                Properties.Settings.Default.DayNumber++;
                if (99999 < Properties.Settings.Default.DayNumber)
                {
                    Properties.Settings.Default.DayNumber = 0;
                }
                Properties.Settings.Default.Save();
            }
            else
            {
                return new Error(ErrCode.AJ_QUEUE_FULL, ErrLevel.APP_ERROR);
            }

            return new Error(ErrCode.NO_ERROR, ErrLevel.NO_ERROR);
        }

        /// <summary>
        /// Allowed when nothing is printing or the application is in the error state. It writes a
        /// delete-log entry for the row together with PrintProc.currentJob, then removes the row on
        /// the UI thread under the lock. The index is not range-checked.
        /// </summary>
        private Error DeleteJob(int index) 
        {
            //  印刷処理中でなければ、またはエラー時は処理可能
            if (!(PrintProc.processing) || CommonLocal.filmPrintInfo.appStatus == FilmPrintStatus.Error)
            {
                //  ログを吐いて
                CommonLocal.WriteDeleteLog(printDataSet.PrintDataTable.Rows[index], PrintProc.currentJob);

                //  キューから消す
                lock (CommonLocal.lockObj)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        printDataSet.PrintDataTable.Rows.RemoveAt(index);

                        //  キューが空になったら現在のジョブも消す。
                        if (printDataSet.PrintDataTable.Rows.Count < 1)
                        {
                            // Once the queue is empty the current job is dropped too, so status
                            // queries stop reporting it.
                            PrintProc.ClearCurrentJob();
                        }
                    });
                }

                return new Error(ErrCode.NO_ERROR, ErrLevel.NO_ERROR);
            }

            //  印刷処理中なのでだめ。
            return new Error(ErrCode.DJ_PROCESSING, ErrLevel.APP_ERROR);
        }

        /// <summary>
        /// Uses the same guard as DeleteJob. All steps run inside one Invoke: log every row, empty
        /// every table of the data set, drop the current job, stop monitoring and pause.
        /// </summary>
        private Error ClearJob()
        {
            //  印刷中は処理不能
            if (!(PrintProc.processing) || CommonLocal.filmPrintInfo.appStatus == FilmPrintStatus.Error)
            {                
                this.Invoke((MethodInvoker)delegate
                {
                    //  ログ出力
                    for (int i = 0; i < printDataSet.PrintDataTable.Rows.Count; i++)
                    {
                        CommonLocal.WriteDeleteLog(printDataSet.PrintDataTable.Rows[i], PrintProc.currentJob);
                    }
                    printDataSet.Clear();

                    //  印刷中じゃないから現在ジョブに残ってるデータぶっ壊しても問題ない
                    PrintProc.ClearCurrentJob();

                    // 監視を止める
                    CommonLocal.monitoring.Stop();

                    //  その場で止めるとエラー画面が表示されてしまうので。
                    PrintProc.PausePrint();
                    PrintProc.GoToPauseStatus();

                });
                return new Error(ErrCode.NO_ERROR, ErrLevel.NO_ERROR);
            }

            return new Error(ErrCode.CJ_PROCESSING, ErrLevel.APP_ERROR);
        }

        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            //  Control + F11 でDebug画面表示
            if ((ModifierKeys & Keys.Control) == Keys.Control && e.KeyCode == Keys.F11 )
            {
                // This works because the designer sets KeyPreview, so the form sees keys before
                // the focused control does.
                debug.Show();
            }
        }

        #region "デバッグ専用"

        private void SetVirtualPrinter() 
        {
            // Replaces the list with the single virtual printer; Start then sees
            // Common.VIRTUAL_PRINTER and runs in debug mode.
            printers.Clear();
            printers.Add(Common.VIRTUAL_PRINTER, GtType.Dummy);

            //  プリンター一覧UI更新
            ComboBoxPrinters.Items.Clear();
            ComboBoxPrinters.Items.AddRange(printers.Keys.ToArray());
            ComboBoxPrinters.SelectedIndex = 0;
        }

        private void AddVirtualPrinterStatusEvent() 
        {
            // Removal works with a new delegate because delegates compare equal when their target
            // and method match.
            PrintProc.OnChangeVirtualPrinterStatus += new Printing.ChangeVirtualPrinterStatusEventHandler(debug.SetVirtualPrinterStatus);
        }

        private void RemoveVirtualPrinterStatusEvent() 
        {
            PrintProc.OnChangeVirtualPrinterStatus -= new Printing.ChangeVirtualPrinterStatusEventHandler(debug.SetVirtualPrinterStatus);
        }

        #endregion

        #region "スタンドアロン専用"

        /// <summary>
        /// アプリケーションと連携して動かすためのAPI定義
        /// </summary>
        private void SetApiFunction()
        {
            // Each event of the remote object maps to one On* handler below. Remoting calls arrive
            // on worker threads, so the handlers reach controls through Invoke.
            remObjFilmPrint.OnAddJob += new RemoteFilmPrint.AddJobEventHandler(OnAddJob);
            remObjFilmPrint.OnClearJob += new RemoteFilmPrint.ClearJobEventHandler(OnClearJob);
            remObjFilmPrint.OnDeleteJob += new RemoteFilmPrint.DeleteJobEventHandler(OnDeleteJob);
            remObjFilmPrint.OnStartFilmPrint += new RemoteFilmPrint.StartFilmPrintEventHandler(OnStartFilmPrint);
            remObjFilmPrint.OnPauseFilmPrint += new RemoteFilmPrint.PauseFilmPrintEventHandler(OnPauseFilmPrint);
            remObjFilmPrint.OnGetFilmPrintStatus += new RemoteFilmPrint.GetFilmPrintStatusEventHandler(OnGetFilmPrintStatus);
            remObjFilmPrint.OnGetJobStatus += new RemoteFilmPrint.GetJobStatusEventHandler(OnGetJobStatus);
            remObjFilmPrint.OnGetQueue += new RemoteFilmPrint.GetQueueEventHandler(OnGetQueue);
            remObjFilmPrint.OnGetLog += new RemoteFilmPrint.GetLogEventHandler(OnGetLog);
        }

        /// <summary>
        /// プリンター設定
        /// </summary>
        /// <param name="printer"></param>
        /// <returns></returns>
        private int SetPrinter(string printer) 
        {
            // Looks the printer up in the combo box on the UI thread and, if it is missing,
            // re-enumerates once and looks again. Returns 0 after selecting it, or -13003 if it is
            // still absent.
            int index = -1;
            this.Invoke((MethodInvoker)delegate
            {
                index = ComboBoxPrinters.Items.IndexOf(printer);
            });

            //  プリンターが届いてなくて、Requestが来るまでにプリンターインストールが終わってたら取得し直す。
            if (index < 0)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    GetPrinterList();
                    index = ComboBoxPrinters.Items.IndexOf(printer);
                });
            }

            if (index >= 0)
            {
                //  プリンター設定
                this.Invoke((MethodInvoker)delegate
                {
                    ComboBoxPrinters.SelectedIndex = index;
                });
                return 0;
            }

            return -13003;
        }

        /// <summary>
        /// Refused while a message box is open. Otherwise the ErrCode is returned as an int, and id
        /// receives the new job ID, or "" on failure.
        /// </summary>
        private int OnAddJob(string filename, uint num, ref string id)
        {
            if (displayedErrMsg)
            {
                return -10114;
            }
            string resultID = "";
            Error error = AddJob(filename, num, ref resultID);
            id = resultID;
            return (int)error.code;
        }

        /// <summary>
        /// Unlike the button handler, the buttons are reset only when the clear succeeded.
        /// </summary>
        private int OnClearJob()
        {
            if (displayedErrMsg)
            {
                return -10114;
            }
            Error error =ClearJob();
            if (error.code == ErrCode.NO_ERROR) ChangeStatusToJobClear();
            return (int)error.code;
        }

        private int OnDeleteJob(string jobID)
        {
            //　UIから削除操作も重なることを考え見つけて削除。
            if (displayedErrMsg)
            {
                return -10114;
            }
            // Rows.Find searches by the table's primary key; -15003 is returned when no row has
            // that ID.
            DataRow row = printDataSet.PrintDataTable.Rows.Find(jobID);
            if (row == null)
            {
                return -15003;
            }

            Error error = DeleteJob(printDataSet.PrintDataTable.Rows.IndexOf(row));
            return (int)error.code;
        }

        /// <summary>
        /// Refused while a message box is open. A negative code from SetPrinter is returned
        /// unchanged. If Start fails, the buttons it disabled are set again to match the error,
        /// processing or pause state.
        /// </summary>
        private int OnStartFilmPrint(string printer)
        {
            if (displayedErrMsg)
            {
                return -10114;
            }

            //  プリンター設定
            int result = SetPrinter(printer);
            if (result < 0)
            {
                return result;
            }

            //  プリンター確定
            Error error = Start(printer);
            //  失敗したらボタンを今の状態に戻す
            if (error.code < ErrCode.NO_ERROR)
            {
                if (CommonLocal.filmPrintInfo.appStatus == FilmPrintStatus.Error) ChangeStatusToError();
                else if (PrintProc.processing) ChangeStatusToProcessing();
                else ChangeStatusToPause();
            }
            return (int)error.code;
        }

        private int OnPauseFilmPrint() 
        {
            if (displayedErrMsg)
            {
                return -10114;
            }
            Error error = Pause();
            return (int)error.code;
        }

        /// <summary>
        /// Overwrites outputFile with one UTF-8 line, with a byte-order mark: status, current job
        /// ID (empty when there is none) and error level, with the enums written as integers. Any
        /// failure to write returns -16004.
        /// </summary>
        private int OnGetFilmPrintStatus(string outputFile)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(outputFile, false, Encoding.UTF8))
                {
                    string curID;
                    if (PrintProc.currentJob == null)
                    {
                        curID = "";
                    }
                    else
                    {
                        curID = PrintProc.currentJob.jobID;
                    }
                    sw.WriteLine((int)CommonLocal.filmPrintInfo.appStatus + "," + curID + "," + (int)CommonLocal.filmPrintInfo.error.level);
                }
            }
            catch (Exception)
            {
                return -16004;
            }

            return 0;
        }

        /// <summary>
        /// Searches three places in order: the current job (state Error or Processing), the queue
        /// (Waiting, 0 printed), then the log files. It writes "jobID,state,file,copies,printed" to
        /// outputFile. Codes: -17006 not found, -17005 NotSupportedException while writing, -17007
        /// any other write failure.
        /// </summary>
        private int OnGetJobStatus(string jobID, string outputFile)
        {
            bool find = false;
            string state = "";
            string fileName = "";
            string printNum = "";
            string complatedNum = "";

            //  もし現在印刷処理中のジョブの内容と一致するさがす
            if (PrintProc.currentJob != null)
            {
                if (PrintProc.currentJob.jobID == jobID)
                {
                    if (CommonLocal.filmPrintInfo.appStatus == FilmPrintStatus.Error)
                    {
                        state = Convert.ToString((int)JobRunStatus.Error);
                    }
                    else
                    {
                        state = Convert.ToString((int)JobRunStatus.Processing);
                    }
                    fileName = PrintProc.currentJob.fileName;
                    printNum = Convert.ToString(PrintProc.currentJob.printNum);
                    complatedNum = Convert.ToString(PrintProc.currentJob.complatedNum);
                    find = true;
                }
            }

            //  なかったらキューの内容と比較
            if (!find)
            {
                DataRow row = printDataSet.PrintDataTable.Rows.Find(jobID);
                if (row != null)
                {
                    state = Convert.ToString((int)JobRunStatus.Waiting);
                    fileName = (string)row["Print Data"];
                    printNum = Convert.ToString(row["Print Num"]);
                    complatedNum = Convert.ToString((int)0);
                    find = true;
                }
            }

            if (!find)
            {
                //  ログから探す
                var files = Directory.EnumerateFiles(CommonLocal.GetLogDirectoryPath(), "*", SearchOption.TopDirectoryOnly).OrderByDescending(f => f);
                foreach (string fp in files)
                {
                    lock (CommonLocal.lockObj)
                    {
                        //  ログは同時に開けないので、毎回読み取り。遅そう。
                        using (FileStream fs = new FileStream(fp, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        using (StreamReader sr = new StreamReader(fs))
                        {
                            var csv = Csv.CsvReader.ReadFromText(sr.ReadToEnd());
                            foreach (var l in csv)
                            {
                                try
                                {
                                    // A row missing one of these columns throws; the catch clears
                                    // the fields and abandons that file, so the search moves on to
                                    // the next one.
                                    if (l["JobID"] == jobID)
                                    {
                                        // Only a logged "Finished" maps to Finished; any other
                                        // logged state is reported as Printing.
                                        if (l["State"] == JobStatus.Finished.ToString())
                                        {
                                            state = Convert.ToString((int)JobRunStatus.Finished);
                                        }
                                        else
                                        {
                                            state = Convert.ToString((int)JobRunStatus.Printing);
                                        }
                                        fileName = l["Print Data"];
                                        printNum = l["Quantity"];
                                        complatedNum = l["Printed"];
                                        find = true;
                                        break;
                                    }
                                }
                                catch
                                {
                                    //  一回脱出してべつのファイルから探さないと
                                    state = "";
                                    fileName = "";
                                    printNum = "";
                                    complatedNum = "";
                                    break;
                                }

                            }
                            if (find)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            if (find)
            {
                // Fields are joined with commas without quoting. Example:
                // "F424000003,<state>,a.arxpr,5,2".
                string result = jobID + "," + state + "," + fileName + "," + printNum + "," + complatedNum;
                //  ファイル出力
                try
                {
                    File.WriteAllText(outputFile, result);
                    //  有効なファイルパスじゃないとだめ
                }
                catch (NotSupportedException)
                {
                    return -17005;
                }
                catch (Exception)
                {
                    return -17007;
                }
            }
            else
            {
                return -17006;
            }

            return 0;
        }

        /// <summary>
        /// Overwrites outputFile with one UTF-8 line per queued row, "JobID,Print Data,Print Num",
        /// in queue order, and returns -18004 on any failure.
        /// </summary>
        private int OnGetQueue(string outputFile)
        {
            //  ファイル出力
            try
            {
                using (StreamWriter sw = new StreamWriter(outputFile, false, Encoding.UTF8))
                {
                    for (int i = 0; i < printDataSet.PrintDataTable.Rows.Count; i++)
                    {
                        sw.WriteLine((string)printDataSet.PrintDataTable.Rows[i]["JobID"] + "," + (string)printDataSet.PrintDataTable.Rows[i]["Print Data"] + "," + Convert.ToString(printDataSet.PrintDataTable.Rows[i]["Print Num"]));
                    }
                }
            }
            catch (Exception)
            {
                return -18004;
            }

            return 0;
        }

        /// <summary>
        /// Joins all log files in ascending path order into outputFile while holding the log lock.
        /// The header is taken from the first file only, and the first line of each later file is
        /// skipped. Example: two files, each with a header and 3 rows, give one header and 6 rows.
        /// Returns -19004 on a failure inside the try.
        /// </summary>
        private int OnGetLog(string outputFile)
        {
            //  ログ一覧
            var files = Directory.EnumerateFiles(CommonLocal.GetLogDirectoryPath(), "*", SearchOption.TopDirectoryOnly).OrderBy(f => f);

            bool init = false;
            try
            {
                lock (CommonLocal.lockObj)
                {
                    using (StreamWriter sw = new StreamWriter(outputFile, false))
                    {
                        //  ログ読み込んで
                        foreach (string f in files)
                        {
                            using (FileStream rfs = new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            using (StreamReader sr = new StreamReader(rfs))
                            {
                                string header = sr.ReadLine();
                                string content = sr.ReadToEnd();

                                // Only the first file's header is written; every file's remaining
                                // content is appended as it stands.
                                if (!init)
                                {
                                    //  新規作成ファイルへ上記データ書き込み
                                    sw.WriteLine(header);
                                    init = true;
                                }

                                sw.Write(content);
                            }
                            
                        }
                    }                    
                }
            }
            catch (Exception)
            {
                return -19004;
            }

            return 0;
        }


        #endregion
    }
}
