/*
 * Dialog that collects a print data file path and a copy count, both read by the caller through
 * the public controls. It closes with OK only when a path has been chosen.
 */
using System;
using System.Windows.Forms;

namespace FilmPrint
{
    public partial class RegisterJob : Form
    {
        public RegisterJob(string filePath = "")
        {
            InitializeComponent();
            TextBoxFileName.Text = filePath;
        }

        private void RegisterJob_Load(object sender, System.EventArgs e)
        {
            // Gives the read-only path box the normal window background instead of the grey
            // read-only look.
            TextBoxFileName.BackColor = System.Drawing.SystemColors.Window;
        }

        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            // An empty path shows the "no print data" message and keeps the dialog open, so OK
            // always comes with a file path.
            if (TextBoxFileName.Text == "")
            {
                string errstr = CommonLocal.GetErrorMessage(ErrCode.NO_PRINT_DATA);
                MessageBox.Show(this, errstr, Properties.Resources.ErrMsgTitle);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        //参照ボタン
        private void ButtonOpen_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "ARP|*.arxpr";
            // Cancelling keeps the path already in the box.
            if (ofd.ShowDialog() == DialogResult.OK)
                TextBoxFileName.Text = ofd.FileName;
        }
    }
}
