namespace OddsTrendVisualizer
{
    partial class UserControlUmaPanel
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

        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.lblOdds = new System.Windows.Forms.Label();
            this.pictTimeLine = new System.Windows.Forms.PictureBox();
            this.lblChaku = new System.Windows.Forms.Label();
            this.chkSelect = new System.Windows.Forms.CheckBox();
            this.lblDiff = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictTimeLine)).BeginInit();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblName.ForeColor = System.Drawing.Color.White;
            this.lblName.Location = new System.Drawing.Point(64, 8);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(92, 15);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "ナリタブライアン";
            // 
            // lblOdds
            // 
            this.lblOdds.AutoSize = true;
            this.lblOdds.Font = new System.Drawing.Font("ＭＳ ゴシック", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblOdds.ForeColor = System.Drawing.Color.White;
            this.lblOdds.Location = new System.Drawing.Point(175, 8);
            this.lblOdds.Name = "lblOdds";
            this.lblOdds.Size = new System.Drawing.Size(31, 15);
            this.lblOdds.TabIndex = 3;
            this.lblOdds.Text = "1.1";
            this.lblOdds.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pictTimeLine
            // 
            this.pictTimeLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictTimeLine.BackColor = System.Drawing.Color.Gray;
            this.pictTimeLine.Location = new System.Drawing.Point(230, 1);
            this.pictTimeLine.Name = "pictTimeLine";
            this.pictTimeLine.Size = new System.Drawing.Size(230, 28);
            this.pictTimeLine.TabIndex = 4;
            this.pictTimeLine.TabStop = false;
            // 
            // lblChaku
            // 
            this.lblChaku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblChaku.Font = new System.Drawing.Font("ＭＳ ゴシック", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblChaku.ForeColor = System.Drawing.Color.White;
            this.lblChaku.Location = new System.Drawing.Point(515, 8);
            this.lblChaku.Name = "lblChaku";
            this.lblChaku.Size = new System.Drawing.Size(28, 16);
            this.lblChaku.TabIndex = 5;
            this.lblChaku.Text = "18";
            this.lblChaku.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // chkSelect
            // 
            this.chkSelect.AutoSize = true;
            this.chkSelect.Location = new System.Drawing.Point(6, 10);
            this.chkSelect.Name = "chkSelect";
            this.chkSelect.Size = new System.Drawing.Size(15, 14);
            this.chkSelect.TabIndex = 6;
            this.chkSelect.UseVisualStyleBackColor = true;
            this.chkSelect.CheckedChanged += new System.EventHandler(this.chkSelect_CheckedChanged);
            // 
            // lblDiff
            // 
            this.lblDiff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDiff.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDiff.ForeColor = System.Drawing.Color.White;
            this.lblDiff.Location = new System.Drawing.Point(465, 8);
            this.lblDiff.Name = "lblDiff";
            this.lblDiff.Size = new System.Drawing.Size(50, 16);
            this.lblDiff.TabIndex = 7;
            this.lblDiff.Text = "0.0";
            this.lblDiff.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // UserControlUmaPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.lblDiff);
            this.Controls.Add(this.chkSelect);
            this.Controls.Add(this.lblOdds);
            this.Controls.Add(this.lblChaku);
            this.Controls.Add(this.pictTimeLine);
            this.Controls.Add(this.lblName);
            this.Name = "UserControlUmaPanel";
            this.Size = new System.Drawing.Size(546, 30);
            this.Click += new System.EventHandler(this.UserControlUmaPanel_Click);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UserControlUmaPanel_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.pictTimeLine)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblOdds;
        private System.Windows.Forms.PictureBox pictTimeLine;
        private System.Windows.Forms.Label lblChaku;
        private System.Windows.Forms.CheckBox chkSelect;
        private System.Windows.Forms.Label lblDiff;
    }
}
