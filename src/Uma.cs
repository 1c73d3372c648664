/*
 * Holds one runner of a race. The constructor parses the fixed fields from a race-entry record.
 * SetOdds, SetBataijyu and SetSE later fill in the current odds and popularity, the body weight
 * and the finishing position, and SetTimeLineOdds builds a newest-first odds history. OddsDiff,
 * PercentageDiff and NinkiDiff compare the current values with the newest history entry older than
 * DiffTime, which only SetHassouTime supplies, so they return 0 until it is called. In SetOdds an
 * invalid odds string stores double.MaxValue and sets IsTorikeshi, and an invalid or non-numeric
 * popularity becomes 99999. Newest reads the shared CurrentApp.GraphKind setting to pick which
 * history value to report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace OddsTrendVisualizer
{
    class Uma
    {
        /// <summary>
        /// 血統登録番号
        /// </summary>
        public string KettoNum
        {
            get;
            private set;
        }
        /// <summary>
        /// 馬名
        /// </summary>
        public string Name
        {
            get;
            private set;
        }
        /// <summary>
        /// 性別コード
        /// </summary>
        public int SexCD
        {
            get;
            private set;
        }
        /// <summary>
        /// 馬齢
        /// </summary>
        public int Barei
        {
            get;
            private set;
        }
        /// <summary>
        /// 性齢
        /// </summary>
        public string Seirei
        {
            get
            {
                // Joins the label from GetSex with the age, e.g. SexCD 2 and Barei 4 give "牝4"; a
                // code GetSex does not know yields just the age digits.
                return Sex + Barei.ToString();
            }
        }
        /// <summary>
        /// 枠番
        /// </summary>
        public int Wakuban
        {
            get;
            private set;
        }
        /// <summary>
        /// 馬番
        /// </summary>
        public int Umaban
        {
            get;
            private set;
        }
        /// <summary>
        /// 馬番（表示用）
        /// </summary>
        public string UmabanDisp
        {
            get
            {
                // Right-aligns to two characters so numbers line up in a list: 5 becomes " 5"
                // while 12 stays "12".
                return Umaban.ToString().PadLeft(2);
            }
        }

        /// <summary>
        /// 取消フラグ
        /// </summary>
        public bool IsTorikeshi
        {
            get;
            private set;
        }

        /// <summary>
        /// 斤量
        /// </summary>
        public double Futan
        {
            get;
            private set;
        }
        /// <summary>
        /// 騎手名
        /// </summary>
        public string KisyuRyakusyo = "";
        /// <summary>
        /// 騎手コード
        /// </summary>
        public string KisyuCode = "";
        /// <summary>
        /// 見習コード
        /// </summary>
        public string Minarai
        {
            get;
            private set;
        }

        /// <summary>
        /// 競走除外フラグ
        /// </summary>
        public bool IsJogai
        {
            get
            {
                // SetOdds stores double.MaxValue for an odds string starting with "*" or "-" or
                // made of spaces, so this is true exactly for runners whose last SetOdds call got
                // such a string.
                return Odds == double.MaxValue;
            }
        }
        /// <summary>
        /// Post time as passed to SetHassouTime; it stays DateTime.MinValue until that call.
        /// </summary>
        public DateTime HassouTime
        {
            get;
            private set;
        } = DateTime.MinValue;

        /// <summary>
        /// 差分を取る時刻
        /// </summary>
        public DateTime DiffTime
        {
            // While this is still DateTime.MinValue no history time can be earlier, so FindIndex
            // returns -1 and all three Diff properties return 0.
            get;
            private set;
        } = DateTime.MinValue;
        /// <summary>
        /// オッズの変化量
        /// DiffTimeの時刻よりも前で一番近接した時刻との差分で計算する（DiffTimeが0の場合は計算しない）
        /// </summary>
        public double OddsDiff
        {
            get
            {
                if (IsTorikeshi)
                {
                    return 0;
                }
                else
                {
                    // TimeLineHistory is newest-first, so the first match is the newest entry
                    // older than DiffTime. Example: times 10:30, 10:20, 10:10 with DiffTime 10:25
                    // give index 1 (10:20), and the result is the current Odds minus that entry's
                    // Odds.
                    int index = TimeLineHistory.FindIndex(elem => elem.Time < DiffTime);
                    // Both -1 (no entry older than DiffTime) and 0 (even the newest entry is
                    // older) fall through to a result of 0.
                    if (index > 0)
                    {
                        TimeLineOddsHistory t = TimeLineHistory[index];
                        double prevOdds = t != null ? t.Odds : 0.0;
                        return (Odds - prevOdds);
                    }
                    else
                        return 0;
                }
            }
        }
        /// <summary>
        /// 推定支持率の変化量
        /// DiffTimeの時刻よりも前で一番近接した時刻との差分で計算する（DiffTimeが0の場合は計算しない）
        /// </summary>
        public double PercentageDiff
        {
            get
            {
                if (IsTorikeshi)
                {
                    return 0;
                }
                else
                {
                    // Same lookup as OddsDiff; a positive result means the estimated share is
                    // higher now than at the matched entry.
                    int index = TimeLineHistory.FindIndex(elem => elem.Time < DiffTime);
                    if (index > 0)
                    {
                        TimeLineOddsHistory t = TimeLineHistory[index];
                        double prevPercent = t != null ? t.Percentage : 0.0;
                        return (Percentage - prevPercent);
                    }
                    else
                        return 0;
                }
            }
        }
        /// <summary>
        /// 人気の変化量
        /// DiffTimeの時刻よりも前で一番近接した時刻との差分で計算する（DiffTimeが0の場合は計算しない）
        /// </summary>
        public int NinkiDiff
        {
            get
            {
                if (IsTorikeshi)
                {
                    return 0;
                }
                else
                {
                    // Same lookup as OddsDiff; a negative result means a better rank now, e.g.
                    // current Ninki 3 against 5 at the matched entry gives -2.
                    int index = TimeLineHistory.FindIndex(elem => elem.Time < DiffTime);
                    if (index > 0)
                    {
                        TimeLineOddsHistory t = TimeLineHistory[index];
                        int prevNinki = t != null ? t.Ninki : 0;
                        return (Ninki - prevNinki);
                    }
                    else
                        return 0;
                }
            }
        }
        /// <summary>
        /// 単勝オッズ
        /// </summary>
        public double Odds
        {
            get;
            private set;
        }
        /// <summary>
        /// オッズ（表示用）
        /// </summary>
        public string OddsDisp
        {
            get
            {
                // Odds is 0 until SetOdds runs, so both that state and IsTorikeshi runners show
                // dashes; otherwise one decimal padded to five characters, e.g. 12.3 becomes "
                // 12.3".
                if (this.IsTorikeshi || this.Odds == 0)
                {
                    return "----";
                }
                else
                {
                    return Odds.ToString("F1").PadLeft(5);
                }
            }
        }
        /// <summary>
        /// 最新のオッズを取得
        /// </summary>
        public double Newest
        {
            get
            {
                // Index 0 is the latest entry because SetTimeLineOdds inserts at the head. Any
                // GraphKind other than Odds or Percentage reports Ninki widened to double, and an
                // empty history gives 0.0.
                if (TimeLineHistory.Count > 0)
                {
                    switch (CurrentApp.GraphKind)
                    {
                        case GraphKind.Odds:
                            return TimeLineHistory[0].Odds;
                        case GraphKind.Percentage:
                            return TimeLineHistory[0].Percentage;
                        default:
                            return TimeLineHistory[0].Ninki;
                    }
                }
                else
                    return 0.0;
            }
        }
        /// <summary>
        /// 推定支持率
        /// </summary>
        public double Percentage
        {
            get;
            private set;
        }
        /// <summary>
        /// 人気
        /// </summary>
        public int Ninki
        {
            get;
            private set;
        }
        /// <summary>
        /// 増減差[kg]
        /// </summary>
        public int ZogenSa = 0;
        /// <summary>
        /// 増減差
        /// </summary>
        public string ZogenSaDisp
        {
            get
            {
                // Only positive changes get an explicit plus sign: 4 gives "+4", -6 gives "-6" and
                // 0 gives "0".
                if (ZogenSa > 0)
                {
                    return "+" + ZogenSa.ToString();
                }
                else
                {
                    return ZogenSa.ToString();
                }
            }
        }

        /// <summary>
        /// 馬体重
        /// </summary>
        private int m_BaTaijyu = 0;
        /// <summary>
        /// 馬体重
        /// </summary>
        public int BaTaijyu
        {
            get
            {
                // Returns 0 instead of the stored value when it is outside 2..998, which includes
                // the initial 0 before SetBataijyu runs.
                return BaTaijyuIsInvalid ? 0 : m_BaTaijyu;
            }
        }
        /// <summary>
        /// 馬体重は無効か
        /// </summary>
        public bool BaTaijyuIsInvalid
        {
            get
            {
                // Valid weights are 2 through 998 inclusive, so the default 0 counts as invalid.
                return m_BaTaijyu < 2 || m_BaTaijyu > 998;
            }
        }
        /// <summary>
        /// 馬体重（表示用）
        /// </summary>
        public string BaTaijyuDisp {
            get
            {
                if (BaTaijyuIsInvalid)
                {
                    return "---";
                }
                else
                {
                    // Example: a weight of 480 with ZogenSa -4 gives "480(-4)".
                    return string.Format("{0}({1})", m_BaTaijyu, ZogenSaDisp);
                }
            }
        }
        /// <summary>
        /// ソート用（性別*100 + 馬齢）
        /// </summary>
        public int SeireiForSort
        {
            get
            {
                // Sex code dominates and age breaks ties: SexCD 1 with Barei 3 gives 103, and
                // SexCD 2 with Barei 2 gives 202, so for ages below 100 all of one sex code sort
                // together.
                return this.SexCD * 100 + this.Barei;
            }
        }
        /// <summary>
        /// 性別
        /// </summary>
        public string Sex
        {
            get
            {
                return GetSex(SexCD);
            }
        }
        /// <summary>
        /// DM時間
        /// [分.秒.コンマ秒]
        /// </summary>
        public string DMTime = "";
        /// <summary>
        /// DM時間（単位を[ミリ秒]へと換算）
        /// </summary>
        public int DMTimeMs
        {
            get
            {
                int ms = 0;
                // Any failure is swallowed and leaves ms at 0: the default empty string, fewer
                // than three dot-separated parts or non-numeric text.
                try
                {
                    string[] buf = DMTime.Split('.');
                    // Example: "1.23.4" gives 1×60000 + 23×1000 + 4×10 = 83040, because the third
                    // part is counted in units of 10 ms.
                    ms = int.Parse(buf[0]) * 60 * 1000 + int.Parse(buf[1]) * 1000 + int.Parse(buf[2]) * 10;
                }
                catch
                {
                    ;
                }
                return ms;
            }
        }
        /// <summary>
        /// 確定着順
        /// </summary>
        public int KakuteiJyuni
        {
            get;
            private set;
        }
        /// <summary>
        /// 確定着順（ソート用）
        /// </summary>
        public int KakuteiJyuniForSort
        {
            get
            {
                // Positions of 0 or below, such as the initial 0 before SetSE runs, take the
                // Chakujun.Mikakutei value as their sort key.
                if (this.KakuteiJyuni <= 0)
                {
                    return (int)Chakujun.Mikakutei;
                }
                else
                {
                    return this.KakuteiJyuni;
                }
            }
        }
        /// <summary>
        /// オッズ履歴（先頭が最新）
        /// </summary>
        public List<TimeLineOddsHistory> TimeLineHistory
        {
            get;
            private set;
        } = new List<TimeLineOddsHistory>();

        /// <summary>
        /// Parses the record in buff through CJV_SE_RACE_UMA. int.Parse throws on blank numeric
        /// fields, so a malformed record aborts construction. Futan is divided by 10, so "550"
        /// becomes 55.0, and Minarai is looked up through CodeConverter from MinaraiCD with "" as
        /// its fallback.
        /// </summary>
        public Uma(ref string buff)
        {
            JVData_Struct_C.CJV_SE_RACE_UMA uma = new JVData_Struct_C.CJV_SE_RACE_UMA(ref buff);
            CodeConverter cvt = CodeConverter.GetInstance();
            this.KettoNum = uma.KettoNum;
            this.Name = uma.Bamei.Trim();
            this.SexCD = int.Parse(uma.SexCD);
            this.Wakuban = int.Parse(uma.Wakuban);
            this.Umaban = int.Parse(uma.Umaban);
            this.Barei = int.Parse(uma.Barei);
            this.KisyuRyakusyo = uma.KisyuRyakusyo.Trim();
            this.KisyuCode = uma.KisyuCode;
            this.Futan = double.Parse(uma.Futan) / 10.0;
            this.Minarai = cvt.Convert("2303", uma.MinaraiCD, 0, "");
        }
        public void RaceSetEnd()
        {
            ;
        }
        public void Set(JVData_Struct_C.CJV_UM_UMA um)
        {
        }
        public string GetDebugOddsCsv(bool needsHeader)
        {
            string timeLine = "";
            // Each row ends with a trailing comma. The header's time columns come from this
            // runner's own history, newest first, so they follow the same order as the odds
            // columns.
            string oddsLine = this.Name + "," + this.OddsDiff + "," + this.KakuteiJyuni + "着,";
            foreach (TimeLineOddsHistory odds in this.TimeLineHistory)
            {
                timeLine += odds.Time.ToString() + ",";
                oddsLine += odds.Odds.ToString() + ",";
            }
            return needsHeader ? "馬名,Diff,着順," + timeLine + Environment.NewLine + oddsLine : oddsLine;
        }
        /// <summary>
        /// オッズ値と人気を設定
        /// </summary>
        /// <param name="odds">オッズ値（文字列）</param>
        /// <param name="ninki">人気（文字列）</param>
        public void SetOdds(string odds, string ninki)
        {
            // The last digit is taken as the tenths, and leading zeros of the first three digits
            // are dropped: "0123" becomes "12.3" and "0015" becomes "1.5". The string is built
            // before the validity check, so odds needs at least three characters even when it is
            // invalid.
            string strOdds = Regex.Replace(odds.Substring(0, 3), "^0+", "") + "." + odds.Substring(3);
            if (!this.isInvalidOdds(odds))
            {
                this.Odds = double.Parse(strOdds);
            }
            else
            {
                // The double.MaxValue stored here is what IsJogai tests, and it is still passed to
                // GetBettingPercentageByOdds1 below.
                this.Odds = double.MaxValue;
                // IsTorikeshi is only ever set to true in this class, so a later SetOdds with
                // valid strings keeps the flag.
                this.IsTorikeshi = true;
            }
            this.Percentage = Common.GetBettingPercentageByOdds1(this.Odds);
            if (!this.isInvalidOdds(ninki))
            {
                int ninkiValue;
                if (int.TryParse(ninki, out ninkiValue))
                {
                    this.Ninki = ninkiValue;
                }
                else
                {
                    // 99999 marks a popularity string that passed the validity test but is not a
                    // number.
                    this.Ninki = 99999;
                }
            }
            else
            {
                // An invalid popularity string also sets IsTorikeshi, even when the odds string
                // was valid.
                this.Ninki = 99999;
                this.IsTorikeshi = true;
            }
        }
        private bool isInvalidOdds(string odds)
        {
            // Only the first character is tested for "*" or "-", so "*" followed by digits counts
            // as invalid. Substring needs at least one character, so the Trim test catches input
            // made only of spaces.
            string strInitChar = odds.Substring(0, 1);
            return strInitChar == "*" || strInitChar == "-" || odds.Trim() == "";
        }
        /// <summary>
        /// 馬体重を設定
        /// </summary>
        /// <param name="btInfo"></param>
        public void SetBataijyu(JVData_Struct_C.BATAIJYU_INFO btInfo)
        {
            // int.Parse throws on a blank weight field. Out-of-range weights are kept here and
            // filtered by BaTaijyuIsInvalid.
            this.m_BaTaijyu = int.Parse(btInfo.BaTaijyu);
            if (btInfo.ZogenSa.Trim() != "")
            {
                this.ZogenSa = int.Parse(btInfo.ZogenSa);
            }
            else
            {
                this.ZogenSa = 0;
            }
            // The sign comes separately from the magnitude: ZogenSa "  4" with ZogenFugo "-"
            // yields -4, and any other sign field leaves the value positive.
            if (btInfo.ZogenFugo.Trim() == "-")
            {
                this.ZogenSa = this.ZogenSa * -1;
            }
        }
        /// <summary>
        /// 性別を表す文字列を返す
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private string GetSex(int code)
        {
            // Codes other than 1, 2 and 3 fall through to an empty string.
            switch (code)
            {
                case 1:
                    return "牡";
                case 2:
                    return "牝";
                case 3:
                    return "せん";
            }
            return "";
        }
        /// <summary>
        /// オッズ取得時刻リストのうち自分が保持していないものを
        /// 引数のリストに追加する
        /// </summary>
        /// <param name="timeStampList">オッズ取得時刻を入れるべきリスト</param>
        public void SetTimeStampList(List<DateTime> timeStampList)
        {
            // Calling this for every runner with one shared list collects the union of fetch times
            // without duplicates. The times are appended in each runner's newest-first order and
            // are not sorted.
            foreach (TimeLineOddsHistory elem in this.TimeLineHistory)
            {
                if (!timeStampList.Contains(elem.Time))
                {
                    timeStampList.Add(elem.Time);
                }
            }
        }
        /// <summary>
        /// 発走時刻と差分を計算する時刻をセットする
        /// </summary>
        /// <param name="hassouTime">発走時刻</param>
        /// <param name="diffTime">差分を計算する時刻</param>
        public void SetHassouTime(DateTime hassouTime, DateTime diffTime)
        {
            // The three Diff properties read DiffTime on every get, so a new value takes effect on
            // their next read.
            this.HassouTime = hassouTime;
            this.DiffTime = diffTime;
        }
        /// <summary>
        /// 着順を取得
        /// </summary>
        /// <param name="se"></param>
        public void SetSE(JVData_Struct_C.CJV_SE_RACE_UMA se)
        {
            // int.Parse throws on a blank field, while "00" parses to 0 and takes the else branch.
            int jyuni = int.Parse(se.KakuteiJyuni);
            if (jyuni > 0)
            {
                this.KakuteiJyuni = jyuni;
            }
            else
            {
                // A non-positive finishing position is stored as Chakujun.Torikeshi (1000) so the
                // chart labels the runner as "-着" (the >= Chakujun.Mikakutei branch).
                this.KakuteiJyuni = (int)Chakujun.Torikeshi;
            }
        }
        /// <summary>
        /// オッズ履歴を全て消去する
        /// </summary>
        public void RemoveTimeLineOdds()
        {
            // Odds, Percentage and Ninki keep their values; only the history read by the Diff
            // properties, Newest and the chart is emptied.
            this.TimeLineHistory.Clear();
        }
        /// <summary>
        /// 指定時刻以降のオッズ最大値を取得する
        /// </summary>
        /// <param name="min">最小時刻</param>
        public void GetTimeLineOddsMax(DateTime min, out double oddsMax, out double percentMax, out int ninkiMax)
        {
            // When no entry is at or after min, the outputs stay at these starting values of 1.0,
            // 0 and 1.
            oddsMax = 1.0;
            percentMax = 0;
            ninkiMax = 1;
            foreach (var elem in this.TimeLineHistory)
            {
                if (elem.Time >= min)
                {
                    oddsMax = elem.Odds > oddsMax ? elem.Odds : oddsMax;
                    percentMax = elem.Percentage > percentMax ? elem.Percentage : percentMax;
                    ninkiMax = elem.Ninki > ninkiMax ? elem.Ninki : ninkiMax;
                }
            }
        }
        /// <summary>
        /// オッズ履歴を保持する
        /// </summary>
        /// <param name="datetime">時刻</param>
        /// <param name="odds">オッズ文字列</param>
        /// <param name="ninki">人気文字列</param>
        public void SetTimeLineOdds(DateTime datetime, string odds, string ninki, bool addDecimalPoint = true)
        {
            TimeLineOddsHistory data = new TimeLineOddsHistory();
            data.Time = datetime;
            // With addDecimalPoint false the string is parsed unchanged, e.g. "12.3"; with true,
            // "0123" becomes "12.3" as in SetOdds.
            string buf = addDecimalPoint ?  Regex.Replace(odds.Substring(0, 3), "^0+", "") + "." + odds.Substring(3) : odds;
            // Unlike SetOdds, an invalid entry only stores double.MaxValue and leaves IsTorikeshi
            // alone; Percentage is not assigned here.
            data.Odds = !isInvalidOdds(odds) ? double.Parse(buf) : double.MaxValue;
            int ninkiValue;
            // A popularity that does not parse, including "*" or blank, becomes 99999.
            data.Ninki = int.TryParse(ninki, out ninkiValue) ? ninkiValue : 99999;
            // Inserting at index 0 keeps the list newest-first only when entries arrive in
            // increasing time order, because nothing here sorts it.
            this.TimeLineHistory.Insert(0, data);
        }
    }
}
