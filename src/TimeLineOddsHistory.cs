/*
 * Holds one announcement's odds and popularity rank for a horse. Percentage is not stored; it is
 * computed from Odds by Common.GetBettingPercentageByOdds1 on each read.
 */
using System;

namespace OddsTrendVisualizer
{
    /// <summary>
    /// ある発表時刻の馬のオッズ
    /// </summary>
    class TimeLineOddsHistory
    {
        /// <summary>発表時刻</summary>
        public DateTime Time { get; set; }
        /// <summary>単勝オッズ</summary>
        public double Odds { get; set; }
        /// <summary>人気</summary>
        public int Ninki { get; set; }
        /// <summary>推定支持率</summary>
        public double Percentage
        {
            get
            {
                return Common.GetBettingPercentageByOdds1(this.Odds);
            }
        }
    }
}
