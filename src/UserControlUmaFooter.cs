/*
 * Footer strip under the horse panels that scrolls the time-line view and toggles the check state
 * of every panel. The scroll bar runs on values of 0 and below, and the scroll handler passes the
 * negated value to the parent list as its time-line offset before asking it to redraw the graph.
 * The select-all button keeps its state only in its own label text, which the parent reads and
 * restores when it rebuilds.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace OddsTrendVisualizer
{
    partial class UserControlUmaFooter : UserControl
    {
        private UserControlUmaList m_Parent;
        public bool IsUpdate { get; set; }

        /// <summary>
        /// Number of whole time-line columns that fit across the scroll bar, e.g. a 230-pixel bar
        /// with columns 46 pixels wide gives 5.
        /// </summary>
        private int DispNum
        {
            get {
                return hScrollBar1.Width / Common.TimeLineOddsWidth;
            }
        }

        public UserControlUmaFooter(UserControlUmaList parent, bool isUpdate)
        {
            // Set before InitializeComponent: auto-scaling there can raise SizeChanged, which reads it.
            this.m_Parent = parent;
            this.InitializeComponent();

            this.IsUpdate = isUpdate;
            this.chkAllSelect.Checked = CurrentApp.AllSelect;


            // スクロールバー
            this.hScrollBar1.Minimum = -parent.TimeLineNum + DispNum;
            // With Minimum at DispNum minus TimeLineNum, 20 entries and 5 visible columns give a
            // range of -15..0, so the offset sent to the parent runs from 0 to 15.
            this.hScrollBar1.Maximum = 0;
            // Mono pulls Value below Maximum while LargeChange exceeds the range; start at offset 0.
            this.hScrollBar1.Value = 0;
        }

        private void UserControlUmaFooter_Load(object sender, EventArgs e)
        {
            // Only a fresh race display auto-selects; on an update the parent restores the earlier
            // checks and button label itself.
            if (!IsUpdate && chkAllSelect.Checked)
            {
                btnSelectAll.PerformClick();
            }
        }

        private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            // A positive value would mean a negative offset, so it is pinned to 0 and the graph is
            // not redrawn.
            if (e.NewValue > 0)
            {
                e.NewValue = 0;
                return;
            }

            switch (e.Type)
            {
                // Page steps move by one screen of columns, clamped to the range, instead of by
                // the LargeChange of 1 set on resize.
                case ScrollEventType.LargeDecrement:
                    e.NewValue = Math.Max(e.OldValue - DispNum, hScrollBar1.Minimum);
                    break;

                case ScrollEventType.LargeIncrement:
                    e.NewValue = Math.Min(e.OldValue + DispNum, hScrollBar1.Maximum);
                    break;
            }

            // Value takes NewValue only after this event, so the offset is read from NewValue.
            this.m_Parent.SetTimeLineOffset(-e.NewValue);
            this.m_Parent.DrawGraph();
        }

        private void UserControlUmaFooter_SizeChanged(object sender, EventArgs e)
        {
            // A width change alters DispNum, so the range is recomputed on each resize.
            this.hScrollBar1.Minimum = -m_Parent.TimeLineNum + DispNum;
            this.hScrollBar1.Maximum = 0;
            this.hScrollBar1.LargeChange = 1;
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            if (this.btnSelectAll.Text == "全選択")
            {
                this.m_Parent.SetAllCheckedStatus(true);
                this.btnSelectAll.Text = "全解除";
                return;
            }
            else
            {
                this.m_Parent.SetAllCheckedStatus(false);
                this.btnSelectAll.Text = "全選択";
                return;
            }

        }

        /// <summary>
        /// True while the button still offers select-all, i.e. its next click would check every
        /// panel.
        /// </summary>
        public bool GetButtonIsAllSelect()
        {
            return this.btnSelectAll.Text == "全選択";
        }

        public void SetButtonStatus(bool isAllSelect)
        {
            this.btnSelectAll.Text = isAllSelect ? "全選択" : "全解除";
        }

        #region イベントハンドル
        private void chkAllSelect_CheckedChanged(object sender, EventArgs e)
        {
            CurrentApp.AllSelect = this.chkAllSelect.Checked;
        }

        #endregion

    }
}
