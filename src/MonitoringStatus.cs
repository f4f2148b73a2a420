/*
 * Shows a window that appends a timestamped line of application and printer status each time the
 * shared status object raises GetStatusEvent. The handler is attached when the form is shown and
 * detached when it closes, and it writes only while the monitor reports that status has been read.
 */
using System;
using System.Windows.Forms;


namespace FilmPrint
{
    public partial class MonitoringStatus : Form
    {
        public MonitoringStatus()
        {
            InitializeComponent();
        }

        private void ShowStatus(object sender, EventArgs e)
        {
            // Events raised before the first successful read, or after monitoring has stopped, add
            // nothing.
            if (CommonLocal.monitoring.StatusComplated())         // 監視情報取得している場合のみ
            {
                string msg = "";
                // 情報取得
                msg += System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

                msg += "FilmPrintStatus:【" + CommonLocal.filmPrintInfo.appStatus.ToString() + "】,  ErrorCode:" + CommonLocal.filmPrintInfo.error.code.ToString() + ",  ErrorLevel:" + CommonLocal.filmPrintInfo.error.level.ToString() + "\r\n"; ;
                msg += "Printer Status : ";
                uint printerStatus;
                // The status word is copied under the shared lock and only the copy is tested, so
                // all the flags below come from one reading.
                lock (CommonLocal.lockObj)
                {
                    printerStatus = CommonLocal.status.printerStatus;
                }

                // 記録機
                if ((printerStatus & CommonLocal.PTSTS_INITIALIZING) != 0)
                {
                    msg += "Initializing ";
                }
                if ((printerStatus & CommonLocal.PTSTS_STANDBY) != 0)
                {
                    msg += "Standby ";
                }
                if ((printerStatus & CommonLocal.PTSTS_READY) != 0)
                {
                    msg += "Ready ";
                }
                if ((printerStatus & CommonLocal.PTSTS_PRINTING) != 0)
                {
                    msg += "Printing ";
                }
                if ((printerStatus & CommonLocal.PTSTS_MENU) != 0)
                {
                    msg += "Menu ";
                }
                if ((printerStatus & CommonLocal.PTSTS_ERROR) != 0)
                {
                    msg += "Error ";
                }
                if ((printerStatus & CommonLocal.PTSTS_PLATEN_MOVED) != 0)
                {
                    msg += "PlatenMoved ";
                }

                // A blank line separates one event's entry from the next.
                msg += "\r\n\r\n";

                // The status event is raised off the UI thread, so the text box is updated through
                // BeginInvoke, which does not wait for a UI thread that waits in Monitoring.Stop.
                this.BeginInvoke((MethodInvoker)(() =>
                {
                    this.textBox1.AppendText(msg);
                }));
            }
        }

        private void MonitoringStatus_Shown(object sender, EventArgs e)
        {
            CommonLocal.status.GetStatusEvent += new EventHandler(ShowStatus);
        }

        private void MonitoringStatus_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A new delegate for the same method on the same form compares equal, so this removes
            // the handler added in Shown.
            CommonLocal.status.GetStatusEvent -= new EventHandler(ShowStatus);
        }
    }
}
