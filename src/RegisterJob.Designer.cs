namespace FilmPrint
{
    partial class RegisterJob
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

        #region Windows フォーム デザイナで生成されたコード

        
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegisterJob));
            this.TextBoxFileName = new System.Windows.Forms.TextBox();
            this.NumericUpDownPrintNum = new System.Windows.Forms.NumericUpDown();
            this.ButtonOpen = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ButtonAdd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownPrintNum)).BeginInit();
            this.SuspendLayout();
            // 
            // TextBoxFileName
            // 
            resources.ApplyResources(this.TextBoxFileName, "TextBoxFileName");
            this.TextBoxFileName.Name = "TextBoxFileName";
            this.TextBoxFileName.ReadOnly = true;
            // 
            // NumericUpDownPrintNum
            // 
            resources.ApplyResources(this.NumericUpDownPrintNum, "NumericUpDownPrintNum");
            this.NumericUpDownPrintNum.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NumericUpDownPrintNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumericUpDownPrintNum.Name = "NumericUpDownPrintNum";
            this.NumericUpDownPrintNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ButtonOpen
            // 
            resources.ApplyResources(this.ButtonOpen, "ButtonOpen");
            this.ButtonOpen.Name = "ButtonOpen";
            this.ButtonOpen.UseVisualStyleBackColor = true;
            this.ButtonOpen.Click += new System.EventHandler(this.ButtonOpen_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ButtonAdd
            // 
            resources.ApplyResources(this.ButtonAdd, "ButtonAdd");
            this.ButtonAdd.Name = "ButtonAdd";
            this.ButtonAdd.UseVisualStyleBackColor = true;
            this.ButtonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
            // 
            // RegisterJob
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ButtonAdd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ButtonOpen);
            this.Controls.Add(this.NumericUpDownPrintNum);
            this.Controls.Add(this.TextBoxFileName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegisterJob";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.RegisterJob_Load);
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownPrintNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button ButtonOpen;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button ButtonAdd;
        public System.Windows.Forms.TextBox TextBoxFileName;
        public System.Windows.Forms.NumericUpDown NumericUpDownPrintNum;
    }
}
