/*
 * Main window that ties the day's race list, the runner list control and the odds chart together.
 * On load it copies the CurrentApp settings into the controls, initializes JV-Link through the
 * wrapper and fills lvRace with one row per race, keeping the Race object in each row's Tag.
 * Selecting a row passes that Race to ShowRace, which fills userControlUmaList, lets it paint, and
 * then has DrawGraph build the chart from the list's race, checked runners and timeline offsets.
 * The settings controls write straight into CurrentApp's static state and redraw. The window size
 * is saved on closing, and GetInstance returns the most recently constructed form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace OddsTrendVisualizer
{
    /// <summary>
    /// メイン画面：レース一覧、出走馬一覧、グラフと設定をつなぐ
    /// </summary>
    partial class frmMain : Form
    {
        /// <summary>最後に作られた画面</summary>
        private static frmMain m_Instance;
        /// <summary>JV-Link</summary>
        private AxJVLinkWrapper m_JVLink;
        /// <summary>レース一覧のソート</summary>
        private ListViewItemComparer m_RaceComparer = new ListViewItemComparer(5);

        public frmMain()
        {
            this.InitializeComponent();
            m_Instance = this;
            // axJVLink is created by InitializeComponent, so the wrapper can only be built after
            // that call.
            this.m_JVLink = new AxJVLinkWrapper(this.axJVLink);
            this.Text = CurrentApp.NameWithVersion;
            // These two values are written back by frmMain_FormClosing, so the window reopens at
            // the size it was closed at.
            this.Size = new Size(CurrentApp.FormWidth, CurrentApp.FormHeight);
        }

        public static frmMain GetInstance()
        {
            return m_Instance;
        }

        /// <summary>
        /// 選択馬のグラフを描く（タイムラインに表示している範囲から）
        /// </summary>
        public void DrawGraph()
        {
            UserControlUmaList list = this.userControlUmaList;
            // No race is open before the first selection, so every redraw triggered by a settings
            // control before that does nothing.
            if (list.Race == null)
            {
                return;
            }
            // The chart's left edge is the time of the timeline snapshot at StartOffset. After the
            // footer scrolls by 2, StartOffset grows by 2 and the axis minimum moves to that later
            // index's time. A race without timeline odds passes DateTime.MinValue instead.
            DateTime min = list.Race.HasTimeLineOdds ? list.GetTimeLineOddsTime(list.StartOffset) : DateTime.MinValue;
            this.userControlOddsChart.DrawGraph(list.Race, list.GetSelectedUmabans(), list.TimeLineOffset, min);
        }

        /// <summary>
        /// その日のレース一覧を読み直す
        /// </summary>
        private void ShowRaceList()
        {
            List<Race> races;
            try
            {
                // On failure the current rows stay, because the list is cleared only after the
                // read succeeds. A day with no data returns an empty list rather than throwing.
                races = Race.GetRaceList(this.m_JVLink, CurrentApp.DateID);
            }
            catch (OddsTrendVisException ex)
            {
                this.ShowError(ex);
                return;
            }
            CodeConverter cvt = CodeConverter.GetInstance();
            this.lvRace.Items.Clear();
            foreach (var race in races)
            {
                // Column order matters: the race number must stay in SubItems[1], where the tests
                // look up a race. The post time is shown as HH:mm.
                var item = new ListViewItem(new string[] {
                    cvt.Convert("2001", race.JyoCD, 0, race.JyoCD),
                    race.RaceNum,
                    race.Hassou.ToString("HH:mm"),
                    race.Name,
                    race.SyussoTosu });
                // lvRace_SelectedIndexChanged casts this Tag back to Race.
                item.Tag = race;
                this.lvRace.Items.Add(item);
            }
        }

        /// <summary>
        /// レースの出走馬一覧を表示してグラフを描く
        /// </summary>
        /// <param name="race">レース</param>
        /// <param name="isUpdate">選択状態とソートを引き継ぐか</param>
        private void ShowRace(Race race, bool isUpdate)
        {
            try
            {
                // If this throws, the graph is not drawn, and the list keeps whatever it showed
                // before.
                this.userControlUmaList.ShowUmaList(race, isUpdate);
            }
            catch (OddsTrendVisException ex)
            {
                this.ShowError(ex);
                return;
            }
            // ヘッダの描画でStartOffsetが決まるので、描画させてからグラフを描く
            Application.DoEvents();
            this.DrawGraph();

            // The CSV is written only on a fresh open, not on refreshes. Only the first runner's
            // call asks for the header, so race 01 with 8 runners gives a 9-line file.
            if (CurrentApp.IsDebug && !isUpdate)
            {
                var lines = new List<string>();
                for (int i = 0; i < race.UmaList.Count; i++)
                {
                    lines.Add(race.UmaList[i].GetDebugOddsCsv(i == 0));
                }
                File.WriteAllLines(CurrentApp.DataPath + race.RaceKey + ".csv", lines, Common.SJIS);
            }
        }

        /// <summary>
        /// エラーを表示してエラーログに追記する
        /// </summary>
        private void ShowError(OddsTrendVisException ex)
        {
            // A line is appended to the log (the file is created if it is absent), holding the
            // time in Common.DateTimeFormat followed by the message. This happens before the
            // message box is shown.
            File.AppendAllText(CurrentApp.ErrorLogFile, DateTime.Now.ToString(Common.DateTimeFormat) + " " + ex.Message + Environment.NewLine);
            Common.ShowErrorMessage(ex.Message);
        }

        /// <summary>
        /// 差分時間を設定して、開いているレースを表示し直す
        /// </summary>
        private void SetDiffTime()
        {
            // A fallback of -1 falls under the check below, so entries that cannot be read and
            // negative entries get the same message.
            int diffTime = Common.ToInt(this.txtDiffTime.Text, -1);
            if (diffTime < 0)
            {
                Common.ShowErrorMessageWithControl("差分時間は0以上の整数で入力してください。", this.txtDiffTime, this.errorProvider);
                return;
            }
            this.errorProvider.SetError(this.txtDiffTime, "");
            // The race is shown again with isUpdate true, so the checks are kept. For example,
            // with post time 10:05 and an entry of 10, every runner's DiffTime becomes 09:55.
            CurrentApp.DiffTime = diffTime;
            if (this.userControlUmaList.Race != null)
            {
                this.ShowRace(this.userControlUmaList.Race, true);
            }
        }

        /// <summary>
        /// デバッグ用の日時を設定して、レース一覧を読み直す
        /// </summary>
        private void SetDebugDate()
        {
            DateTime date;
            // Only the exact format is accepted, with the invariant culture. "2026-12-13 09:00"
            // parses, and CurrentApp.Now then reports that time.
            if (!DateTime.TryParseExact(this.txtDebugDate.Text, Common.DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                Common.ShowErrorMessageWithControl("日時は" + Common.DateTimeFormat + "の形式で入力してください。", this.txtDebugDate, this.errorProvider);
                return;
            }
            this.errorProvider.SetError(this.txtDebugDate, "");
            CurrentApp.DebugDate = date;
            // The list is rebuilt from CurrentApp.DateID. Moving to a day without data empties it.
            this.ShowRaceList();
        }

        #region イベントハンドル

        private void frmMain_Load(object sender, EventArgs e)
        {
            // Any CheckedChanged handler that runs from these assignments finds no race open, so
            // its DrawGraph call returns early.
            this.rdoOdds.Checked = CurrentApp.GraphKind == GraphKind.Odds;
            this.rdoPercentage.Checked = CurrentApp.GraphKind == GraphKind.Percentage;
            this.rdoNinki.Checked = CurrentApp.GraphKind == GraphKind.Ninki;
            this.chkAxisYIsLog.Checked = CurrentApp.AxisYIsLog;
            this.chkDispVolume.Checked = CurrentApp.DispVolume;
            this.chkDistinct.Checked = CurrentApp.Distinct;
            this.txtDiffTime.Text = CurrentApp.DiffTime.ToString();
            this.lblDebugDate.Visible = CurrentApp.IsDebug;
            this.txtDebugDate.Visible = CurrentApp.IsDebug;
            this.txtDebugDate.Text = CurrentApp.Now.ToString(Common.DateTimeFormat);

            // On a non-zero return the form stays open with an empty race list, and no further
            // JV-Link call is made here.
            int ret = this.m_JVLink.JVInit();
            if (ret != 0)
            {
                Common.ShowErrorMessage("JVInit()でエラー発生（" + ret + "）");
                return;
            }
            this.ShowRaceList();
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            CurrentApp.FormWidth = this.Width;
            CurrentApp.FormHeight = this.Height;
            CurrentApp.Save();
        }

        private void lvRace_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // 同じ列をもう一度クリックすると逆順
            this.m_RaceComparer.Column = e.Column;
            // Assigning the sorter re-sorts only when a different object is set. From the second
            // click on, it is the same comparer, so the explicit Sort is what applies the new
            // column or order.
            this.lvRace.ListViewItemSorter = this.m_RaceComparer;
            this.lvRace.Sort();
        }

        private void lvRace_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This event also fires when the selection becomes empty. In that case the open race
            // stays on screen.
            if (this.lvRace.SelectedItems.Count > 0)
            {
                this.ShowRace((Race)this.lvRace.SelectedItems[0].Tag, false);
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            this.ShowRaceList();
            // The Race object held by the runner list is reopened, not the new one from the
            // refreshed list. With isUpdate true, its checks and sort are kept.
            if (this.userControlUmaList.Race != null)
            {
                this.ShowRace(this.userControlUmaList.Race, true);
            }
        }

        private void rdoGraphKind_CheckedChanged(object sender, EventArgs e)
        {
            // Switching radio buttons raises this event twice, once for the button that unchecks.
            // That call returns here, so the setting changes and the chart redraws only once.
            if (!((RadioButton)sender).Checked)
            {
                return;
            }
            // When neither of the other two buttons is checked, the kind falls back to Odds.
            if (this.rdoPercentage.Checked)
            {
                CurrentApp.GraphKind = GraphKind.Percentage;
            }
            else if (this.rdoNinki.Checked)
            {
                CurrentApp.GraphKind = GraphKind.Ninki;
            }
            else
            {
                CurrentApp.GraphKind = GraphKind.Odds;
            }
            this.userControlUmaList.Refresh();
            this.DrawGraph();
        }

        private void chkAxisYIsLog_CheckedChanged(object sender, EventArgs e)
        {
            CurrentApp.AxisYIsLog = this.chkAxisYIsLog.Checked;
            this.DrawGraph();
        }

        private void chkDispVolume_CheckedChanged(object sender, EventArgs e)
        {
            CurrentApp.DispVolume = this.chkDispVolume.Checked;
            this.DrawGraph();
        }

        private void chkDistinct_CheckedChanged(object sender, EventArgs e)
        {
            CurrentApp.Distinct = this.chkDistinct.Checked;
            this.DrawGraph();
        }

        private void txtDiffTime_Leave(object sender, EventArgs e)
        {
            // Pressing Enter and then leaving the box applies the value twice, and the race is
            // shown again each time.
            this.SetDiffTime();
        }

        private void txtDiffTime_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.SetDiffTime();
            }
        }

        private void txtDebugDate_Leave(object sender, EventArgs e)
        {
            this.SetDebugDate();
        }

        private void txtDebugDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.SetDebugDate();
            }
        }

        #endregion
    }
}
