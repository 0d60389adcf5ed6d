namespace Charge
{
    partial class Fm_Login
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.TB_USER = new System.Windows.Forms.TextBox();
            this.TB_PASSWD = new System.Windows.Forms.TextBox();
            this.BT_OK = new System.Windows.Forms.Button();
            this.BT_YOUKE = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(58, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "用户名";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(58, 79);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "密码";
            // 
            // TB_USER
            // 
            this.TB_USER.Location = new System.Drawing.Point(116, 45);
            this.TB_USER.MaxLength = 50;
            this.TB_USER.Name = "TB_USER";
            this.TB_USER.Size = new System.Drawing.Size(161, 21);
            this.TB_USER.TabIndex = 1;
            // 
            // TB_PASSWD
            // 
            this.TB_PASSWD.Location = new System.Drawing.Point(116, 76);
            this.TB_PASSWD.MaxLength = 16;
            this.TB_PASSWD.Name = "TB_PASSWD";
            this.TB_PASSWD.PasswordChar = '*';
            this.TB_PASSWD.Size = new System.Drawing.Size(161, 21);
            this.TB_PASSWD.TabIndex = 3;
            // 
            // BT_OK
            // 
            this.BT_OK.Location = new System.Drawing.Point(116, 115);
            this.BT_OK.Name = "BT_OK";
            this.BT_OK.Size = new System.Drawing.Size(76, 26);
            this.BT_OK.TabIndex = 4;
            this.BT_OK.Text = "登录";
            this.BT_OK.UseVisualStyleBackColor = true;
            this.BT_OK.Click += new System.EventHandler(this.BT_OK_Click);
            // 
            // BT_YOUKE
            // 
            this.BT_YOUKE.Location = new System.Drawing.Point(201, 115);
            this.BT_YOUKE.Name = "BT_YOUKE";
            this.BT_YOUKE.Size = new System.Drawing.Size(76, 26);
            this.BT_YOUKE.TabIndex = 5;
            this.BT_YOUKE.Text = "游客";
            this.BT_YOUKE.UseVisualStyleBackColor = true;
            this.BT_YOUKE.Click += new System.EventHandler(this.BT_YOUKE_Click);
            // 
            // Fm_Login
            // 
            this.AcceptButton = this.BT_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 177);
            this.Controls.Add(this.BT_YOUKE);
            this.Controls.Add(this.BT_OK);
            this.Controls.Add(this.TB_PASSWD);
            this.Controls.Add(this.TB_USER);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "Fm_Login";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登录";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TB_USER;
        private System.Windows.Forms.TextBox TB_PASSWD;
        private System.Windows.Forms.Button BT_OK;
        private System.Windows.Forms.Button BT_YOUKE;
    }
}
