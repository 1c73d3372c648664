/*
 * UI tests that build the real frmMain on the sample day's data and drive it as its user would.
 * They work through its controls, its private handlers invoked by reflection, and the runner
 * list's public methods, then check lvRace, the runner panels, the stub Chart's series and axes,
 * and CurrentApp. The constructor fixes CurrentApp's statics before creating the form, because the
 * form reads them in its constructor and Load. Those statics are a debug date of 2026-12-12 09:00,
 * the odds kind, a 60-minute diff, no select-all, no volume and a 1024x740 window. Dispose closes
 * the form and clears the debug date.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace OddsTrendVisualizer.Tests
{
    /// <summary>
    /// The main window on the sample day, driven as its user would through its controls.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        private frmMain m_Form;

        public MainFormTests()
        {
            CurrentApp.DebugDate = new DateTime(2026, 12, 12, 9, 0, 0);
            CurrentApp.GraphKind = GraphKind.Odds;
            CurrentApp.DiffTime = 60;
            CurrentApp.AllSelect = false;
            CurrentApp.DispVolume = false;
            CurrentApp.FormWidth = 1024;
            CurrentApp.FormHeight = 740;
            this.m_Form = new frmMain();
            this.m_Form.Show();
            // Show raises Load, which runs JVInit and fills the race list. DoEvents lets pending
            // messages run before a test touches the form.
            Application.DoEvents();
        }

        public void Dispose()
        {
            this.m_Form.Close();
            CurrentApp.DebugDate = DateTime.MinValue;
        }

        private T Find<T>(string name) where T : Control
        {
            // The recursive search reaches controls nested inside panels and user controls. A
            // missing name fails at the [0] index.
            return (T)this.m_Form.Controls.Find(name, true)[0];
        }

        private UserControlUmaList List
        {
            get { return this.Find<UserControlUmaList>("userControlUmaList"); }
        }

        private Chart Chart
        {
            get { return this.Find<Chart>("chartOdds"); }
        }

        /// <summary>Calls the form's own handler where a test cannot raise the event itself.</summary>
        private void Raise(string handler, EventArgs e)
        {
            // A null sender is passed, which suits the handlers called this way: none of them read
            // their sender.
            typeof(frmMain).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this.m_Form, new object[] { null, e });
        }

        private void OpenRace(string raceNum)
        {
            // Selecting the row raises SelectedIndexChanged and so ShowRace. DoEvents then lets
            // the runner list paint, which is what sets StartOffset.
            this.Find<ListView>("lvRace").Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == raceNum).Selected = true;
            Application.DoEvents();
        }

        private int[] PanelOrder()
        {
            // Panels are ordered by their vertical position, so the result is the order the rows
            // appear in.
            return this.List.GetUmaPanelList().OrderBy(p => p.Top).Select(p => p.Uma.Umaban).ToArray();
        }

        [Fact]
        public void DebugDateListsThatDaysRaces()
        {
            var lvRace = this.Find<ListView>("lvRace");
            var txtDebugDate = this.Find<TextBox>("txtDebugDate");
            Assert.Equal("2026-12-12 09:00", txtDebugDate.Text);
            // Each row reads venue, race number, post time, race name and runner count.
            Assert.Equal(new[] { "中山 01 10:05 ２歳未勝利 08", "中山 02 10:35 ２歳新馬 06" },
                lvRace.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));

            txtDebugDate.Text = "2026-12-13 09:00";
            this.Raise("txtDebugDate_Leave", EventArgs.Empty);

            Assert.Equal(new DateTime(2026, 12, 13, 9, 0, 0), CurrentApp.Now);
            // The sample has no data for 12-13, so the list is empty rather than an error being
            // shown.
            Assert.Empty(lvRace.Items);
        }

        [Fact]
        public void HeaderClickSortsAndASecondClickReverses()
        {
            var lvRace = this.Find<ListView>("lvRace");
            this.Raise("lvRace_ColumnClick", new ColumnClickEventArgs(1));
            Assert.Equal(new[] { "01", "02" }, lvRace.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));

            this.Raise("lvRace_ColumnClick", new ColumnClickEventArgs(1));
            Assert.Equal(new[] { "02", "01" }, lvRace.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
        }

        [Fact]
        public void OpeningARaceShowsItsRunnersAndCheckedOnesBecomeSeries()
        {
            this.OpenRace("01");

            var panels = this.List.GetUmaPanelList();
            Assert.Equal(8, panels.Count);
            // Only runner 5, the scratched one, has a disabled check box. The single series is the
            // volume series, since nothing is checked yet.
            Assert.Equal(new[] { 5 }, panels.Where(p => !p.Controls.Find("chkSelect", false)[0].Enabled).Select(p => p.Uma.Umaban));
            Assert.Single(this.Chart.Series);

            this.List.SetCheckedByUmabans(new[] { 2, 3 });

            Assert.Equal(new[] { "投票数（合計）", "[ 2] コバルトステップ  1着", "[ 3] ハヤテノキセキ  5着" }, this.Chart.Series.Select(s => s.Name));
            // The first point lies at the 10:05 post time, because the timeline runs newest first.
            Assert.Equal(new DateTime(2026, 12, 12, 10, 5, 0).ToOADate(), this.Chart.Series[1].Points[0].XValue);
        }

        [Fact]
        public void SelectAllOnOpenDrawsEveryLineOverTheShownSpanAndScrollMovesIt()
        {
            CurrentApp.AllSelect = true;
            this.OpenRace("01");

            Race race = this.List.Race;
            Assert.True(this.List.StartOffset > 1);
            // 8 runners with one scratched give 7 runner series, plus the volume series, for 8 in
            // all.
            Assert.Equal(8, this.Chart.Series.Count);
            Assert.Equal(this.List.GetTimeLineOddsTime(this.List.StartOffset).ToOADate(), this.Chart.ChartAreas[0].AxisX.Minimum);
            // Only the snapshots at or after the time at StartOffset are plotted.
            Assert.Equal(race.TimeLineVolumes.Count(v => v.Time >= race.TimeLineVolumes[this.List.StartOffset].Time), this.Chart.Series[1].Points.Count);

            var footer = this.List.Controls.OfType<UserControlUmaFooter>().Single();
            var scrollBar = (HScrollBar)footer.Controls.Find("hScrollBar1", false)[0];
            int before = this.List.StartOffset;
            Assert.Equal(0, scrollBar.Value);
            typeof(UserControlUmaFooter).GetMethod("hScrollBar1_Scroll", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(footer, new object[] { scrollBar, new ScrollEventArgs(ScrollEventType.SmallDecrement, -2) });
            Application.DoEvents();

            Assert.Equal(2, this.List.TimeLineOffset);
            Assert.Equal(before + 2, this.List.StartOffset);
            // The test redraws the chart itself before reading the axis.
            this.m_Form.DrawGraph();
            Assert.Equal(this.List.GetTimeLineOddsTime(before + 2).ToOADate(), this.Chart.ChartAreas[0].AxisX.Minimum);
        }

        [Fact]
        public void UpdateKeepsTheChecksAndDisposesTheOldRows()
        {
            this.OpenRace("01");
            this.List.SetCheckedByUmabans(new[] { 2, 7 });
            var oldPanels = this.List.GetUmaPanelList();

            this.Find<Button>("btnUpdate").PerformClick();

            Assert.All(oldPanels, p => Assert.True(p.IsDisposed));

            Assert.Equal(new[] { 2, 7 }, this.List.GetSelectedUmabans());
            // The 3 series are the volume series plus one each for runners 2 and 7.
            Assert.Equal(3, this.Chart.Series.Count);
        }

        [Fact]
        public void GraphKindAndChartOptionsRedrawTheChart()
        {
            this.OpenRace("01");
            this.List.SetCheckedByUmabans(new[] { 2 });

            this.Find<RadioButton>("rdoPercentage").Checked = true;
            Assert.Equal(GraphKind.Percentage, CurrentApp.GraphKind);
            Assert.Equal("推定支持率[%]", this.Chart.ChartAreas[0].AxisY2.Title);
            // UmaList[1] is runner 2. The first point is its newest estimated support rate.
            Assert.Equal(this.List.Race.UmaList[1].TimeLineHistory[0].Percentage, this.Chart.Series[1].Points[0].YValues[0]);

            this.Find<CheckBox>("chkDispVolume").Checked = true;
            Assert.True(CurrentApp.DispVolume);
            Assert.Equal("投票数（差分）", this.Chart.Series[0].Name);
        }

        [Fact]
        public void DiffSortInTheOddsKindFollowsTheOddsDiff()
        {
            CurrentApp.DiffTime = 40;
            this.OpenRace("01");

            this.List.SortByDiff(5);

            // Lowest odds change first against 09:20, the scratched runner last.
            Assert.Equal(new[] { 3, 2, 8, 7, 4, 1, 6, 5 }, this.PanelOrder());
        }

        [Fact]
        public void DiffTimeIsTakenAndReachesEveryRunner()
        {
            this.OpenRace("01");
            var txtDiffTime = this.Find<TextBox>("txtDiffTime");
            Assert.Equal("60", txtDiffTime.Text);

            txtDiffTime.Text = "10";
            // This takes the Enter path. 10:05 minus 10 minutes gives the 09:55 expected below for
            // every runner and for the X-axis strip line.
            this.Raise("txtDiffTime_KeyDown", new KeyEventArgs(Keys.Enter));

            Assert.Equal(10, CurrentApp.DiffTime);
            Assert.All(this.List.Race.UmaList, u => Assert.Equal(new DateTime(2026, 12, 12, 9, 55, 0), u.DiffTime));
            Assert.Contains(this.Chart.ChartAreas[0].AxisX.StripLines, l => l.IntervalOffset == new DateTime(2026, 12, 12, 9, 55, 0).ToOADate());
        }

        [Fact]
        public void WindowSizeIsSavedOnClosing()
        {
            Assert.Equal(CurrentApp.NameWithVersion, this.m_Form.Text);
            Assert.Equal(new System.Drawing.Size(1024, 740), this.m_Form.Size);
            this.m_Form.Size = new System.Drawing.Size(900, 640);

            this.m_Form.Close();
            // The sizes are zeroed before Load, so the assertions can only pass with values that
            // Close saved.
            CurrentApp.FormWidth = CurrentApp.FormHeight = 0;
            CurrentApp.Load();

            Assert.Equal(900, CurrentApp.FormWidth);
            Assert.Equal(640, CurrentApp.FormHeight);
        }

        [Fact]
        public void DebugModeWritesTheOpenedRacesOddsAsCsv()
        {
            // IsDebug is set by reflection. The finally block turns it off even if opening fails,
            // so later tests write no CSV.
            typeof(CurrentApp).GetProperty("IsDebug").SetValue(null, true);
            string path = CurrentApp.DataPath + Sample.Race1 + ".csv";
            // The file is deleted first, so the read below sees a file written by this open.
            File.Delete(path);
            try
            {
                this.OpenRace("01");
            }
            finally
            {
                typeof(CurrentApp).GetProperty("IsDebug").SetValue(null, false);
            }

            string[] lines = File.ReadAllLines(path, Common.SJIS);
            // The 9 lines are a header followed by the 8 runners in list order.
            Assert.Equal(9, lines.Length);
            Assert.StartsWith("馬名,Diff,着順,", lines[0]);
            Assert.StartsWith("ルミナスギャロップ,", lines[1]);
            File.Delete(path);
        }
    }
}
