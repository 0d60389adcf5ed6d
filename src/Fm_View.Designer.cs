namespace Charge
{
    partial class Fm_View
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fm_View));
            this.BTN_InitCard = new System.Windows.Forms.Button();
            this.BTN_Charge = new System.Windows.Forms.Button();
            this.BTN_System = new System.Windows.Forms.Button();
            this.BTN_Account = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.BTN_Patch = new System.Windows.Forms.Button();
            this.BTN_Del = new System.Windows.Forms.Button();
            this.BTN_REMOTE = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // BTN_InitCard
            // 
            this.BTN_InitCard.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.BTN_InitCard.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BTN_InitCard.Image = ((System.Drawing.Image)(resources.GetObject("BTN_InitCard.Image")));
            this.BTN_InitCard.Location = new System.Drawing.Point(98, 421);
            this.BTN_InitCard.Margin = new System.Windows.Forms.Padding(2);
            this.BTN_InitCard.Name = "BTN_InitCard";
            this.BTN_InitCard.Size = new System.Drawing.Size(83, 89);
            this.BTN_InitCard.TabIndex = 1;
            this.BTN_InitCard.Text = "发卡";
            this.BTN_InitCard.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.BTN_InitCard.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.BTN_InitCard.UseVisualStyleBackColor = false;
            this.BTN_InitCard.Click += new System.EventHandler(this.BTN_InitCard_Click);
            // 
            // BTN_Charge
            // 
            this.BTN_Charge.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BTN_Charge.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BTN_Charge.Image = ((System.Drawing.Image)(resources.GetObject("BTN_Charge.Image")));
            this.BTN_Charge.Location = new System.Drawing.Point(461, 421);
            this.BTN_Charge.Margin = new System.Windows.Forms.Padding(2);
            this.BTN_Charge.Name = "BTN_Charge";
            this.BTN_Charge.Size = new System.Drawing.Size(83, 89);
            this.BTN_Charge.TabIndex = 2;
            this.BTN_Charge.Text = "充值";
            this.BTN_Charge.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.BTN_Charge.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.BTN_Charge.UseVisualStyleBackColor = false;
            this.BTN_Charge.Click += new System.EventHandler(this.BTN_Charge_Click);
            // 
            // BTN_System
            // 
            this.BTN_System.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BTN_System.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BTN_System.Image = ((System.Drawing.Image)(resources.GetObject("BTN_System.Image")));
            this.BTN_System.Location = new System.Drawing.Point(582, 421);
            this.BTN_System.Margin = new System.Windows.Forms.Padding(2);
            this.BTN_System.Name = "BTN_System";
            this.BTN_System.Size = new System.Drawing.Size(83, 89);
            this.BTN_System.TabIndex = 5;
            this.BTN_System.Text = "信息";
            this.BTN_System.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.BTN_System.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.BTN_System.UseVisualStyleBackColor = false;
            this.BTN_System.Click += new System.EventHandler(this.BTN_System_Click);
            // 
            // BTN_Account
            // 
            this.BTN_Account.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BTN_Account.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BTN_Account.Image = ((System.Drawing.Image)(resources.GetObject("BTN_Account.Image")));
            this.BTN_Account.Location = new System.Drawing.Point(820, 421);
            this.BTN_Account.Margin = new System.Windows.Forms.Padding(2);
            this.BTN_Account.Name = "BTN_Account";
            this.BTN_Account.Size = new System.Drawing.Size(83, 89);
            this.BTN_Account.TabIndex = 6;
            this.BTN_Account.Text = "账户";
            this.BTN_Account.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.BTN_Account.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.BTN_Account.UseVisualStyleBackColor = false;
            this.BTN_Account.Click += new System.EventHandler(this.BTN_Account_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(-1, 28);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(1017, 371);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(4, 7);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(13, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = " ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(850, 527);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(161, 12);
            this.label2.TabIndex = 10;
            this.label2.Text = "软件未注册，请进入账户注册";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // BTN_Patch
            // 
            this.BTN_Patch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.BTN_Patch.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BTN_Patch.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.BTN_Patch.Location = new System.Drawing.Point(219, 421);
            this.BTN_Patch.Margin = new System.Windows.Forms.Padding(2);
            this.BTN_Patch.Name = "button1";
            this.BTN_Patch.Size = new System.Drawing.Size(83, 89);
            this.BTN_Patch.TabIndex = 8;
            this.BTN_Patch.Text = "补卡";
            this.BTN_Patch.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.BTN_Patch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.BTN_Patch.UseVisualStyleBackColor = false;
            this.BTN_Patch.Click += new System.EventHandler(this.BTN_Patch_Click);
            // 
            // BTN_Del
            // 
            this.BTN_Del.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.BTN_Del.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BTN_Del.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.BTN_Del.Location = new System.Drawing.Point(340, 421);
            this.BTN_Del.Margin = new System.Windows.Forms.Padding(2);
            this.BTN_Del.Name = "button2";
            this.BTN_Del.Size = new System.Drawing.Size(83, 89);
            this.BTN_Del.TabIndex = 9;
            this.BTN_Del.Text = "销户";
            this.BTN_Del.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.BTN_Del.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.BTN_Del.UseVisualStyleBackColor = false;
            this.BTN_Del.Click += new System.EventHandler(this.BTN_Del_Click);
            // 
            // BTN_REMOTE
            // 
            this.BTN_REMOTE.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BTN_REMOTE.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BTN_REMOTE.Image = ((System.Drawing.Image)(resources.GetObject("BTN_REMOTE.Image")));
            this.BTN_REMOTE.Location = new System.Drawing.Point(703, 421);
            this.BTN_REMOTE.Margin = new System.Windows.Forms.Padding(2);
            this.BTN_REMOTE.Name = "BTN_REMOTE";
            this.BTN_REMOTE.Size = new System.Drawing.Size(83, 89);
            this.BTN_REMOTE.TabIndex = 11;
            this.BTN_REMOTE.Text = "远程";
            this.BTN_REMOTE.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.BTN_REMOTE.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.BTN_REMOTE.UseVisualStyleBackColor = false;
            this.BTN_REMOTE.Click += new System.EventHandler(this.BTN_REMOTE_Click);
            // 
            // Fm_View
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1018, 545);
            this.Controls.Add(this.BTN_REMOTE);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.BTN_Del);
            this.Controls.Add(this.BTN_Patch);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.BTN_Account);
            this.Controls.Add(this.BTN_System);
            this.Controls.Add(this.BTN_Charge);
            this.Controls.Add(this.BTN_InitCard);
            this.Controls.Add(this.pictureBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "Fm_View";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = string.Format("充值计费软件 V{0}", System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetEntryAssembly().Location).ProductVersion);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Fm_View_FormClosed);
            this.Load += new System.EventHandler(this.Fm_View_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button BTN_InitCard;
        private System.Windows.Forms.Button BTN_Charge;
        private System.Windows.Forms.Button BTN_System;
        private System.Windows.Forms.Button BTN_Account;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button BTN_Patch;
        private System.Windows.Forms.Button BTN_Del;
        private System.Windows.Forms.Button BTN_REMOTE;
    }
}
