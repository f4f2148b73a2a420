/*
 * Debug window through which the owner drives a virtual printer: the button raises
 * OnSetVirtualPrinter, the Normal/Error radio buttons write CommonLocal.GetErrorStatus, and
 * SetVirtualPrinterStatus shows the status text passed in. Loading raises OnAddChangeVPStatusEvent
 * and closing raises OnRemoveChangeVPStatusEvent, so the owner subscribes to these events before
 * the form first loads.
 */
namespace FilmPrint
{
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class Debug : Form
    {
        public delegate void SetVirtualPrinterEventHandler();
        public event SetVirtualPrinterEventHandler OnSetVirtualPrinter;
        public delegate void AddChangeVPStatusEventEventHandler();
        public event AddChangeVPStatusEventEventHandler OnAddChangeVPStatusEvent;
        public delegate void RemoveChangeVPStatusEventEventHandler();
        public event RemoveChangeVPStatusEventEventHandler OnRemoveChangeVPStatusEvent;


        public Debug()
        {
            this.InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (this.OnSetVirtualPrinter != null)
            {
                this.OnSetVirtualPrinter();
            }
        }

        /// <summary>
        /// CheckedChanged fires on both buttons when the selection moves; each handler acts only
        /// for its own checked button, so the flag is written once per switch.
        /// </summary>
        private void radioButtonNormal_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonNormal.Checked)
            {
                CommonLocal.GetErrorStatus = false;
            }
        }

        private void radioButtonError_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonError.Checked)
            {
                CommonLocal.GetErrorStatus = true;
            }
        }

        public  void SetVirtualPrinterStatus(string str)
        {
            // Does nothing unless debug mode is on, and skips an unchanged text; Invoke runs the
            // update on the UI thread and needs the form's handle to exist.
            if (CommonLocal.debugMode && labelVirtualStatus.Text != str)
            {
                this.Invoke(new MethodInvoker(delegate ()
                {
                    this.labelVirtualStatus.Text = str;
                }));
            }
        }

        /// <summary>
        /// Closing detaches the set-virtual-printer handlers and asks for status events to be
        /// removed. A close by the user is then cancelled and the form hidden, so the instance and
        /// its controls survive; an application exit or shutdown goes on.
        /// </summary>
        private void Debug_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Nothing in this form subscribes this event again, so after a close the owner must
            // re-attach a handler before the button has any effect.
            if (this.OnSetVirtualPrinter != null)
            {
                this.OnSetVirtualPrinter = null;
            }

            if (this.OnRemoveChangeVPStatusEvent != null)
            {
                this.OnRemoveChangeVPStatusEvent();
            }

            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Visible = false;
            }
        }

        private void Debug_Load(object sender, EventArgs e)
        {
            // Load fires only before the first display, so re-showing a hidden form does not raise
            // this event again.
            if (this.OnAddChangeVPStatusEvent != null)
            {
                this.OnAddChangeVPStatusEvent();
            }

            this.Visible = true;
        }
    }
}
