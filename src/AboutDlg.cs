using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
namespace FilmPrint
{
    /// <summary>
    /// バージョン情報ダイアログクラス
    /// </summary>
    public class  AboutDlg : Form
    {
        /// <summary>
        /// コンテナ
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PictureBox pictureBox_Brother;
        private PictureBox pictureBox_Film;
        private Label label_Application;
        private Label label_CopyRight;
        private Button button_Ok;

        /// <summary>
        /// バージョン情報ダイアログクラス、コンストラクタ
        /// </summary>
        public AboutDlg()
        {
            InitializeComponent() ;
        }

        /// <summary>
        /// OKボタンクリックを処理する
        /// </summary>
        private void ButtonOk_Click(Object sender, EventArgs e)
        {
            Close() ;
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// 使用されているリソースに後処理を実行します
        /// </summary>
        /// <remarks>
        /// disposing が true の場合はマネージ リソースと アンマネージ リソースの両方を解放し、false の場合はアンマネージ リソースを解放する
        /// </remarks>
        protected override void Dispose( bool disposing )
        {
            // InitializeComponent never assigns components, so it stays null here and this check
            // is what keeps Dispose from throwing.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDlg));
            this.pictureBox_Brother = new System.Windows.Forms.PictureBox();
            this.pictureBox_Film = new System.Windows.Forms.PictureBox();
            this.label_Application = new System.Windows.Forms.Label();
            this.label_CopyRight = new System.Windows.Forms.Label();
            this.button_Ok = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Brother)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Film)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_Brother
            // 
            this.pictureBox_Brother.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_Brother.Image")));
            this.pictureBox_Brother.Location = new System.Drawing.Point(1, 0);
            this.pictureBox_Brother.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pictureBox_Brother.Name = "pictureBox_Brother";
            this.pictureBox_Brother.Size = new System.Drawing.Size(392, 53);
            this.pictureBox_Brother.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_Brother.TabIndex = 0;
            this.pictureBox_Brother.TabStop = false;
            // 
            // pictureBox_Film
            // 
            this.pictureBox_Film.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_Film.Image")));
            this.pictureBox_Film.Location = new System.Drawing.Point(26, 64);
            this.pictureBox_Film.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pictureBox_Film.Name = "pictureBox_Film";
            this.pictureBox_Film.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_Film.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_Film.TabIndex = 1;
            this.pictureBox_Film.TabStop = false;
            // 
            // label_Application
            // 
            this.label_Application.AutoSize = true;
            this.label_Application.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Application.Location = new System.Drawing.Point(79, 64);
            this.label_Application.Name = "label_Application";
            this.label_Application.Size = new System.Drawing.Size(244, 19);
            this.label_Application.TabIndex = 2;
            this.label_Application.Text = "GTX pro Film Print Version 3.0.0";
            // 
            // label_CopyRight
            // 
            this.label_CopyRight.AutoSize = true;
            this.label_CopyRight.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_CopyRight.Location = new System.Drawing.Point(79, 97);
            this.label_CopyRight.MaximumSize = new System.Drawing.Size(320, 0);
            this.label_CopyRight.Name = "label_CopyRight";
            this.label_CopyRight.Size = new System.Drawing.Size(314, 38);
            this.label_CopyRight.TabIndex = 3;
            this.label_CopyRight.Text = "Copyright(C) 2024 Example Co.,Ltd All Rights Reserved.";
            // 
            // button_Ok
            // 
            this.button_Ok.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_Ok.Location = new System.Drawing.Point(131, 162);
            this.button_Ok.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(128, 32);
            this.button_Ok.TabIndex = 4;
            this.button_Ok.Text = "OK";
            this.button_Ok.UseVisualStyleBackColor = true;
            this.button_Ok.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // AboutDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(391, 207);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.label_CopyRight);
            this.Controls.Add(this.label_Application);
            this.Controls.Add(this.pictureBox_Film);
            this.Controls.Add(this.pictureBox_Brother);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDlg";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GTX pro Film Print";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Brother)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Film)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
