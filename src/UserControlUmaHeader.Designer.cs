namespace OddsTrendVisualizer
{
    partial class UserControlUmaHeader
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblUmaban = new System.Windows.Forms.Label();
            this.lblBamei = new System.Windows.Forms.Label();
            this.lblOdds = new System.Windows.Forms.Label();
            this.pictTimeLine = new System.Windows.Forms.PictureBox();
            this.lblChakujun = new System.Windows.Forms.Label();
            this.lblDiff = new System.Windows.Forms.Label();
            this.lblChecked = new System.Windows.Forms.Label();
            this.lblNewest = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictTimeLine)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUmaban
            // 
            this.lblUmaban.AutoSize = true;
            this.lblUmaban.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUmaban.ForeColor = System.Drawing.Color.White;
            this.lblUmaban.Location = new System.Drawing.Point(23, 24);
            this.lblUmaban.Name = "lblUmaban";
            this.lblUmaban.Size = new System.Drawing.Size(35, 14);
            this.lblUmaban.TabIndex = 0;
            this.lblUmaban.Text = "馬番";
            this.lblUmaban.Click += new System.EventHandler(this.lblUmaban_Click);
            // 
            // lblBamei
            // 
            this.lblBamei.AutoSize = true;
            this.lblBamei.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBamei.ForeColor = System.Drawing.Color.White;
            this.lblBamei.Location = new System.Drawing.Point(95, 24);
            this.lblBamei.Name = "lblBamei";
            this.lblBamei.Size = new System.Drawing.Size(35, 14);
            this.lblBamei.TabIndex = 0;
            this.lblBamei.Text = "馬名";
            this.lblBamei.Click += new System.EventHandler(this.lblBamei_Click);
            // 
            // lblOdds
            // 
            this.lblOdds.AutoSize = true;
            this.lblOdds.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblOdds.ForeColor = System.Drawing.Color.White;
            this.lblOdds.Location = new System.Drawing.Point(183, 24);
            this.lblOdds.Name = "lblOdds";
            this.lblOdds.Size = new System.Drawing.Size(37, 14);
            this.lblOdds.TabIndex = 0;
            this.lblOdds.Text = "オッズ";
            this.lblOdds.Click += new System.EventHandler(this.lblOdds_Click);
            // 
            // pictTimeLine
            // 
            this.pictTimeLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictTimeLine.BackColor = System.Drawing.Color.DimGray;
            this.pictTimeLine.Location = new System.Drawing.Point(230, 18);
            this.pictTimeLine.Name = "pictTimeLine";
            this.pictTimeLine.Size = new System.Drawing.Size(230, 22);
            this.pictTimeLine.TabIndex = 5;
            this.pictTimeLine.TabStop = false;
            // 
            // lblChakujun
            // 
            this.lblChakujun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblChakujun.AutoSize = true;
            this.lblChakujun.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblChakujun.ForeColor = System.Drawing.Color.White;
            this.lblChakujun.Location = new System.Drawing.Point(518, 24);
            this.lblChakujun.Name = "lblChakujun";
            this.lblChakujun.Size = new System.Drawing.Size(21, 14);
            this.lblChakujun.TabIndex = 0;
            this.lblChakujun.Text = "着";
            this.lblChakujun.Click += new System.EventHandler(this.lblChakujun_Click);
            // 
            // lblDiff
            // 
            this.lblDiff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDiff.AutoSize = true;
            this.lblDiff.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDiff.ForeColor = System.Drawing.Color.White;
            this.lblDiff.Location = new System.Drawing.Point(483, 24);
            this.lblDiff.Name = "lblDiff";
            this.lblDiff.Size = new System.Drawing.Size(27, 14);
            this.lblDiff.TabIndex = 6;
            this.lblDiff.Text = "Diff";
            this.lblDiff.Click += new System.EventHandler(this.lblDiff_Click);
            // 
            // lblChecked
            // 
            this.lblChecked.AutoSize = true;
            this.lblChecked.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblChecked.ForeColor = System.Drawing.Color.White;
            this.lblChecked.Location = new System.Drawing.Point(3, 24);
            this.lblChecked.Name = "lblChecked";
            this.lblChecked.Size = new System.Drawing.Size(16, 14);
            this.lblChecked.TabIndex = 7;
            this.lblChecked.Text = "C";
            this.lblChecked.Click += new System.EventHandler(this.lblChecked_Click);
            // 
            // lblNewest
            // 
            this.lblNewest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNewest.AutoSize = true;
            this.lblNewest.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblNewest.ForeColor = System.Drawing.Color.White;
            this.lblNewest.Location = new System.Drawing.Point(417, 24);
            this.lblNewest.Name = "lblNewest";
            this.lblNewest.Size = new System.Drawing.Size(35, 14);
            this.lblNewest.TabIndex = 8;
            this.lblNewest.Text = "最新";
            this.lblNewest.Click += new System.EventHandler(this.lblNewest_Click);
            // 
            // UserControlUmaHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.lblNewest);
            this.Controls.Add(this.lblChecked);
            this.Controls.Add(this.lblDiff);
            this.Controls.Add(this.pictTimeLine);
            this.Controls.Add(this.lblChakujun);
            this.Controls.Add(this.lblOdds);
            this.Controls.Add(this.lblBamei);
            this.Controls.Add(this.lblUmaban);
            this.Name = "UserControlUmaHeader";
            this.Size = new System.Drawing.Size(546, 43);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UserControlUmaHeader_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.pictTimeLine)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblUmaban;
        private System.Windows.Forms.Label lblBamei;
        private System.Windows.Forms.Label lblOdds;
        private System.Windows.Forms.PictureBox pictTimeLine;
        private System.Windows.Forms.Label lblChakujun;
        private System.Windows.Forms.Label lblDiff;
        private System.Windows.Forms.Label lblChecked;
        private System.Windows.Forms.Label lblNewest;
    }
}
