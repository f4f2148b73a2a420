namespace FilmPrint
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.ComboBoxPrinters = new System.Windows.Forms.ComboBox();
            this.ButtonSearch = new System.Windows.Forms.Button();
            this.LabelPrinter = new System.Windows.Forms.Label();
            this.ButtonStart = new System.Windows.Forms.Button();
            this.ButtonPause = new System.Windows.Forms.Button();
            this.DataGridViewPrintJobs = new System.Windows.Forms.DataGridView();
            this.JobID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.printDataDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.printNumDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.printDataTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.printDataSet = new FilmPrint.PrintDataSet();
            this.ButtonAdd = new System.Windows.Forms.Button();
            this.ButtonDelete = new System.Windows.Forms.Button();
            this.ButtonClearJob = new System.Windows.Forms.Button();
            this.TextBoxFilmPrintStatus = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewPrintJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printDataTableBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printDataSet)).BeginInit();
            this.SuspendLayout();
            // 
            // ComboBoxPrinters
            // 
            this.ComboBoxPrinters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxPrinters.FormattingEnabled = true;
            resources.ApplyResources(this.ComboBoxPrinters, "ComboBoxPrinters");
            this.ComboBoxPrinters.Name = "ComboBoxPrinters";
            // 
            // ButtonSearch
            // 
            resources.ApplyResources(this.ButtonSearch, "ButtonSearch");
            this.ButtonSearch.Name = "ButtonSearch";
            this.ButtonSearch.UseVisualStyleBackColor = true;
            this.ButtonSearch.Click += new System.EventHandler(this.ButtonSearch_Click);
            // 
            // LabelPrinter
            // 
            resources.ApplyResources(this.LabelPrinter, "LabelPrinter");
            this.LabelPrinter.Name = "LabelPrinter";
            // 
            // ButtonStart
            // 
            resources.ApplyResources(this.ButtonStart, "ButtonStart");
            this.ButtonStart.Name = "ButtonStart";
            this.ButtonStart.UseVisualStyleBackColor = true;
            this.ButtonStart.Click += new System.EventHandler(this.ButtonStart_Click);
            // 
            // ButtonPause
            // 
            resources.ApplyResources(this.ButtonPause, "ButtonPause");
            this.ButtonPause.Name = "ButtonPause";
            this.ButtonPause.UseVisualStyleBackColor = true;
            this.ButtonPause.Click += new System.EventHandler(this.ButtonPause_Click);
            // 
            // DataGridViewPrintJobs
            // 
            this.DataGridViewPrintJobs.AllowDrop = true;
            this.DataGridViewPrintJobs.AllowUserToAddRows = false;
            this.DataGridViewPrintJobs.AllowUserToDeleteRows = false;
            this.DataGridViewPrintJobs.AutoGenerateColumns = false;
            this.DataGridViewPrintJobs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridViewPrintJobs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.JobID,
            this.printDataDataGridViewTextBoxColumn,
            this.printNumDataGridViewTextBoxColumn});
            this.DataGridViewPrintJobs.DataSource = this.printDataTableBindingSource;
            resources.ApplyResources(this.DataGridViewPrintJobs, "DataGridViewPrintJobs");
            this.DataGridViewPrintJobs.MultiSelect = false;
            this.DataGridViewPrintJobs.Name = "DataGridViewPrintJobs";
            this.DataGridViewPrintJobs.ReadOnly = true;
            this.DataGridViewPrintJobs.RowTemplate.Height = 21;
            this.DataGridViewPrintJobs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridViewPrintJobs.DragDrop += new System.Windows.Forms.DragEventHandler(this.DataGridViewPrintJobs_DragDrop);
            this.DataGridViewPrintJobs.DragOver += new System.Windows.Forms.DragEventHandler(this.DataGridViewPrintJobs_DragOver);
            // 
            // JobID
            // 
            this.JobID.DataPropertyName = "JobID";
            resources.ApplyResources(this.JobID, "JobID");
            this.JobID.Name = "JobID";
            this.JobID.ReadOnly = true;
            // 
            // printDataDataGridViewTextBoxColumn
            // 
            this.printDataDataGridViewTextBoxColumn.DataPropertyName = "Print Data";
            resources.ApplyResources(this.printDataDataGridViewTextBoxColumn, "printDataDataGridViewTextBoxColumn");
            this.printDataDataGridViewTextBoxColumn.Name = "printDataDataGridViewTextBoxColumn";
            this.printDataDataGridViewTextBoxColumn.ReadOnly = true;
            this.printDataDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // printNumDataGridViewTextBoxColumn
            // 
            this.printNumDataGridViewTextBoxColumn.DataPropertyName = "Print Num";
            resources.ApplyResources(this.printNumDataGridViewTextBoxColumn, "printNumDataGridViewTextBoxColumn");
            this.printNumDataGridViewTextBoxColumn.Name = "printNumDataGridViewTextBoxColumn";
            this.printNumDataGridViewTextBoxColumn.ReadOnly = true;
            this.printNumDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // printDataTableBindingSource
            // 
            this.printDataTableBindingSource.DataMember = "PrintDataTable";
            this.printDataTableBindingSource.DataSource = this.printDataSet;
            // 
            // printDataSet
            // 
            this.printDataSet.DataSetName = "PrintDataSet";
            this.printDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // ButtonAdd
            // 
            resources.ApplyResources(this.ButtonAdd, "ButtonAdd");
            this.ButtonAdd.Name = "ButtonAdd";
            this.ButtonAdd.UseVisualStyleBackColor = true;
            this.ButtonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
            // 
            // ButtonDelete
            // 
            resources.ApplyResources(this.ButtonDelete, "ButtonDelete");
            this.ButtonDelete.Name = "ButtonDelete";
            this.ButtonDelete.UseVisualStyleBackColor = true;
            this.ButtonDelete.Click += new System.EventHandler(this.ButtonDelete_Click);
            // 
            // ButtonClearJob
            // 
            resources.ApplyResources(this.ButtonClearJob, "ButtonClearJob");
            this.ButtonClearJob.Name = "ButtonClearJob";
            this.ButtonClearJob.UseVisualStyleBackColor = true;
            this.ButtonClearJob.Click += new System.EventHandler(this.ButtonClearJob_Click);
            // 
            // TextBoxFilmPrintStatus
            // 
            this.TextBoxFilmPrintStatus.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.TextBoxFilmPrintStatus, "TextBoxFilmPrintStatus");
            this.TextBoxFilmPrintStatus.Name = "TextBoxFilmPrintStatus";
            this.TextBoxFilmPrintStatus.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // Form1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TextBoxFilmPrintStatus);
            this.Controls.Add(this.ButtonClearJob);
            this.Controls.Add(this.ButtonDelete);
            this.Controls.Add(this.ButtonAdd);
            this.Controls.Add(this.DataGridViewPrintJobs);
            this.Controls.Add(this.ButtonPause);
            this.Controls.Add(this.ButtonStart);
            this.Controls.Add(this.LabelPrinter);
            this.Controls.Add(this.ButtonSearch);
            this.Controls.Add(this.ComboBoxPrinters);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewPrintJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printDataTableBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printDataSet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox ComboBoxPrinters;
        private System.Windows.Forms.Button ButtonSearch;
        private System.Windows.Forms.Label LabelPrinter;
        private System.Windows.Forms.Button ButtonStart;
        private System.Windows.Forms.Button ButtonPause;
        private System.Windows.Forms.DataGridView DataGridViewPrintJobs;
        private System.Windows.Forms.Button ButtonAdd;
        private System.Windows.Forms.Button ButtonDelete;
        private System.Windows.Forms.BindingSource printDataTableBindingSource;
        private PrintDataSet printDataSet;
        private System.Windows.Forms.Button ButtonClearJob;
        private System.Windows.Forms.TextBox TextBoxFilmPrintStatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn JobID;
        private System.Windows.Forms.DataGridViewTextBoxColumn printDataDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn printNumDataGridViewTextBoxColumn;
    }
}
