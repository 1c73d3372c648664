/*
 * Shared helpers: odds-to-share math based on CurrentApp.ReturnRate, message boxes titled with
 * CurrentApp.Name, lenient integer parsing, bracket and rank colors for display, and a ListView
 * comparer. Common holds no state apart from its static format, encoding and width values.
 * ListViewItemComparer keeps a sort direction for each column, and that direction flips every time
 * Column is assigned, so a header-click handler sets Column and then sorts.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace OddsTrendVisualizer
{
    class Common
    {
        /// <summary>日時のフォーマット</summary>
        public static readonly string DateTimeFormat = "yyyy-MM-dd HH:mm";
        /// <summary>SJISエンコーディング</summary>
        public static Encoding SJIS = Encoding.GetEncoding("shift_jis");
        /// <summary>タイムラインのオッズ部分の幅</summary>
        public const int TimeLineOddsWidth = 50;

        /// <summary>
        /// オッズから回収率が100％になるまでの下限(割合)を返す
        /// </summary>
        /// <remarks>
        /// 1.0倍を超えた付近で単純にオッズの逆数だと外れた時に返金されたように見えるため調整
        /// </remarks>
        /// <param name="odds">オッズ</param>
        /// <returns>回収率が100％になるまでの下限(割合)</returns>
        public static double GetBettingPercentageByOdds1(double odds)
        {
            // Odds below 1.0 give 0. The check runs before the 0.045 offset, so odds of 0.98 are
            // not pushed over 1.0 (0.98 + 0.045 = 1.025).
            if(odds < 1.0)
            {
                return 0;
            }
            // The offset makes the result a little lower than the plain ratio: odds 1.0 give 80 /
            // 1.045 ≈ 76.6 instead of 80, and odds 10.0 give 80 / 10.045 ≈ 7.96.
            return PercentageByOdds(odds + 0.045);
        }
        /// <summary>
        /// オッズから回収率が100％になるまでの下限(割合)を返す
        /// </summary>
        /// <param name="odds">オッズ</param>
        /// <returns>回収率が100％になるまでの下限(割合)</returns>
        private static double PercentageByOdds(double odds)
        {
            if(odds < 1.0)
            {
                return 0;
            }
            // The integer ReturnRate (80) is divided by a double, so the result is on a percent
            // scale: odds 4.0 give 20.0.
            return CurrentApp.ReturnRate / odds;
        }

        /// <summary>
        /// エラーメッセージを表示
        /// </summary>
        /// <param name="msg">エラーメッセージ</param>
        public static void ShowErrorMessage(string msg)
        {
            // Modal dialog with an OK button only, titled with the application name.
            MessageBox.Show(msg, CurrentApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 警告メッセージを表示
        /// </summary>
        /// <param name="msg">警告メッセージ</param>
        /// <returns>警告表示の結果</returns>
        public static DialogResult ShowWarningMessage(string msg)
        {
            // Yes/No dialog; callers branch on the returned DialogResult.
            return MessageBox.Show(msg, CurrentApp.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 文字列を整数に変換して返す
        /// </summary>
        /// <param name="str">整数に変換する文字列</param>
        /// <param name="defaultVal">変換できなかった場合に返すデフォルト値(指定しない場合は0を返す)</param>
        /// <returns>整数</returns>
        public static int ToInt(string str, int defaultVal = 0)
        {
            // Any parse failure returns defaultVal, including null, empty, non-numeric or
            // out-of-range input; for example ToInt("12a", -1) returns -1.
            try
            {
                //整数に変換
                return int.Parse(str);
            }
            catch
            {
                // 変換失敗
            }
            return defaultVal;
        }

        /// <summary>
        /// 枠番から枠色を取得
        /// </summary>
        /// <param name="wakuban">枠番</param>
        /// <param name="wakuColor">枠色</param>
        /// <param name="fontColor">フォント色</param>
        public static void GetWakuColor(int wakuban, out Color wakuColor, out Color fontColor)
        {
            // Both outputs start as white, so a wakuban outside 1 to 8 gives white on white.
            wakuColor = Color.White;
            fontColor = Color.White;
            switch(wakuban)
            {
            case 1:
                wakuColor = Color.White;
                fontColor = Color.Black;
                break;
            case 2:
                wakuColor = Color.Black;
                fontColor = Color.White;
                break;
            case 3:
                wakuColor = Color.Red;
                fontColor = Color.White;
                break;
            case 4:
                wakuColor = Color.DodgerBlue;
                fontColor = Color.White;
                break;
            case 5:
                wakuColor = Color.Yellow;
                fontColor = Color.Black;
                break;
            case 6:
                wakuColor = Color.LightGreen;
                fontColor = Color.Black;
                break;
            case 7:
                wakuColor = Color.Orange;
                fontColor = Color.Black;
                break;
            case 8:
                wakuColor = Color.Pink;
                fontColor = Color.Black;
                break;
            }
        }

        /// <summary>
        /// エラーメッセージをコントロール上に表示
        /// </summary>
        /// <param name="msg">エラーメッセージ</param>
        /// <param name="ctl">エラーメッセージを表示するコントロール</param>
        /// <param name="provider">エラーメッセージを表示するエラープロバイダ</param>
        public static void ShowErrorMessageWithControl(string msg, Control ctl, ErrorProvider provider)
        {
            // Shows the dialog first. It then clears every earlier error on the provider, so only
            // ctl shows the icon with this message.
            Common.ShowErrorMessage(msg);
            provider.Clear();
            provider.SetError(ctl, msg);
        }

        /// <summary>
        /// ランクにしたがってラベルの色を変える
        /// </summary>
        /// <param name="lbl">ラベル</param>
        /// <param name="rank">ランク(1-3)</param>
        /// <param name="isGraph">グラフか</param>
        public static void SetLabelRankColor(Label lbl, int rank, bool isGraph = false)
        {
            // Ranks 1 to 3 get fixed highlight colors; any other rank gets Silver on graphs and
            // Transparent elsewhere.
            if(rank == 1)
            {
                lbl.BackColor = Color.PeachPuff;
            }
            else if(rank == 2)
            {
                lbl.BackColor = Color.Aquamarine;
            }
            else if(rank == 3)
            {
                lbl.BackColor = Color.LimeGreen;
            }
            else
            {
                lbl.BackColor = isGraph ? Color.Silver : Color.Transparent;
            }
        }
    }

    /// <summary>
    /// リストビューの列ヘッダをクリックした時にソートする
    /// </summary>
    public class ListViewItemComparer : System.Collections.IComparer
    {
        /// <summary>どの項目でソートするか</summary>
        int m_Column = 0;

        /// <summary>昇順、降順</summary>
        public bool[] Orders;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="num">ソート対象の列数</param>
        /// <param name="alwaysAscending">必ず昇順にするか</param>
        public ListViewItemComparer(int num, bool alwaysAscending = false)
        {
            // One direction flag per column, all false at start. In Compare, false means
            // descending unless AlwaysAscending is set.
            Orders = new bool[num];
            AlwaysAscending = alwaysAscending;
        }

        /// <summary>
        /// 有効な列
        /// </summary>
        public int Column
        {
            // Setting Column toggles that column's flag. The first click on a column turns it true
            // (ascending), and a second click on the same column turns it back to descending. A
            // value at or beyond Orders.Length still becomes the active column but toggles
            // nothing.
            set
            {
                m_Column = value;
                if(value < Orders.Length)
                {
                    Orders[value] = !Orders[value];
                }
            }
        }
        /// <summary>
        /// 昇順固定
        /// </summary>
        public bool AlwaysAscending { get; private set; }
        /// <summary>
        /// 指定された2つのリストビューアイテムの等価性を評価
        /// </summary>
        /// <param name="ox">1つ目のオブジェクト</param>
        /// <param name="oy">2つ目のオブジェクト</param>
        /// <returns>xとyが等しい場合は0。xがyより小さい場合は-1。xがyより大きい場合は1。</returns>
        public int Compare(object ox, object oy)
        {
            // The casts are unchecked, so both arguments must be ListViewItem.
            ListViewItem lx = (ListViewItem)ox;
            ListViewItem ly = (ListViewItem)oy;

            // 逆&固定対応
            if(!Orders[m_Column] && !AlwaysAscending)
            {
                // Swapping the arguments reverses the order. Items are compared by subitem text
                // with String.Compare, so numbers sort as text: "10" comes before "9" when
                // ascending.
                return String.Compare(ly.SubItems[m_Column].Text, lx.SubItems[m_Column].Text);
            }
            else
            {
                return String.Compare(lx.SubItems[m_Column].Text, ly.SubItems[m_Column].Text);
            }
        }
    }
}
