/*
 * Column header above the horse panels: a row of clickable labels that sort the parent list, plus
 * a strip that draws time stamps for the visible time-line columns. Each label click highlights
 * that label and calls the matching sort on the parent with a column number from 0 to 6, which the
 * parent stores. SortByColumnNumber maps that number back to a click, so a rebuilt list can apply
 * the sort again. On each paint, when the race has time-line odds, the strip is drawn again into a
 * new bitmap from the parent's current offset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OddsTrendVisualizer
{
    partial class UserControlUmaHeader : UserControl
    {
        private UserControlUmaList m_Parent;
        private Bitmap TimeLineImage;
        /// <summary>
        /// Offset just past the leftmost column drawn by the last paint; the parent exposes it as
        /// its own StartOffset.
        /// </summary>
        public int StartOffset = 0;
        public UserControlUmaHeader(UserControlUmaList parent)
        {
            this.InitializeComponent();

            this.m_Parent = parent;
        }
        ~UserControlUmaHeader()
        {
            this.ImageDispose();
        }
        /// <summary>
        /// Releases the previous bitmap before DrawTimeLineOdds creates a new one on each paint.
        /// </summary>
        private void ImageDispose()
        {
            if (this.TimeLineImage != null)
            {
                this.TimeLineImage.Dispose();
            }
        }

        private void UserControlUmaHeader_Paint(object sender, PaintEventArgs e)
        {
            if (this.m_Parent.Race.HasTimeLineOdds)
            {
                this.DrawTimeLineOdds(this.m_Parent.TimeLineOffset);
            }
        }

        /// <summary>
        /// Columns are laid out right to left: the rightmost holds the given offset and each step
        /// left adds one. E.g. a 230-pixel strip with 50-pixel columns starts at x=179 and draws at
        /// 179, 129, 79, 29 and -21 (whose right edge, 29, is still visible), then stops at -71, so
        /// five offsets are used.
        /// </summary>
        private void DrawTimeLineOdds(int offset)
        {
            int unitWD = Common.TimeLineOddsWidth;

            int startPoint = pictTimeLine.Width - unitWD - 1;

            int paddingH = 2;
            int height = pictTimeLine.Height - (paddingH * 2);

            this.ImageDispose();
            this.TimeLineImage = new Bitmap(this.pictTimeLine.Size.Width, pictTimeLine.Size.Height);

            this.pictTimeLine.Image = this.TimeLineImage;
            using (var g = Graphics.FromImage(this.TimeLineImage))
            {
                using (var brush = new SolidBrush(this.BackColor))
                {
                    g.FillRectangle(brush, 0, 0, this.pictTimeLine.Width, this.pictTimeLine.Height);
                }
                // Runs until a column lies wholly left of the strip, so a partly visible column is
                // still drawn.
                while (startPoint + unitWD > 0)
                {
                    // The parent clamps offsets past the end to the last entry, so surplus columns
                    // repeat that time.
                    var time = this.m_Parent.GetTimeLineOddsTime(offset);
                    // Only entries that fall on a whole minute get a label.
                    if (time.Second == 0)
                    {
                        var str = time.ToString("HH:mm");
                        var font = new Font("MS Gothic", 10);
                        var rectangle = new Rectangle(startPoint, paddingH + 2, unitWD, height);
                        var color = Color.White;
                        var flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;

                        TextRenderer.DrawText(g, str, font, rectangle, color, flags);
                        font.Dispose();
                    }

                    offset++;
                    startPoint -= unitWD;
                }
            }


            this.StartOffset = offset;
        }

        #region イベントハンドル

        /// <summary>
        /// Resets every label to regular white text, then marks the clicked one bold and light
        /// blue; each replaced font is disposed after the swap because setting Font creates a new
        /// font object.
        /// </summary>
        private void SetLabelBold(object sender)
        {
            foreach (var control in this.Controls)
            {
                if (control is Label)
                {
                    var lbl = (Label)control;
                    var oldFont = lbl.Font;
                    lbl.Font = new Font(lbl.Font, FontStyle.Regular);
                    oldFont.Dispose();
                    lbl.ForeColor = Color.White;
                }
            }

            if (sender is Label)
            {
                var label = (Label)sender;
                var oldFont = label.Font;
                label.Font = new Font(label.Font, FontStyle.Bold);
                oldFont.Dispose();
                label.ForeColor = Color.LightBlue;
            }

        }

        private void lblChecked_Click(object sender, EventArgs e)
        {
            this.SetLabelBold(sender);
            this.m_Parent.SortByChecked(0);
        }

        private void lblUmaban_Click(object sender, EventArgs e)
        {
            this.SetLabelBold(sender);
            this.m_Parent.SortByUmaban(1);
        }

        private void lblBamei_Click(object sender, EventArgs e)
        {
            this.SetLabelBold(sender);
            this.m_Parent.SortByBamei(2);
        }

        private void lblOdds_Click(object sender, EventArgs e)
        {
            this.SetLabelBold(sender);

            this.m_Parent.SortByOdds(3);
        }

        private void lblNewest_Click(object sender, EventArgs e)
        {
            this.SetLabelBold(sender);

            this.m_Parent.SortByNewest(4);
        }

        private void lblDiff_Click(object sender, EventArgs e)
        {
            this.SetLabelBold(sender);

            this.m_Parent.SortByDiff(5);
        }

        private void lblChakujun_Click(object sender, EventArgs e)
        {
            this.SetLabelBold(sender);

            this.m_Parent.SortByChakujun(6);
        }

        #endregion

        /// <summary>
        /// Replays the click for a stored column number, and the sort method records the same
        /// number again; any other number does nothing.
        /// </summary>
        public void SortByColumnNumber(int column)
        {
            switch (column)
            {
                case 0:
                    this.lblChecked_Click(this.lblChecked, null);
                    break;
                case 1:
                    this.lblUmaban_Click(this.lblUmaban, null);
                    break;
                case 2:
                    this.lblBamei_Click(this.lblBamei, null);
                    break;
                case 3:
                    this.lblOdds_Click(this.lblOdds, null);
                    break;
                case 4:
                    this.lblNewest_Click(this.lblNewest, null);
                    break;
                case 5:
                    this.lblDiff_Click(this.lblDiff, null);
                    break;
                case 6:
                    this.lblChakujun_Click(this.lblChakujun, null);
                    break;
                default:
                    break;
            }
        }
    }
}
