namespace NicoNicoCommentGetNGCount
{
    partial class Form1
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.panel1 = new System.Windows.Forms.Panel();
            this.Password_Text = new System.Windows.Forms.TextBox();
            this.Password = new System.Windows.Forms.Label();
            this.LoginID_Text = new System.Windows.Forms.TextBox();
            this.LoginID = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dataGridView1 = new NicoNicoCommentGetNGCount.DataGridViewEx();
            this.RowCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CommentNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Vpos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Command = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Content = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NGScore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Deleted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserPage = new System.Windows.Forms.DataGridViewLinkColumn();
            this.WatchID = new System.Windows.Forms.Label();
            this.WatchID_Text = new NicoNicoCommentGetNGCount.TextBoxEx();
            this.GetData = new System.Windows.Forms.Button();
            this.Status = new System.Windows.Forms.Label();
            this.SearchID = new NicoNicoCommentGetNGCount.TextBoxEx();
            this.SearchButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.SearchID);
            this.panel1.Controls.Add(this.SearchButton);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.Status);
            this.panel1.Controls.Add(this.GetData);
            this.panel1.Controls.Add(this.WatchID_Text);
            this.panel1.Controls.Add(this.WatchID);
            this.panel1.Controls.Add(this.Password_Text);
            this.panel1.Controls.Add(this.Password);
            this.panel1.Controls.Add(this.LoginID_Text);
            this.panel1.Controls.Add(this.LoginID);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1193, 51);
            this.panel1.TabIndex = 0;
            // 
            // Password_Text
            // 
            this.Password_Text.Location = new System.Drawing.Point(245, 1);
            this.Password_Text.Name = "Password_Text";
            this.Password_Text.PasswordChar = '*';
            this.Password_Text.Size = new System.Drawing.Size(100, 19);
            this.Password_Text.TabIndex = 3;
            // 
            // Password
            // 
            this.Password.AutoSize = true;
            this.Password.Location = new System.Drawing.Point(189, 4);
            this.Password.Name = "Password";
            this.Password.Size = new System.Drawing.Size(60, 12);
            this.Password.TabIndex = 2;
            this.Password.Text = "Password：";
            // 
            // LoginID_Text
            // 
            this.LoginID_Text.Location = new System.Drawing.Point(50, 1);
            this.LoginID_Text.Name = "LoginID_Text";
            this.LoginID_Text.Size = new System.Drawing.Size(100, 19);
            this.LoginID_Text.TabIndex = 1;
            // 
            // LoginID
            // 
            this.LoginID.AutoSize = true;
            this.LoginID.Location = new System.Drawing.Point(4, 4);
            this.LoginID.Name = "LoginID";
            this.LoginID.Size = new System.Drawing.Size(49, 12);
            this.LoginID.TabIndex = 0;
            this.LoginID.Text = "LoginID：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 51);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1193, 645);
            this.panel2.TabIndex = 1;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RowCount,
            this.CommentNo,
            this.Vpos,
            this.Date,
            this.Command,
            this.Content,
            this.NGScore,
            this.UserID,
            this.Deleted,
            this.UserPage});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new System.Drawing.Size(1193, 645);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.TopLeftHeaderCellMouseDown += new System.EventHandler(this.dataGridView1_TopLeftHeaderCellMouseDown);
            // 
            // RowCount
            // 
            this.RowCount.HeaderText = "";
            this.RowCount.Name = "RowCount";
            this.RowCount.ReadOnly = true;
            // 
            // CommentNo
            // 
            this.CommentNo.HeaderText = "コメントNo";
            this.CommentNo.Name = "CommentNo";
            this.CommentNo.ReadOnly = true;
            // 
            // Vpos
            // 
            this.Vpos.HeaderText = "動画上の時間";
            this.Vpos.Name = "Vpos";
            this.Vpos.ReadOnly = true;
            // 
            // Date
            // 
            this.Date.HeaderText = "投稿時間";
            this.Date.Name = "Date";
            this.Date.ReadOnly = true;
            // 
            // Command
            // 
            this.Command.HeaderText = "コマンド";
            this.Command.Name = "Command";
            this.Command.ReadOnly = true;
            // 
            // Content
            // 
            this.Content.HeaderText = "コメント内容";
            this.Content.Name = "Content";
            this.Content.ReadOnly = true;
            // 
            // NGScore
            // 
            this.NGScore.HeaderText = "NGスコア";
            this.NGScore.Name = "NGScore";
            this.NGScore.ReadOnly = true;
            // 
            // UserID
            // 
            this.UserID.HeaderText = "ユーザーID";
            this.UserID.Name = "UserID";
            this.UserID.ReadOnly = true;
            // 
            // Deleted
            // 
            this.Deleted.HeaderText = "状態";
            this.Deleted.Name = "Deleted";
            this.Deleted.ReadOnly = true;
            // 
            // UserPage
            // 
            this.UserPage.HeaderText = "ユーザーページ";
            this.UserPage.Name = "UserPage";
            this.UserPage.ReadOnly = true;
            this.UserPage.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.UserPage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // WatchID
            // 
            this.WatchID.AutoSize = true;
            this.WatchID.Location = new System.Drawing.Point(395, 4);
            this.WatchID.Name = "WatchID";
            this.WatchID.Size = new System.Drawing.Size(52, 12);
            this.WatchID.TabIndex = 4;
            this.WatchID.Text = "MovieID：";
            // 
            // WatchID_Text
            // 
            this.WatchID_Text.Location = new System.Drawing.Point(445, 1);
            this.WatchID_Text.Name = "WatchID_Text";
            this.WatchID_Text.Placeholder = "sm31235366";
            this.WatchID_Text.Size = new System.Drawing.Size(100, 19);
            this.WatchID_Text.TabIndex = 6;
            // 
            // GetData
            // 
            this.GetData.Location = new System.Drawing.Point(588, -1);
            this.GetData.Name = "GetData";
            this.GetData.Size = new System.Drawing.Size(75, 23);
            this.GetData.TabIndex = 7;
            this.GetData.Text = "GetData";
            this.GetData.UseVisualStyleBackColor = true;
            this.GetData.Click += new System.EventHandler(this.GetData_ClickAsync);
            // 
            // Status
            // 
            this.Status.AutoSize = true;
            this.Status.Location = new System.Drawing.Point(678, 4);
            this.Status.Name = "Status";
            this.Status.Size = new System.Drawing.Size(80, 12);
            this.Status.TabIndex = 8;
            this.Status.Text = "ステータス：起動";
            // 
            // SearchID
            // 
            this.SearchID.Location = new System.Drawing.Point(88, 26);
            this.SearchID.Name = "SearchID";
            this.SearchID.Placeholder = "1234567";
            this.SearchID.Size = new System.Drawing.Size(100, 19);
            this.SearchID.TabIndex = 11;
            // 
            // SearchButton
            // 
            this.SearchButton.Enabled = false;
            this.SearchButton.Location = new System.Drawing.Point(194, 24);
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.Size = new System.Drawing.Size(75, 23);
            this.SearchButton.TabIndex = 10;
            this.SearchButton.Text = "Search";
            this.SearchButton.UseVisualStyleBackColor = true;
            this.SearchButton.Click += new System.EventHandler(this.SearchButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 12);
            this.label1.TabIndex = 9;
            this.label1.Text = "ユーザーID検索：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(445, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(412, 12);
            this.label2.TabIndex = 12;
            this.label2.Text = "Example: sm0000(一般動画) or  so0000(公式動画) or watch/『00000』(数字のみ)";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1193, 696);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "NGカウントチェッカー";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label LoginID;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox Password_Text;
        private System.Windows.Forms.Label Password;
        private System.Windows.Forms.TextBox LoginID_Text;
        private DataGridViewEx dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn RowCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn CommentNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Vpos;
        private System.Windows.Forms.DataGridViewTextBoxColumn Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn Command;
        private System.Windows.Forms.DataGridViewTextBoxColumn Content;
        private System.Windows.Forms.DataGridViewTextBoxColumn NGScore;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Deleted;
        private System.Windows.Forms.DataGridViewLinkColumn UserPage;
        private System.Windows.Forms.Label WatchID;
        private System.Windows.Forms.Label Status;
        private System.Windows.Forms.Button GetData;
        private TextBoxEx WatchID_Text;
        private TextBoxEx SearchID;
        private System.Windows.Forms.Button SearchButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
