namespace Charge
{
    partial class SystemInfo
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.RB_CHONGZHI = new System.Windows.Forms.RadioButton();
            this.RB_CHONGLIANG = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.RB_ZONGJIA = new System.Windows.Forms.RadioButton();
            this.RB_ZONGLIANG = new System.Windows.Forms.RadioButton();
            this.BT_SAVE = new System.Windows.Forms.Button();
            this.BT_CARDKEY = new System.Windows.Forms.Button();
            this.BT_LOG = new System.Windows.Forms.Button();
            this.BT_IMPORT = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.RB_CHONGLIANG);
            this.groupBox1.Controls.Add(this.RB_CHONGZHI);
            this.groupBox1.Location = new System.Drawing.Point(20, 15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(260, 80);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "充值方式";
            // 
            // RB_CHONGZHI
            // 
            this.RB_CHONGZHI.AutoSize = true;
            this.RB_CHONGZHI.Location = new System.Drawing.Point(20, 24);
            this.RB_CHONGZHI.Name = "RB_CHONGZHI";
            this.RB_CHONGZHI.Size = new System.Drawing.Size(155, 16);
            this.RB_CHONGZHI.TabIndex = 0;
            this.RB_CHONGZHI.Text = "充值（卡内记金额）";
            // 
            // RB_CHONGLIANG
            // 
            this.RB_CHONGLIANG.AutoSize = true;
            this.RB_CHONGLIANG.Location = new System.Drawing.Point(20, 50);
            this.RB_CHONGLIANG.Name = "RB_CHONGLIANG";
            this.RB_CHONGLIANG.Size = new System.Drawing.Size(155, 16);
            this.RB_CHONGLIANG.TabIndex = 1;
            this.RB_CHONGLIANG.Text = "充量（卡内记气量）";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.RB_ZONGLIANG);
            this.groupBox2.Controls.Add(this.RB_ZONGJIA);
            this.groupBox2.Location = new System.Drawing.Point(300, 15);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(260, 80);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "显示方式";
            // 
            // RB_ZONGJIA
            // 
            this.RB_ZONGJIA.AutoSize = true;
            this.RB_ZONGJIA.Location = new System.Drawing.Point(20, 24);
            this.RB_ZONGJIA.Name = "RB_ZONGJIA";
            this.RB_ZONGJIA.Size = new System.Drawing.Size(155, 16);
            this.RB_ZONGJIA.TabIndex = 0;
            this.RB_ZONGJIA.Text = "总价（输入总价）";
            // 
            // RB_ZONGLIANG
            // 
            this.RB_ZONGLIANG.AutoSize = true;
            this.RB_ZONGLIANG.Location = new System.Drawing.Point(20, 50);
            this.RB_ZONGLIANG.Name = "RB_ZONGLIANG";
            this.RB_ZONGLIANG.Size = new System.Drawing.Size(155, 16);
            this.RB_ZONGLIANG.TabIndex = 1;
            this.RB_ZONGLIANG.Text = "总量（输入充量）";
            // 
            // BT_SAVE
            // 
            this.BT_SAVE.Location = new System.Drawing.Point(20, 105);
            this.BT_SAVE.Name = "BT_SAVE";
            this.BT_SAVE.Size = new System.Drawing.Size(125, 28);
            this.BT_SAVE.TabIndex = 2;
            this.BT_SAVE.Text = "保存设置";
            this.BT_SAVE.UseVisualStyleBackColor = true;
            this.BT_SAVE.Click += new System.EventHandler(this.BT_SAVE_Click);
            // 
            // BT_CARDKEY
            // 
            this.BT_CARDKEY.Location = new System.Drawing.Point(158, 105);
            this.BT_CARDKEY.Name = "BT_CARDKEY";
            this.BT_CARDKEY.Size = new System.Drawing.Size(125, 28);
            this.BT_CARDKEY.TabIndex = 3;
            this.BT_CARDKEY.Text = "卡密设置";
            this.BT_CARDKEY.UseVisualStyleBackColor = true;
            this.BT_CARDKEY.Click += new System.EventHandler(this.BT_CARDKEY_Click);
            // 
            // BT_LOG
            // 
            this.BT_LOG.Location = new System.Drawing.Point(296, 105);
            this.BT_LOG.Name = "BT_LOG";
            this.BT_LOG.Size = new System.Drawing.Size(125, 28);
            this.BT_LOG.TabIndex = 4;
            this.BT_LOG.Text = "系统日志";
            this.BT_LOG.UseVisualStyleBackColor = true;
            this.BT_LOG.Click += new System.EventHandler(this.BT_LOG_Click);
            // 
            // BT_IMPORT
            // 
            this.BT_IMPORT.Location = new System.Drawing.Point(435, 105);
            this.BT_IMPORT.Name = "BT_IMPORT";
            this.BT_IMPORT.Size = new System.Drawing.Size(125, 28);
            this.BT_IMPORT.TabIndex = 5;
            this.BT_IMPORT.Text = "导入数据库";
            this.BT_IMPORT.UseVisualStyleBackColor = true;
            this.BT_IMPORT.Click += new System.EventHandler(this.BT_IMPORT_Click);
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(20, 145);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(540, 280);
            this.listView1.TabIndex = 6;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "时间";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "日志信息";
            this.columnHeader2.Width = 360;
            // 
            // SystemInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(580, 445);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.BT_IMPORT);
            this.Controls.Add(this.BT_LOG);
            this.Controls.Add(this.BT_CARDKEY);
            this.Controls.Add(this.BT_SAVE);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "SystemInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "信息";
            this.Load += new System.EventHandler(this.SystemInfo_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton RB_CHONGZHI;
        private System.Windows.Forms.RadioButton RB_CHONGLIANG;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton RB_ZONGJIA;
        private System.Windows.Forms.RadioButton RB_ZONGLIANG;
        private System.Windows.Forms.Button BT_SAVE;
        private System.Windows.Forms.Button BT_CARDKEY;
        private System.Windows.Forms.Button BT_LOG;
        private System.Windows.Forms.Button BT_IMPORT;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
    }
}
