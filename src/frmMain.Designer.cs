namespace OddsTrendVisualizer
{
    partial class frmMain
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.rdoOdds = new System.Windows.Forms.RadioButton();
            this.rdoPercentage = new System.Windows.Forms.RadioButton();
            this.rdoNinki = new System.Windows.Forms.RadioButton();
            this.chkAxisYIsLog = new System.Windows.Forms.CheckBox();
            this.chkDispVolume = new System.Windows.Forms.CheckBox();
            this.chkDistinct = new System.Windows.Forms.CheckBox();
            this.lblDiffTime = new System.Windows.Forms.Label();
            this.txtDiffTime = new System.Windows.Forms.TextBox();
            this.lblDebugDate = new System.Windows.Forms.Label();
            this.txtDebugDate = new System.Windows.Forms.TextBox();
            this.lvRace = new System.Windows.Forms.ListView();
            this.colJyo = new System.Windows.Forms.ColumnHeader();
            this.colRaceNum = new System.Windows.Forms.ColumnHeader();
            this.colHassou = new System.Windows.Forms.ColumnHeader();
            this.colRaceName = new System.Windows.Forms.ColumnHeader();
            this.colTosu = new System.Windows.Forms.ColumnHeader();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.pnlUmaList = new System.Windows.Forms.Panel();
            this.userControlUmaList = new OddsTrendVisualizer.UserControlUmaList();
            this.userControlOddsChart = new OddsTrendVisualizer.UserControlOddsChart();
            this.axJVLink = new AxJVDTLabLib.AxJVLink();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.pnlTop.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.pnlUmaList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnUpdate);
            this.pnlTop.Controls.Add(this.rdoOdds);
            this.pnlTop.Controls.Add(this.rdoPercentage);
            this.pnlTop.Controls.Add(this.rdoNinki);
            this.pnlTop.Controls.Add(this.chkAxisYIsLog);
            this.pnlTop.Controls.Add(this.chkDispVolume);
            this.pnlTop.Controls.Add(this.chkDistinct);
            this.pnlTop.Controls.Add(this.lblDiffTime);
            this.pnlTop.Controls.Add(this.txtDiffTime);
            this.pnlTop.Controls.Add(this.lblDebugDate);
            this.pnlTop.Controls.Add(this.txtDebugDate);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1008, 34);
            this.pnlTop.TabIndex = 0;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(8, 6);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(60, 23);
            this.btnUpdate.TabIndex = 0;
            this.btnUpdate.Text = "更新";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // rdoOdds
            // 
            this.rdoOdds.AutoSize = true;
            this.rdoOdds.Location = new System.Drawing.Point(76, 10);
            this.rdoOdds.Name = "rdoOdds";
            this.rdoOdds.Size = new System.Drawing.Size(77, 16);
            this.rdoOdds.TabIndex = 1;
            this.rdoOdds.Text = "単勝オッズ";
            this.rdoOdds.UseVisualStyleBackColor = true;
            this.rdoOdds.CheckedChanged += new System.EventHandler(this.rdoGraphKind_CheckedChanged);
            // 
            // rdoPercentage
            // 
            this.rdoPercentage.AutoSize = true;
            this.rdoPercentage.Location = new System.Drawing.Point(156, 10);
            this.rdoPercentage.Name = "rdoPercentage";
            this.rdoPercentage.Size = new System.Drawing.Size(83, 16);
            this.rdoPercentage.TabIndex = 2;
            this.rdoPercentage.Text = "推定支持率";
            this.rdoPercentage.UseVisualStyleBackColor = true;
            this.rdoPercentage.CheckedChanged += new System.EventHandler(this.rdoGraphKind_CheckedChanged);
            // 
            // rdoNinki
            // 
            this.rdoNinki.AutoSize = true;
            this.rdoNinki.Location = new System.Drawing.Point(240, 10);
            this.rdoNinki.Name = "rdoNinki";
            this.rdoNinki.Size = new System.Drawing.Size(47, 16);
            this.rdoNinki.TabIndex = 3;
            this.rdoNinki.Text = "人気";
            this.rdoNinki.UseVisualStyleBackColor = true;
            this.rdoNinki.CheckedChanged += new System.EventHandler(this.rdoGraphKind_CheckedChanged);
            // 
            // chkAxisYIsLog
            // 
            this.chkAxisYIsLog.AutoSize = true;
            this.chkAxisYIsLog.Location = new System.Drawing.Point(290, 10);
            this.chkAxisYIsLog.Name = "chkAxisYIsLog";
            this.chkAxisYIsLog.Size = new System.Drawing.Size(96, 16);
            this.chkAxisYIsLog.TabIndex = 4;
            this.chkAxisYIsLog.Text = "オッズ対数表示";
            this.chkAxisYIsLog.UseVisualStyleBackColor = true;
            this.chkAxisYIsLog.CheckedChanged += new System.EventHandler(this.chkAxisYIsLog_CheckedChanged);
            // 
            // chkDispVolume
            // 
            this.chkDispVolume.AutoSize = true;
            this.chkDispVolume.Location = new System.Drawing.Point(390, 10);
            this.chkDispVolume.Name = "chkDispVolume";
            this.chkDispVolume.Size = new System.Drawing.Size(96, 16);
            this.chkDispVolume.TabIndex = 5;
            this.chkDispVolume.Text = "投票数を差分で";
            this.chkDispVolume.UseVisualStyleBackColor = true;
            this.chkDispVolume.CheckedChanged += new System.EventHandler(this.chkDispVolume_CheckedChanged);
            // 
            // chkDistinct
            // 
            this.chkDistinct.AutoSize = true;
            this.chkDistinct.Location = new System.Drawing.Point(490, 10);
            this.chkDistinct.Name = "chkDistinct";
            this.chkDistinct.Size = new System.Drawing.Size(84, 16);
            this.chkDistinct.TabIndex = 6;
            this.chkDistinct.Text = "同色を区別";
            this.chkDistinct.UseVisualStyleBackColor = true;
            this.chkDistinct.CheckedChanged += new System.EventHandler(this.chkDistinct_CheckedChanged);
            // 
            // lblDiffTime
            // 
            this.lblDiffTime.AutoSize = true;
            this.lblDiffTime.Location = new System.Drawing.Point(576, 11);
            this.lblDiffTime.Name = "lblDiffTime";
            this.lblDiffTime.Size = new System.Drawing.Size(65, 12);
            this.lblDiffTime.TabIndex = 7;
            this.lblDiffTime.Text = "差分[分前]";
            // 
            // txtDiffTime
            // 
            this.txtDiffTime.Location = new System.Drawing.Point(640, 8);
            this.txtDiffTime.Name = "txtDiffTime";
            this.txtDiffTime.Size = new System.Drawing.Size(36, 19);
            this.txtDiffTime.TabIndex = 8;
            this.txtDiffTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDiffTime_KeyDown);
            this.txtDiffTime.Leave += new System.EventHandler(this.txtDiffTime_Leave);
            // 
            // lblDebugDate
            // 
            this.lblDebugDate.AutoSize = true;
            this.lblDebugDate.Location = new System.Drawing.Point(698, 11);
            this.lblDebugDate.Name = "lblDebugDate";
            this.lblDebugDate.Size = new System.Drawing.Size(29, 12);
            this.lblDebugDate.TabIndex = 9;
            this.lblDebugDate.Text = "日時";
            // 
            // txtDebugDate
            // 
            this.txtDebugDate.Location = new System.Drawing.Point(726, 8);
            this.txtDebugDate.Name = "txtDebugDate";
            this.txtDebugDate.Size = new System.Drawing.Size(110, 19);
            this.txtDebugDate.TabIndex = 10;
            this.txtDebugDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDebugDate_KeyDown);
            this.txtDebugDate.Leave += new System.EventHandler(this.txtDebugDate_Leave);
            // 
            // lvRace
            // 
            this.lvRace.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colJyo,
            this.colRaceNum,
            this.colHassou,
            this.colRaceName,
            this.colTosu});
            this.lvRace.Dock = System.Windows.Forms.DockStyle.Left;
            this.lvRace.FullRowSelect = true;
            this.lvRace.HideSelection = false;
            this.lvRace.Location = new System.Drawing.Point(0, 34);
            this.lvRace.MultiSelect = false;
            this.lvRace.Name = "lvRace";
            this.lvRace.Size = new System.Drawing.Size(330, 667);
            this.lvRace.TabIndex = 1;
            this.lvRace.UseCompatibleStateImageBehavior = false;
            this.lvRace.View = System.Windows.Forms.View.Details;
            this.lvRace.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvRace_ColumnClick);
            this.lvRace.SelectedIndexChanged += new System.EventHandler(this.lvRace_SelectedIndexChanged);
            // 
            // colJyo
            // 
            this.colJyo.Text = "場";
            this.colJyo.Width = 45;
            // 
            // colRaceNum
            // 
            this.colRaceNum.Text = "R";
            this.colRaceNum.Width = 30;
            // 
            // colHassou
            // 
            this.colHassou.Text = "発走";
            this.colHassou.Width = 50;
            // 
            // colRaceName
            // 
            this.colRaceName.Text = "レース名";
            this.colRaceName.Width = 155;
            // 
            // colTosu
            // 
            this.colTosu.Text = "頭数";
            this.colTosu.Width = 40;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(330, 34);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.pnlUmaList);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.userControlOddsChart);
            this.splitContainer.Size = new System.Drawing.Size(678, 667);
            this.splitContainer.SplitterDistance = 400;
            this.splitContainer.TabIndex = 2;
            // 
            // pnlUmaList
            // 
            this.pnlUmaList.AutoScroll = true;
            this.pnlUmaList.BackColor = System.Drawing.Color.Black;
            this.pnlUmaList.Controls.Add(this.userControlUmaList);
            this.pnlUmaList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUmaList.Location = new System.Drawing.Point(0, 0);
            this.pnlUmaList.Name = "pnlUmaList";
            this.pnlUmaList.Size = new System.Drawing.Size(678, 400);
            this.pnlUmaList.TabIndex = 0;
            // 
            // userControlUmaList
            // 
            this.userControlUmaList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.userControlUmaList.Location = new System.Drawing.Point(0, 0);
            this.userControlUmaList.Name = "userControlUmaList";
            this.userControlUmaList.Size = new System.Drawing.Size(660, 271);
            this.userControlUmaList.TabIndex = 0;
            // 
            // userControlOddsChart
            // 
            this.userControlOddsChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlOddsChart.Location = new System.Drawing.Point(0, 0);
            this.userControlOddsChart.Name = "userControlOddsChart";
            this.userControlOddsChart.Size = new System.Drawing.Size(678, 263);
            this.userControlOddsChart.TabIndex = 0;
            // 
            // axJVLink
            // 
            this.axJVLink.Location = new System.Drawing.Point(0, 0);
            this.axJVLink.Name = "axJVLink";
            this.axJVLink.Size = new System.Drawing.Size(16, 16);
            this.axJVLink.TabIndex = 3;
            this.axJVLink.Visible = false;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 701);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.lvRace);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.axJVLink);
            this.Name = "frmMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.pnlUmaList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.RadioButton rdoOdds;
        private System.Windows.Forms.RadioButton rdoPercentage;
        private System.Windows.Forms.RadioButton rdoNinki;
        private System.Windows.Forms.CheckBox chkAxisYIsLog;
        private System.Windows.Forms.CheckBox chkDispVolume;
        private System.Windows.Forms.CheckBox chkDistinct;
        private System.Windows.Forms.Label lblDiffTime;
        private System.Windows.Forms.TextBox txtDiffTime;
        private System.Windows.Forms.Label lblDebugDate;
        private System.Windows.Forms.TextBox txtDebugDate;
        private System.Windows.Forms.ListView lvRace;
        private System.Windows.Forms.ColumnHeader colJyo;
        private System.Windows.Forms.ColumnHeader colRaceNum;
        private System.Windows.Forms.ColumnHeader colHassou;
        private System.Windows.Forms.ColumnHeader colRaceName;
        private System.Windows.Forms.ColumnHeader colTosu;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.Panel pnlUmaList;
        private UserControlUmaList userControlUmaList;
        private UserControlOddsChart userControlOddsChart;
        private AxJVDTLabLib.AxJVLink axJVLink;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
