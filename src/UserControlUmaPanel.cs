/*
 * Renders one horse's row. Each paint refreshes the labels from Uma, draws the number badge,
 * rebuilds the timeline strip and sets the change and placing labels. The strip is a new bitmap of
 * history cells laid right to left from the parent's TimeLineOffset. Each cell is tinted by
 * comparison with the next entry, and purple and red markers show where DiffTime and HassouTime
 * fall. CurrentApp.GraphKind picks the value used by the change label, the cell colours and the
 * cell text. Clicks anywhere on the row go to the parent to move the selection frame, and checkbox
 * changes ask the parent to redraw its graph.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OddsTrendVisualizer
{
    /// <summary>
    /// 馬毎に出力される基本モジュール
    /// </summary>
    internal partial class UserControlUmaPanel : UserControl
    {
        /// <summary>親ユーザコントロール</summary>
        UserControlUmaList m_Parent;

        /// <summary>馬オブジェクト</summary>
        public Uma Uma;

        /// <summary>オッズ推移画像</summary>
        Bitmap TimeLineImage;

        public bool IsChecked
        {
            get { return chkSelect.Checked; }
        }

        public bool Checked
        {
            get { return chkSelect.Checked; }
            set { chkSelect.Checked = value; }
        }

        public UserControlUmaPanel(UserControlUmaList parent, Uma uma)
        {
            m_Parent = parent;
            this.Uma = uma;

            // Must run before chkSelect is touched and before the click loop, since it creates the
            // child controls both rely on.
            InitializeComponent();

            // チェックボックスは取り消し馬は選択できないように
            chkSelect.Enabled = !this.Uma.IsTorikeshi;

            // Child labels, the checkbox and the strip receive their own clicks, so each gets the
            // panel's click handler; the designer wires the panel's own Click.
            foreach (Control ctrl in this.Controls)
            {
                ctrl.Click += UserControlUmaPanel_Click;
            }
        }

        ~UserControlUmaPanel()
        {
            ImageDispose();
        }

        /// <summary>
        /// Disposes the bitmap from the previous draw; DrawTimeLineOdds calls this just before
        /// creating and assigning a replacement.
        /// </summary>
        private void ImageDispose()
        {
            if (TimeLineImage != null) TimeLineImage.Dispose();
        }

        /// <summary>
        /// Every paint rewrites all labels and colours from the current Uma, so changing Uma and
        /// invalidating the panel is enough to refresh the row.
        /// </summary>
        private void UserControlUmaPanel_Paint(object sender, PaintEventArgs e)
        {
            Uma uma = this.Uma;

            // 取り消し馬の場合はバックカラーの色を変更
            this.BackColor = (uma.IsTorikeshi) ? Color.Silver : Color.Black;

            // 馬情報
            lblName.Text = uma.Name;
            lblOdds.Text = uma.OddsDisp;
            // Odds strictly between 0 and 10 are red: 9.9 turns red, while 10.0 and 0 stay white.
            lblOdds.ForeColor = (0 < uma.Odds && uma.Odds < 10) ? Color.Red : Color.White;

            // 馬番
            Color back, front;
            // Frame colours come from Wakuban; back fills the badge and front colours its number.
            Common.GetWakuColor(uma.Wakuban, out back, out front);

            Rectangle umabanRect = new Rectangle(28, 4, 24, 22);
            // The number is laid out in a box of the same 24 x 22 size, 2 px right of the badge at
            // x = 28, and centred in it.
            Rectangle umabanRect2 = new Rectangle(30, 4, 24, 22);
            using (var brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, umabanRect);
            }
            e.Graphics.DrawRectangle(Pens.White, umabanRect);
            Font f = new Font("MS Gothic", 10, FontStyle.Bold); // 馬番用フォント
            TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
            TextRenderer.DrawText(e.Graphics, 
                this.Uma.Umaban.ToString(), 
                f, 
                umabanRect2, 
                front, 
                flags);
            f.Dispose();

            // グラフ
            DrawTimeLineOdds(m_Parent.TimeLineOffset);

            // 差分
            if (CurrentApp.DiffTime > 0)
            {
                // In all three kinds Pink marks a move toward more popular and LightBlue the
                // opposite. The sign test is therefore flipped for Percentage, where a rise is the
                // popular direction.
                if (CurrentApp.GraphKind == GraphKind.Odds)
                {
                    var diff = uma.OddsDiff; // マイナスはオッズが下がっている＝人気の上昇
                    // Two-section format: 2 prints "+2.0", -0.4 prints "-0.4", and zero takes the
                    // first section as "+0.0".
                    lblDiff.Text = diff.ToString("+#0.0;-#0.0");
                    if (diff > 0.0)
                    {
                        lblDiff.ForeColor = Color.LightBlue;
                    }
                    else if (diff < 0.0)
                    {
                        lblDiff.ForeColor = Color.Pink;
                    }
                    else
                    {
                        lblDiff.ForeColor = Color.Gray;
                    }
                }
                else if (CurrentApp.GraphKind == GraphKind.Percentage)
                {
                    var diff = uma.PercentageDiff; // プラスは支持率が上昇している＝人気の上昇
                    lblDiff.Text = diff.ToString("+#0.0;-#0.0");
                    if (diff > 0.0)
                    {
                        lblDiff.ForeColor = Color.Pink;
                    }
                    else if (diff < 0.0)
                    {
                        lblDiff.ForeColor = Color.LightBlue;
                    }
                    else
                    {
                        lblDiff.ForeColor = Color.Gray;
                    }
                }
                else // GraphKind == GraphKind.Ninki
                {
                    var diff = uma.NinkiDiff;
                    // Rank changes are whole numbers printed without a plus sign, so 2 shows as
                    // "2" and -3 as "-3".
                    lblDiff.Text = diff.ToString();
                    if (diff > 0)
                    {
                        lblDiff.ForeColor = Color.LightBlue;
                    }
                    else if (diff < 0)
                    {
                        lblDiff.ForeColor = Color.Pink;
                    }
                    else
                    {
                        lblDiff.ForeColor = Color.Gray;
                    }
                }
            }
            else
            {
                lblDiff.Text = "";
            }

            // 着順（確定はしていない場合）
            if (uma.KakuteiJyuni == 0) // （確定はしていない場合）
            {
                lblChaku.Text = "";
            }
            else if (uma.KakuteiJyuni < (int)Chakujun.Mikakutei) // 着外でもない場合
            {
                // Places below Chakujun.Mikakutei print as numbers; the rest print as "-".
                lblChaku.Text = uma.KakuteiJyuni.ToString();
            }
            else
            {
                lblChaku.Text = "-"; // 着外
            }
        }

        /// <summary>
        /// グラフを描画
        /// X軸：時間 
        /// Y軸：小さくなるとオッズ・順位が大きくなるようにしたい
        /// 
        /// 表示時間は、自動生成にするのはあきらめて固定で。
        /// 時間で表示非表示抑制 
        /// </summary>
        /// <param name="offset"></param>
        private void DrawTimeLineOdds(int offset)
        {
            // 1行あたりの幅
            int width = Common.TimeLineOddsWidth;

            // 描画開始位置
            int startPoint = pictTimeLine.Width - width - 1;
            // Cells start at the right edge and step left one width at a time. If
            // Common.TimeLineOddsWidth were 40 on a 230 px strip, cells would start at 189, 149,
            // 109, 69, 29 and -11, the last partly clipped. The loop stops before -51, whose right
            // edge would be -11.
            int offsetY = 4;
            // The cell height: the strip height less a 4 px margin top and bottom, so 28 -
            // 8 = 20.
            int height = pictTimeLine.Height - offsetY * 2;

            // オッズ画像初期化
            ImageDispose();
            TimeLineImage = new Bitmap(pictTimeLine.Size.Width, pictTimeLine.Size.Height);
            
            pictTimeLine.Image = TimeLineImage;
            // A value of -1 means no interval matched; markers are drawn only for positions of 0
            // or more.
            int DiffPos = -1;
            int HassouPos = -1;

            using (Graphics bitmapGraphics = Graphics.FromImage(TimeLineImage))
            {
                bitmapGraphics.FillRectangle(Brushes.Black, 0, 0, pictTimeLine.Width, pictTimeLine.Height);

                // offset is the history index of the rightmost cell and climbs as cells move left.
                // The loop ends when history runs out or the next cell would lie wholly off the
                // left edge, so an offset at or past Count leaves only the black background.
                for (; offset < this.Uma.TimeLineHistory.Count  // 前に表示しているデータが全部表示し終わったなら
                    && (startPoint + width) > 0; // おっかけっこスタイルになって、つながりますよ。っていう一番前（左端）
                    offset++, startPoint -= width) // 表示行数を超えておらず
                {
                    // 方向判定
                    Color lineColor = Color.Silver;
                    // The last drawn entry has no older neighbour, so it stays silver. Each entry
                    // is compared with the one at offset + 1. NinkiUpColor marks a move toward
                    // more popular in all three kinds (lower odds, higher share, smaller rank
                    // number) and NinkiDownColor the opposite. This holds given that Time falls as
                    // the index grows, which the marker tests below also rely on.
                    if (offset < this.Uma.TimeLineHistory.Count - 1)
                    {
                        if (CurrentApp.GraphKind == GraphKind.Odds)
                        {
                            var prev = this.Uma.TimeLineHistory[offset].Odds;
                            var next = this.Uma.TimeLineHistory[offset + 1].Odds;
                            if (!this.Uma.IsTorikeshi && prev < next)
                            {
                                lineColor = CurrentApp.NinkiUpColor;
                            }
                            else if (!this.Uma.IsTorikeshi && prev > next)
                            {
                                lineColor = CurrentApp.NinkiDownColor;
                            }
                            else
                            {
                                lineColor = Color.Silver;
                            }
                        }
                        else if (CurrentApp.GraphKind == GraphKind.Percentage)
                        {
                            var prev = this.Uma.TimeLineHistory[offset].Percentage;
                            var next = this.Uma.TimeLineHistory[offset + 1].Percentage;
                            if (!this.Uma.IsTorikeshi && prev > next)
                            {
                                lineColor = CurrentApp.NinkiUpColor;
                            }
                            else if (!this.Uma.IsTorikeshi && prev < next)
                            {
                                lineColor = CurrentApp.NinkiDownColor;
                            }
                            else
                            {
                                lineColor = Color.Silver;
                            }
                        }
                        else // GraphKind == GraphKind.Ninki
                        {
                            var prev = this.Uma.TimeLineHistory[offset].Ninki;
                            var next = this.Uma.TimeLineHistory[offset + 1].Ninki;
                            if (!this.Uma.IsTorikeshi && prev < next)
                            {
                                lineColor = CurrentApp.NinkiUpColor;
                            }
                            else if (!this.Uma.IsTorikeshi && prev > next)
                            {
                                lineColor = CurrentApp.NinkiDownColor;
                            }
                            else
                            {
                                lineColor = Color.Silver;
                            }
                        }
                    }

                    // 表示自体行数を超えておらず、１件目の有効な情報だけは取得できているので
                    using (var brush = new SolidBrush(lineColor))
                    {
                        // The fill is silver for any horse with IsTorikeshi set, since each
                        // direction test requires it false. The white outline spans startPoint
                        // through startPoint + width, so neighbouring cells share a border column.
                        bitmapGraphics.FillRectangle(brush,
                            startPoint,
                            offsetY,
                            width,
                            height);
                    }

                    // 枠線を引く
                    bitmapGraphics.DrawRectangle(Pens.White,
                        startPoint,
                        offsetY,
                        width,
                        height);

                    // 表示値
                    String str = GetDrawData(offset);

                    // 文字描画
                    Font f = new Font("MS Gothic", 10f);
                    // The text sits 1 px lower than the cell, and a horse with IsTorikeshi set
                    // gets gray text instead of black.
                    Rectangle rect = new Rectangle(startPoint, offsetY + 1, width, height);
                    Color textColor = this.Uma.IsTorikeshi ? Color.Gray : Color.Black;
                    TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                    TextRenderer.DrawText(bitmapGraphics, str ?? "", f, rect, textColor, flags); // str が null参照だった
                    f.Dispose();

                    // 差分
                    if (offset < this.Uma.TimeLineHistory.Count - 1
                        && !this.Uma.IsTorikeshi
                        && (this.Uma.TimeLineHistory[offset + 1].Time <= this.Uma.DiffTime && this.Uma.DiffTime <= this.Uma.TimeLineHistory[offset].Time))
                    {
                        // The marker goes at the left edge of the cell whose span, from the older
                        // entry at offset + 1 up to entry offset, contains DiffTime. A DiffTime
                        // equal to an entry's Time matches two spans, and the later, further-left
                        // match overwrites the earlier one.
                        DiffPos = startPoint;
                    }

                    // 発走
                    if (offset < this.Uma.TimeLineHistory.Count - 1
                        && !this.Uma.IsTorikeshi
                        && (this.Uma.TimeLineHistory[offset + 1].Time <= this.Uma.HassouTime && this.Uma.HassouTime <= this.Uma.TimeLineHistory[offset].Time))
                    {
                        // The same span test for HassouTime; both tests skip the oldest drawn
                        // entry and any horse with IsTorikeshi set.
                        HassouPos = startPoint;
                    }
                }

                // 差分
                if (DiffPos >= 0)
                {
                    // Markers are drawn after every cell so they sit on top, each 2 px wide and
                    // covering the full strip height, margins included.
                    bitmapGraphics.FillRectangle(Brushes.Purple,
                        DiffPos,
                        0,
                        2,
                        pictTimeLine.Height);
                }

                // 発走
                if (HassouPos >= 0)
                {
                    bitmapGraphics.FillRectangle(Brushes.Red,
                      HassouPos,
                      0,
                      2,
                      pictTimeLine.Height);
                }
            }
        }

        /// <summary>
        /// グラフのY軸（複勝オッズ、人気、投票比率表示のとき）
        /// </summary>
        /// <param name="offset"></param>
        /// <returns></returns>
        private String GetDrawData(int offset)
        {
            // Each branch formats the entry at offset for the current GraphKind; odds of 1000 or
            // more show as "-" and ranks above 18 likewise.
            if (CurrentApp.GraphKind == GraphKind.Odds)
            {
                return (this.Uma.TimeLineHistory[offset].Odds < 1000) ? this.Uma.TimeLineHistory[offset].Odds.ToString("F1") : "-";
            }
            else if (CurrentApp.GraphKind == GraphKind.Percentage)
            {
                double per = this.Uma.TimeLineHistory[offset].Percentage;
                // One decimal and a percent sign, so 12.34 becomes "12.3%".
                return per.ToString("F1") + "%";
            }
            else if (CurrentApp.GraphKind == GraphKind.Ninki)
            {
                var ninki = this.Uma.TimeLineHistory[offset].Ninki;
                return (ninki <= 18) ? ninki.ToString() : "-";
            }
            else
            {
                throw new OddsTrendVisException("不正なグラフ種別です");
            }
        }

        /// <summary>
        /// Asks the parent to clear the selection before framing this row; the same handler serves
        /// clicks on the panel and on each child control.
        /// </summary>
        private void UserControlUmaPanel_Click(object sender, EventArgs e)
        {
            m_Parent.ClearSelect();
            SelectRect();
        }

        /// <summary>
        /// Draws straight onto the panel through CreateGraphics; Width - 1 and Height - 1 keep the
        /// right and bottom lines inside the panel.
        /// </summary>
        public void SelectRect()
        {
            using (Graphics graphic = this.CreateGraphics())
            {
                graphic.DrawRectangle(Pens.Gray, 0, 0, this.Width - 1, this.Height - 1);
            }
        }

        /// <summary>
        /// Erases the frame by redrawing the same rectangle in the current BackColor, which Paint
        /// sets to silver for a horse with IsTorikeshi and black otherwise.
        /// </summary>
        public void ClearSelect()
        {
            using (Graphics graphic = this.CreateGraphics())
            using (Pen pen = new Pen(this.BackColor))
            {
                graphic.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            }
        }

        private void chkSelect_CheckedChanged(object sender, EventArgs e)
        {
            // The constructor disables the checkbox for such a horse, but the Checked setter can
            // still tick it, so the tick is undone here. The reset raises this handler once more,
            // and setting false on an already unchecked box raises no further event.
            if (this.Uma.IsTorikeshi)
            {
                chkSelect.Checked = false;
            }
            else
            {
                m_Parent.DrawGraph();
            }
        }
    }
}
