/*
 * A WinForms control that wraps one Chart and draws a race's vote volume together with the odds
 * history of the selected horses. DrawGraph clears the chart and first scans the selected runners
 * to size the secondary axis. It then builds one chart area, adds time markers, the volume column
 * series and one line series per runner. Axis setup and plotted values both follow the shared
 * CurrentApp.GraphKind, and m_ColorDic counts colors already used so repeated frame colors are
 * darkened. Hovering shows a tooltip for a data point. A right-click records the horse number
 * stored in the series Tag, and the 削除 menu item uses it to uncheck that horse in
 * UserControlUmaList and redraw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace OddsTrendVisualizer
{
    class UserControlOddsChart : UserControl
    {
        /// <summary>
        /// 色辞書（系列種類別出現回数）
        /// </summary>
        private Dictionary<Color, int> m_ColorDic = new Dictionary<Color, int>();
        /// <summary>
        /// どの馬番をクリックしたのか
        /// 現状はグラフ内の[削除]でしか使っていないので、
        /// インスタンス変数上で使っているわけです。
        /// </summary>
        private int ClickedUmaban = 0;

        /// <summary>
        /// Owns the tooltip and context menu created in InitializeComponent, and Dispose releases
        /// them through it.
        /// </summary>
        private IContainer components = null;
        private Chart chartOdds;
        private ToolTip toolTip1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 削除ToolStripMenuItem;

        public UserControlOddsChart()
        {
            InitializeComponent();
            // Removes the designer's placeholder Series1 and ChartArea1 right away; the designer
            // legend stays and is styled later as Legends[0].
            this.Clear();
        }
        /// <summary>
        /// グラフを消す
        /// </summary>
        public void Clear()
        {
            // Legends are not cleared, which DrawGraph relies on when it styles Legends[0].
            this.chartOdds.Series.Clear();
            this.chartOdds.ChartAreas.Clear();
            // Resetting the color counts makes the darkening in DrawOddsGraph start again for each
            // redraw.
            this.m_ColorDic.Clear();
        }

        /// <summary>
        /// Builds the chart from scratch. A first pass finds the largest odds, estimated share and
        /// popularity at or after min across the selected runners not flagged IsTorikeshi. Horse
        /// numbers missing from race.UmaList are skipped. Then the area, axes, legend, strip lines,
        /// volume series and runner lines are added in that order.
        /// </summary>
        public void DrawGraph(Race race, int[] umabans, int offset, DateTime min)
        {
            this.Clear();
            // Starting at 1.1 keeps the odds axis maximum above its 0.9 or 1.0 minimum even when
            // no runner is drawn.
            double oddsMax = 1.1;
            double percentMax = 0;
            int ninkiMax = 1;
            foreach (var umaban in umabans)
            {
                Uma uma = race.UmaList.Find(u => u.Umaban == umaban);
                if (uma != null && !uma.IsTorikeshi)
                {
                    double oddsMaxInner;
                    double percentMaxInner;
                    int ninkiMaxInner;
                    uma.GetTimeLineOddsMax(min, out oddsMaxInner, out percentMaxInner, out ninkiMaxInner);
                    oddsMax = oddsMaxInner > oddsMax ? oddsMaxInner : oddsMax;
                    percentMax = percentMaxInner > percentMax ? percentMaxInner : percentMax;
                    ninkiMax = ninkiMaxInner > ninkiMax ? ninkiMaxInner : ninkiMax;
                }
            }
            ChartArea area = new ChartArea();
            area.BackColor = Color.Black;
            this.chartOdds.ChartAreas.Add(area);
            //
            //軸設定
            //
            area.AxisX.LabelStyle.ForeColor = Color.White;
            area.AxisX.LineColor = Color.White;
            area.AxisX.MajorGrid.LineColor = Color.Gray;
            area.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            // Auto lets the chart pick minutes or hours to suit the timeline's span for the HH:mm
            // labels.
            area.AxisX.IntervalType = DateTimeIntervalType.Auto;
            area.AxisX.LabelStyle.Format = "HH:mm";
            area.AxisX.Minimum = min.ToOADate();
            //
            //投票数
            //
            area.AxisY.Name = "投票数";
            area.AxisY.LabelStyle.ForeColor = Color.DarkGray;
            area.AxisY.LineColor = Color.White;
            // A fully transparent grid color hides the volume axis grid, so only the secondary
            // axis grid shows.
            area.AxisY.MajorGrid.LineColor = Color.FromArgb(0, Color.Black);
            //
            //単勝オッズ・推定支持率・人気
            //
            area.AxisY2.LabelStyle.ForeColor = Color.White;
            area.AxisY2.LineColor = Color.White;
            area.AxisY2.MajorGrid.LineColor = Color.Gray;
            area.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            area.AxisY2.TitleForeColor = Color.White;
            switch (CurrentApp.GraphKind)
            {
                case GraphKind.Odds:
                    area.AxisY2.Name = "単勝オッズ";
                    area.AxisY2.Title = "単勝オッズ[倍]";
                    if (CurrentApp.AxisYIsLog)
                    {
                        // Example: an oddsMax of 50 gives a top of 55 on the logarithmic scale.
                        area.AxisY2.Minimum = 1.0;
                        area.AxisY2.Maximum = oddsMax * 1.1;
                        area.AxisY2.Interval = 1;
                        area.AxisY2.IsLogarithmic = true;
                    }
                    else
                    {
                        // Example: oddsMax 15 gives a top of 15.15 and an interval of 1, while
                        // oddsMax 30 gives 30.3 and an interval of 10.
                        double max = oddsMax * 1.01;
                        area.AxisY2.Minimum = 0.9;
                        area.AxisY2.Maximum = max;
                        area.AxisY2.Interval = max < 20 ? 1 : 10;
                        area.AxisY2.IsLogarithmic = false;
                        area.AxisY2.IntervalOffset = -0.9;
                        // Draws a solid white line at odds 1.0, just inside the 0.9 minimum.
                        this.AddStripLine(area.AxisY2, 1.0, Color.White, 1, ChartDashStyle.Solid, false);
                    }
                    // Reversed so the smallest odds plot at the top.
                    area.AxisY2.IsReversed = true;
                    break;
                case GraphKind.Percentage:
                    area.AxisY2.Name = "推定支持率";
                    area.AxisY2.Title = "推定支持率[%]";
                    area.AxisY2.Minimum = 0.0;
                    area.AxisY2.Maximum = percentMax * 1.01;
                    area.AxisY2.Interval = 10;
                    area.AxisY2.IsLogarithmic = false;
                    area.AxisY2.IsReversed = false;
                    break;
                default:
                    area.AxisY2.Name = "人気";
                    area.AxisY2.Title = "人気";
                    area.AxisY2.Minimum = 1.0;
                    // The extra 0.5 keeps the last rank off the edge, e.g. a ninkiMax of 16 gives
                    // 16.5; the axis is reversed so rank 1 is at the top.
                    area.AxisY2.Maximum = ninkiMax + 0.5;
                    area.AxisY2.Interval = 1;
                    area.AxisY2.IsLogarithmic = false;
                    area.AxisY2.IsReversed = true;
                    break;
            }
            area.AxisY2.Enabled = AxisEnabled.True;
            //レジェンド
            this.chartOdds.Legends[0].Docking = Docking.Left;
            this.chartOdds.Legends[0].BackColor = Color.Black;
            this.chartOdds.Legends[0].ForeColor = Color.White;
            //差分を取るタイミング（DiffTime）が指定されたら、直線を引く
            if (CurrentApp.DiffTime > 0)
            {
                // Whether the line is drawn depends on the app setting CurrentApp.DiffTime, but
                // its position comes from race.DiffTime.
                this.AddStripLine(area.AxisX, race.DiffTime.ToOADate(), Color.Purple, 2, ChartDashStyle.Solid, false);
            }
            //発走時刻にも直線を引く
            this.AddStripLine(area.AxisX, race.Hassou.ToOADate(), Color.DarkRed, 2, ChartDashStyle.Solid, false);
            //系列定義
            this.DrawVolumeGraph(race, umabans, min);
            // The volume series is added before these lines, so it is drawn first and is the first
            // legend entry.
            foreach (var umaban in umabans)
            {
                Uma uma = race.UmaList.Find(u => u.Umaban == umaban);
                if (uma != null && !uma.IsTorikeshi)
                {
                    this.DrawOddsGraph(uma, min);
                }
            }
        }
        /// <summary>
        /// Plots the entries of race.TimeLineVolumes at or after min as columns on the primary Y
        /// axis. Each column shows Volume when CurrentApp.DispVolume is set and Total otherwise.
        /// </summary>
        public void DrawVolumeGraph(Race race, int[] umabans, DateTime min)
        { 
            // Both names contain "投票数", which chartOdds_MouseMove looks for to format a vote count
            // in the tooltip.
            Series series = new Series(CurrentApp.DispVolume ? "投票数（差分）" : "投票数（合計）");
            series.ChartType = SeriesChartType.Column;
            series.XValueType = ChartValueType.DateTime;
            series.Color = umabans.Length > 0 ? Color.DarkBlue : Color.RoyalBlue;
            series.YAxisType = AxisType.Primary;
            series["PointWidth"] = "0.8";
            // For a race that is not closed, the first element is plotted as 0. isStartup is
            // cleared after the first iteration even when that element failed the min filter, so
            // in that case no zero is plotted.
            bool isStartup = !race.IsClosed;
            foreach (var volume in race.TimeLineVolumes)
            {
                if (volume.Time >= min)
                {
                    if (CurrentApp.DispVolume)
                    {
                        double reading = isStartup ? 0 : volume.Volume;
                        series.Points.AddXY(volume.Time, reading);
                    }
                    else
                    {
                        double reading = isStartup ? 0 : volume.Total;
                        series.Points.AddXY(volume.Time, reading);
                    }
                }
                isStartup = false;
            }
            this.chartOdds.Series.Add(series);
        }
        /// <summary>
        /// Adds one line on the secondary axis for the runner, colored by its frame number through
        /// Common.GetWakuColor.
        /// </summary>
        public void DrawOddsGraph(Uma uma, DateTime min)
        {
            Color oddsColor;
            Color fontColor;
            Common.GetWakuColor(uma.Wakuban, out oddsColor, out fontColor);
            if (oddsColor == Color.Black)
            {
                // Black would vanish on the black chart background.
                oddsColor = Color.DarkGray;
            }
            if (CurrentApp.Distinct)
            {
                //枠単位だと、系列により色が同じになることがあるので、
                //既に使われた色の系列は、より暗い色にしておく
                if (this.m_ColorDic.ContainsKey(oddsColor))
                {
                    // cnt counts the earlier series that already used this color, so the second
                    // use subtracts 40 from each component and the third subtracts 80, clamped at
                    // 0; a component of 200 becomes 160 and then 120.
                    int cnt = this.m_ColorDic[oddsColor];
                    this.m_ColorDic[oddsColor]++;
                    int r = Math.Max(oddsColor.R - (40 * cnt), 0);
                    int g = Math.Max(oddsColor.G - (40 * cnt), 0);
                    int b = Math.Max(oddsColor.B - (40 * cnt), 0);
                    oddsColor = Color.FromArgb(0xff, r, g, b);
                }
                else
                {
                    // The first use records a count of 1 and keeps the color unchanged.
                    this.m_ColorDic[oddsColor] = 1;
                }
            }
            // The legend name has the form "[ 5] name", with the horse number right-aligned in two
            // characters.
            Series series = this.chartOdds.Series.Add("[" + uma.Umaban.ToString().PadLeft(2) + "] " + uma.Name);
            series.ChartType = SeriesChartType.Line;
            series.BorderWidth = 2;
            series.YAxisType = AxisType.Secondary;
            series.Color = oddsColor;
            // chartOdds_MouseClick casts this Tag back to int to tell which horse was
            // right-clicked.
            series.Tag = uma.Umaban;
            //着順も記載する
            if (uma.KakuteiJyuni != 0)
            {
                // Finishing positions from Chakujun.Mikakutei up are the Chakujun.Torikeshi marker
                // set by SetSE and are shown as "-着".
                if (uma.KakuteiJyuni < (int)Chakujun.Mikakutei)
                {
                    series.Name = string.Format("{0}  {1}着", series.Name, uma.KakuteiJyuni);
                }
                else
                {
                    series.Name = series.Name + "  -着";
                }
            }
            // The history is newest-first, so points are added newest-first. X is the fetch time
            // and Y follows GraphKind, as in Uma.Newest.
            foreach (var odds in uma.TimeLineHistory)
            {
                if (odds.Time >= min)
                {
                    double yAxisValue;
                    switch (CurrentApp.GraphKind)
                    {
                        case GraphKind.Odds:
                            yAxisValue = odds.Odds;
                            break;
                        case GraphKind.Percentage:
                            yAxisValue = odds.Percentage;
                            break;
                        default:
                            yAxisValue = odds.Ninki;
                            break;
                    }
                    series.Points.AddXY(odds.Time, yAxisValue);
                }
            }
        }
        /// <summary>
        /// マウスがチャート上を動いた時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chartOdds_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                HitTestResult result = chartOdds.HitTest(e.X, e.Y);
                if (result.ChartElementType == ChartElementType.DataPoint)
                {
                    DataPoint dataPoint = result.Series.Points[result.PointIndex];
                    string seriesName = result.Series.Name;
                    DateTime xValue = DateTime.FromOADate(dataPoint.XValue);
                    string yValue;
                    // Volume series are recognised by "投票数" in their name; other series are
                    // formatted by the current GraphKind, e.g. 12.3 under GraphKind.Odds shows
                    // "オッズ：12.3倍".
                    if (seriesName.Contains("投票数"))
                    {
                        yValue = dataPoint.YValues[0].ToString("F0") + "票";
                    }
                    else if (CurrentApp.GraphKind == GraphKind.Odds)
                    {
                        yValue = "オッズ：" + dataPoint.YValues[0].ToString("F1") + "倍";
                    }
                    else if (CurrentApp.GraphKind == GraphKind.Percentage)
                    {
                        yValue = "推定支持率：" + dataPoint.YValues[0].ToString("F1") + "%";
                    }
                    else
                    {
                        yValue = dataPoint.YValues[0].ToString("F0") + "番人気";
                    }
                    // The tooltip is placed 15 pixels right of and above the cursor.
                    toolTip1.Show(seriesName + Environment.NewLine
                        + xValue.ToString() + Environment.NewLine
                        + yValue,
                        this.chartOdds, e.X + 15, e.Y - 15);
                }
                else
                {
                    this.toolTip1.Hide(this.chartOdds);
                }
            }
            catch (Exception)
            {
                // Exceptions from hit testing or formatting are ignored, so moving the mouse never
                // raises one.
                ;
            }
        }

        private void chartOdds_MouseClick(object sender, MouseEventArgs e)
        {
            // Reset on every click, so a left click or a right click off a point leaves nothing
            // for 削除 to remove.
            this.ClickedUmaban = 0;
            if (e.Button == MouseButtons.Right)
            {
                try
                {
                    HitTestResult result = chartOdds.HitTest(e.X, e.Y);
                    if (result.ChartElementType == ChartElementType.DataPoint)
                    {
                        // The volume series has no Tag, so this cast throws on its columns; the
                        // catch swallows it, ClickedUmaban stays 0 and no menu opens.
                        ClickedUmaban = (int)result.Series.Tag;
                        contextMenuStrip1.Show(chartOdds, e.Location);
                    }
                    else
                    {
                        this.toolTip1.Hide(this.chartOdds);
                    }
                }
                catch (Exception)
                {
                    ;
                }
            }
        }
        private void 削除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A value of 0 means no runner line was right-clicked.
            if (this.ClickedUmaban > 0)
            {
                UserControlUmaList list = UserControlUmaList.GetInstance();
                // Unchecks the horse in the singleton list and asks the list to redraw; the chart
                // itself is not changed here.
                list.SetCheckedByUmabans(new int[] { this.ClickedUmaban }, false);
                list.DrawGraph();
            }
        }
        /// <summary>
        /// With Interval 0 and StripWidth 0 the strip becomes a single line at intervalOffset,
        /// drawn by its border in the given color, width and dash style. Text shows the position to
        /// one decimal only when textEnabled is set.
        /// </summary>
        private void AddStripLine(Axis axis, double intervalOffset, Color color, int width, ChartDashStyle dashStyle, bool textEnabled)
        {
            string text = textEnabled ? intervalOffset.ToString("F1") : "";
            StripLine line = new StripLine
            {
                Text = text,
                TextLineAlignment = StringAlignment.Near,
                ForeColor = color,
                Interval = 0,
                IntervalOffset = intervalOffset,
                StripWidth = 0,
                BorderColor = color,
                BorderDashStyle = dashStyle,
                BorderWidth = width,
            };
            axis.StripLines.Add(line);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates the chart with a placeholder area, legend and series, wires the
        /// mouse handlers, and builds the context menu with its single 削除 item.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            this.chartOdds = new Chart();
            this.toolTip1 = new ToolTip(this.components);
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.削除ToolStripMenuItem = new ToolStripMenuItem();
            ((ISupportInitialize)(this.chartOdds)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chartOdds
            // 
            this.chartOdds.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.chartOdds.BackColor = Color.Black;
            chartArea1.BackColor = Color.Black;
            chartArea1.Name = "ChartArea1";
            this.chartOdds.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chartOdds.Legends.Add(legend1);
            this.chartOdds.Location = new Point(0, 0);
            this.chartOdds.Name = "chartOdds";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chartOdds.Series.Add(series1);
            this.chartOdds.Size = new Size(300, 200);
            this.chartOdds.TabIndex = 1;
            this.chartOdds.Text = "chart1";
            this.chartOdds.MouseClick += new MouseEventHandler(this.chartOdds_MouseClick);
            this.chartOdds.MouseMove += new MouseEventHandler(this.chartOdds_MouseMove);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.削除ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(181, 48);
            // 
            // 削除ToolStripMenuItem
            // 
            this.削除ToolStripMenuItem.Name = "削除ToolStripMenuItem";
            this.削除ToolStripMenuItem.Size = new Size(180, 22);
            this.削除ToolStripMenuItem.Text = "削除";
            this.削除ToolStripMenuItem.Click += new EventHandler(this.削除ToolStripMenuItem_Click);
            // 
            // UserControlOddsChart
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.chartOdds);
            this.Name = "UserControlOddsChart";
            this.Size = new Size(300, 200);
            ((ISupportInitialize)(this.chartOdds)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
