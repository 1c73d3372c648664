/*
 * Scrolling list that builds one panel per horse of a race between a header and a footer, and
 * holds the shared view state they read: the race, the time-line length and the time-line offset.
 * ShowUmaList rebuilds all children from the race and, on an update, carries over the checks, the
 * footer's select-all label and the last sort column. The header's label clicks call the sort
 * methods, which only reposition panels. The footer's scroll bar calls SetTimeLineOffset and
 * DrawGraph, and the header and panels read TimeLineOffset and GetTimeLineOddsTime when they
 * repaint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace OddsTrendVisualizer
{
    partial class UserControlUmaList : UserControl
    {
        /// <summary>
        /// Set by each constructor call, so GetInstance returns the latest list created.
        /// </summary>
        private static UserControlUmaList m_Instance;

        private UserControlUmaHeader m_UmaHeader;
        private UserControlUmaFooter m_UmaFooter;

        public Race Race { get; private set; }
        /// <summary>
        /// Forwards the value of the first header child, or 0 when there is no header, e.g. after
        /// Clear.
        /// </summary>
        public int StartOffset
        {
            get
            {
                foreach (var control in this.Controls)
                {
                    if (control is UserControlUmaHeader)
                    {
                        return ((UserControlUmaHeader)control).StartOffset;
                    }
                }
                return 0;
            }
        }
        public int TimeLineNum { get; private set; }
        public int TimeLineOffset { get; private set; }

        /// <summary>
        /// Each child is this many pixels narrower than the list.
        /// </summary>
        private const int WidthOffset = 5;
        /// <summary>
        /// Column number of the last sort, applied again after each rebuild; -1 means none.
        /// </summary>
        private int m_SortColumnNumber = -1;
        public UserControlUmaList()
        {
            this.InitializeComponent();
            m_Instance = this;
        }
        public static UserControlUmaList GetInstance()
        {
            return m_Instance;
        }

        public void Clear()
        {
            // The removed children are disposed, so their window handles and GDI resources are
            // released.
            var removed = this.Controls.Cast<Control>().ToArray();
            this.Controls.Clear();
            foreach (var control in removed)
            {
                control.Dispose();
            }
        }

        public void ResetSortSettings()
        {
            this.m_SortColumnNumber = -1;
        }



        /// <summary>
        /// Builds in a fixed order: the header, the panels stacked under it, the footer below the
        /// last panel, then the list height. All children stay hidden until the end, so the
        /// replayed sort and the restored checks are in place before anything shows. A null race
        /// leaves the current display untouched.
        /// </summary>
        public void ShowUmaList(Race race, bool isUpdate)
        {
            if (race == null)
            {
                return;
            }

            this.Race = race;
            var selectUmabans = new int[0];
            var allSelectStatus = false;
            // Checks and the select-all button state exist only in the child controls, so they
            // must be read before Clear removes them.
            if (isUpdate)
            {
                selectUmabans = this.GetSelectedUmabans();
                allSelectStatus = this.GetAllSelectStatus();
            }
            this.Clear();
            // Reset so that each newly built race starts at offset 0.
            this.TimeLineNum = 0;
            this.TimeLineOffset = 0;

            // Fills race.UmaList, which the panel loop below iterates.
            race.GetUmaListFromJVLink();
            var top = 10;
            m_UmaHeader = new UserControlUmaHeader(this);
            m_UmaHeader.Top = top;
            m_UmaHeader.Width = this.Width - WidthOffset;
            m_UmaHeader.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_UmaHeader.Visible = false;
            this.Controls.Add(m_UmaHeader);

            // Panels start at the header's bottom edge (its top is 10), and SetNewOrder restacks
            // from the same point.
            top = m_UmaHeader.Height + 10;

            foreach (var uma in race.UmaList)
            {
                var panel = new UserControlUmaPanel(this, uma);
                panel.Top = top;
                top += panel.Height;
                panel.Width = this.Width - WidthOffset;
                panel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

                panel.Visible = false;

                this.Controls.Add(panel);
            }

            // Must be set before the footer is built, because its constructor and its resize
            // handler size the scroll bar from TimeLineNum.
            this.TimeLineNum = race.TimeLineOddsCount;

            m_UmaFooter = new UserControlUmaFooter(this, isUpdate);
            m_UmaFooter.Top = top;
            top += m_UmaFooter.Height;
            m_UmaFooter.Width = this.Width - WidthOffset;
            m_UmaFooter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            this.Controls.Add(m_UmaFooter);
            // E.g. a 43-pixel header, three 30-pixel panels and a 31-pixel footer give tops of 53
            // for the first panel and 143 for the footer, a final top of 174, and a list height of
            // 184.
            this.Height = top + 10;

            if (isUpdate)
            {
                // Checks are matched by Umaban, so they carry over to the newly created panels.
                this.SetCheckedByUmabans(selectUmabans);
                this.SetAllSelectStatus(allSelectStatus);
            }

            // Sorting through the header also restores the highlight on its label.
            if (this.m_SortColumnNumber >= 0)
            {
                m_UmaHeader.SortByColumnNumber(this.m_SortColumnNumber);
            }

            foreach (var control in this.Controls)
            {
                if (control is UserControlUmaHeader ||
                    control is UserControlUmaFooter ||
                    control is UserControlUmaPanel)
                {
                    ((Control)control).Visible = true;
                }
            }
        }

        /// <summary>
        /// Collects panels in Controls order, which is the order they were added, not the order
        /// they are shown in.
        /// </summary>
        public List<UserControlUmaPanel> GetUmaPanelList()
        {
            var list = new List<UserControlUmaPanel>();
            foreach (var control in this.Controls)
            {
                if (control is UserControlUmaPanel)
                {
                    list.Add((UserControlUmaPanel)control);
                }
            }
            return list;
        }


        /// <summary>
        /// Checked panels come first: comparing b to a puts true before false.
        /// </summary>
        public void SortByChecked(int sortColumnNumber)
        {
            var sortedList = this.GetUmaPanelList();

            sortedList.Sort(new Comparison<UserControlUmaPanel>(
                delegate(UserControlUmaPanel a, UserControlUmaPanel b)
                {
                    return b.Checked.CompareTo(a.Checked);
                }));

            this.SetNewOrder(sortedList);
            this.m_SortColumnNumber = sortColumnNumber;
        }

        public void SortByUmaban(int sortColumnNumber)
        {
            var sortedList = this.GetUmaPanelList();

            sortedList.Sort(new Comparison<UserControlUmaPanel>(
                delegate(UserControlUmaPanel a, UserControlUmaPanel b)
                {
                    return a.Uma.Umaban - b.Uma.Umaban;
                }));

            this.SetNewOrder(sortedList);
            this.m_SortColumnNumber = sortColumnNumber;
        }

        public void SortByBamei(int sortColumnNumber)
        {
            var sortedList = this.GetUmaPanelList();

            sortedList.Sort(new Comparison<UserControlUmaPanel>(
                delegate(UserControlUmaPanel a, UserControlUmaPanel b)
                {
                    return a.Uma.Name.CompareTo(b.Uma.Name);
                }));

            this.SetNewOrder(sortedList);
            this.m_SortColumnNumber = sortColumnNumber;
        }

        public void SortByOdds(int sortColumnNumber)
        {
            var sortedList = this.GetUmaPanelList();

            sortedList.Sort(new Comparison<UserControlUmaPanel>(
                delegate(UserControlUmaPanel a, UserControlUmaPanel b)
                {
                    // Panels whose IsTorikeshi is true sink to the bottom; the rest go by
                    // ascending Ninki.
                    if (a.Uma.IsTorikeshi && !b.Uma.IsTorikeshi) return 1;
                    if (!a.Uma.IsTorikeshi && b.Uma.IsTorikeshi) return -1;

                    return a.Uma.Ninki.CompareTo(b.Uma.Ninki);
                }));

            this.SetNewOrder(sortedList);
            this.m_SortColumnNumber = sortColumnNumber;
        }

        public void SortByNewest(int sortColumnNumber)
        {
            var sortedList = this.GetUmaPanelList();

            sortedList.Sort(new Comparison<UserControlUmaPanel>(
                delegate(UserControlUmaPanel a, UserControlUmaPanel b)
                {
                    if (a.Uma.IsTorikeshi && !b.Uma.IsTorikeshi) return 1;
                    if (!a.Uma.IsTorikeshi && b.Uma.IsTorikeshi) return -1;

                    return a.Uma.Newest.CompareTo(b.Uma.Newest);
                }));

            this.SetNewOrder(sortedList);
            this.m_SortColumnNumber = sortColumnNumber;
        }

        /// <summary>
        /// Key and direction follow CurrentApp.GraphKind: OddsDiff ascending for Odds,
        /// PercentageDiff descending for Percentage, NinkiDiff ascending otherwise; IsTorikeshi
        /// panels go last in all three.
        /// </summary>
        public void SortByDiff(int sortColumnNumber)
        {
            var sortedList = this.GetUmaPanelList();
            if (CurrentApp.GraphKind == GraphKind.Odds)
            {
                sortedList.Sort(new Comparison<UserControlUmaPanel>(
                    delegate(UserControlUmaPanel a, UserControlUmaPanel b)
                    {
                        if (a.Uma.IsTorikeshi && !b.Uma.IsTorikeshi) return 1;
                        if (!a.Uma.IsTorikeshi && b.Uma.IsTorikeshi) return -1;

                        return a.Uma.OddsDiff.CompareTo(b.Uma.OddsDiff);
                    }));
            }
            else if (CurrentApp.GraphKind == GraphKind.Percentage)
            {
                sortedList.Sort(new Comparison<UserControlUmaPanel>(
                    delegate(UserControlUmaPanel a, UserControlUmaPanel b)
                    {
                        if (a.Uma.IsTorikeshi && !b.Uma.IsTorikeshi) return 1;
                        if (!a.Uma.IsTorikeshi && b.Uma.IsTorikeshi) return -1;

                        return b.Uma.PercentageDiff.CompareTo(a.Uma.PercentageDiff);
                    }));
            }
            else
            {
                sortedList.Sort(new Comparison<UserControlUmaPanel>(
                    delegate(UserControlUmaPanel a, UserControlUmaPanel b)
                    {
                        if (a.Uma.IsTorikeshi && !b.Uma.IsTorikeshi) return 1;
                        if (!a.Uma.IsTorikeshi && b.Uma.IsTorikeshi) return -1;

                        return a.Uma.NinkiDiff.CompareTo(b.Uma.NinkiDiff);
                    }));
            }

            this.SetNewOrder(sortedList);
            this.m_SortColumnNumber = sortColumnNumber;
        }

        /// <summary>
        /// Ascending KakuteiJyuniForSort, with no separate IsTorikeshi rule.
        /// </summary>
        public void SortByChakujun(int sortColumnNumber)
        {
            var sortedList = this.GetUmaPanelList();

            sortedList.Sort(new Comparison<UserControlUmaPanel>(
                delegate(UserControlUmaPanel a, UserControlUmaPanel b)
                {
                    return a.Uma.KakuteiJyuniForSort.CompareTo(b.Uma.KakuteiJyuniForSort);
                }));

            this.SetNewOrder(sortedList);
            this.m_SortColumnNumber = sortColumnNumber;
        }

        /// <summary>
        /// Only Top values change: the list is restacked in the given order from the header's
        /// bottom, and the footer keeps its place because the total panel height stays the same.
        /// The Controls order is left as it was.
        /// </summary>
        public void SetNewOrder(List<UserControlUmaPanel> list)
        {
            var top = m_UmaHeader.Height + 10;
            foreach (var panel in list)
            {
                panel.Top = top;
                top += panel.Height;
            }
        }

        /// <summary>
        /// Offsets past the end are clamped to the last entry, e.g. with 30 entries an offset of 40
        /// reads entry 29.
        /// </summary>
        public DateTime GetTimeLineOddsTime(int offset)
        {
            offset = Math.Min(offset, this.Race.TimeLineVolumes.Count - 1);
            return this.Race.TimeLineVolumes[offset].Time;
        }

        /// <summary>
        /// Refresh repaints the header and each panel at once, so they draw with the new offset;
        /// the footer's scroll handler calls DrawGraph separately afterwards.
        /// </summary>
        public void SetTimeLineOffset(int offset)
        {
            this.TimeLineOffset = offset;

            m_UmaHeader.Refresh();
            foreach (var panel in GetUmaPanelList())
            {
                panel.Refresh();
            }
        }

        /// <summary>
        /// Returns Umabans in Controls order, or an empty array when nothing is checked or there
        /// are no panels.
        /// </summary>
        public int[] GetSelectedUmabans()
        {
            var list = new List<int>();
            foreach (var control in this.Controls)
            {
                if (control is UserControlUmaPanel)
                {
                    var panel = (UserControlUmaPanel)control;
                    if (panel.IsChecked)
                    {
                        list.Add(panel.Uma.Umaban);
                    }
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Panels whose Umaban is not listed keep their state, so an empty array changes nothing.
        /// </summary>
        public void SetCheckedByUmabans(int[] umabans, bool checkedStatus = true)
        {
            foreach (var control in this.Controls)
            {
                if (control is UserControlUmaPanel)
                {
                    var panel = (UserControlUmaPanel)control;
                    if (umabans.Contains(panel.Uma.Umaban))
                    {
                        panel.Checked = checkedStatus;
                    }
                }
            }
        }

        /// <summary>
        /// Applies to every panel, including those with IsTorikeshi set.
        /// </summary>
        public void SetAllCheckedStatus(bool isChecked)
        {
            foreach (var control in this.Controls)
            {
                if (control is UserControlUmaPanel)
                {
                    var panel = (UserControlUmaPanel)control;
                    panel.Checked = isChecked;
                }
            }
        }

        public void ClearSelect()
        {
            foreach (var control in this.Controls)
            {
                if (control is UserControlUmaPanel)
                {
                    var panel = (UserControlUmaPanel)control;
                    panel.ClearSelect();
                }
            }
        }

        /// <summary>
        /// Returns the label state of the first footer, or false when there is no footer.
        /// </summary>
        public bool GetAllSelectStatus()
        {
            foreach (var control in this.Controls)
            {
                if (control is UserControlUmaFooter)
                {
                    var footer = (UserControlUmaFooter)control;
                    return footer.GetButtonIsAllSelect();
                }
            }
            return false;
        }

        /// <summary>
        /// Changes only the label text; the panel checks are restored separately by
        /// SetCheckedByUmabans.
        /// </summary>
        private void SetAllSelectStatus(bool isAllSelect)
        {
            foreach (var control in this.Controls)
            {
                if (control is UserControlUmaFooter)
                {
                    var footer = (UserControlUmaFooter)control;
                    footer.SetButtonStatus(isAllSelect);
                    break;
                }
            }
        }

        /// <summary>
        /// Graph drawing lives on the main form; this only forwards the footer's request.
        /// </summary>
        public void DrawGraph()
        {
            frmMain.GetInstance().DrawGraph();
        }
    }

}
