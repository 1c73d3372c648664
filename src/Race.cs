/*
 * Models one race built from an RA record and loads its runners and odds history through the
 * JV-Link wrapper. GetRaceList reads one date's race list and wraps each RA record in a Race.
 * GetUmaListFromJVLink then reads SE records into Uma objects. It passes each O1 announcement to
 * every horse and records total win votes with the increase since the previous announcement.
 * Finally it gives each horse the latest odds and the post times. Every read goes through
 * ReadRecords, which closes JV-Link on every path. IsClosed and DiffTime depend on CurrentApp.Now
 * and CurrentApp.DiffTime.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace OddsTrendVisualizer
{
    /// <summary>
    /// 1レース：出走馬と時系列オッズ、投票数をJV-Linkから読む
    /// </summary>
    class Race
    {
        /// <summary>JV-Link</summary>
        private AxJVLinkWrapper m_JVLink;

        /// <summary>レースキー（YYYYMMDDJJKKHHRR）</summary>
        public string RaceKey { get; private set; }
        /// <summary>競馬場コード</summary>
        public string JyoCD
        {
            get
            {
                // In the YYYYMMDDJJKKHHRR key, index 8 starts JJ, and the race number getter takes
                // index 14, which starts RR.
                return this.RaceKey.Substring(8, 2);
            }
        }
        /// <summary>レース番号</summary>
        public string RaceNum
        {
            get
            {
                return this.RaceKey.Substring(14, 2);
            }
        }
        /// <summary>レース名</summary>
        public string Name { get; private set; }
        /// <summary>出走頭数</summary>
        public string SyussoTosu { get; private set; }
        /// <summary>発走時刻</summary>
        public DateTime Hassou { get; private set; }
        /// <summary>
        /// 差分を取る時刻（発走時刻のCurrentApp.DiffTime分前）
        /// </summary>
        public DateTime DiffTime
        {
            get
            {
                // For a post time of 15:40 with CurrentApp.DiffTime = 10, this gives 15:30.
                return this.Hassou.AddMinutes(-CurrentApp.DiffTime);
            }
        }
        /// <summary>発走済みか</summary>
        public bool IsClosed
        {
            get
            {
                // It compares against CurrentApp.Now, not the system clock, and becomes true at
                // the post time itself.
                return CurrentApp.Now >= this.Hassou;
            }
        }
        /// <summary>出走馬</summary>
        public List<Uma> UmaList { get; private set; } = new List<Uma>();
        /// <summary>
        /// 発表毎の投票数（先頭が最新）
        /// </summary>
        public List<TimeLineVolume> TimeLineVolumes { get; private set; } = new List<TimeLineVolume>();
        /// <summary>時系列オッズの発表数</summary>
        public int TimeLineOddsCount
        {
            get
            {
                // One TimeLineVolume is added per O1 record, so this count is the number of
                // announcements read.
                return this.TimeLineVolumes.Count;
            }
        }
        /// <summary>時系列オッズがあるか</summary>
        public bool HasTimeLineOdds
        {
            get
            {
                return this.TimeLineOddsCount > 0;
            }
        }

        public Race(AxJVLinkWrapper jvlink, JVData_Struct_C.CJV_RA_RACE ra)
        {
            this.m_JVLink = jvlink;
            this.RaceKey = ra.RaceID;
            this.Name = ra.Hondai.Trim();
            this.SyussoTosu = ra.SyussoTosu;
            // The first eight characters of the ID plus the four-character post time form
            // "yyyyMMddHHmm". A post time that is not four digits makes ParseExact throw
            // FormatException.
            this.Hassou = DateTime.ParseExact(ra.RaceID.Substring(0, 8) + ra.HassoTime, "yyyyMMddHHmm", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 指定日のレース一覧をレース詳細（RA）から読む
        /// </summary>
        /// <param name="jvlink">JV-Link</param>
        /// <param name="dateID">日付（yyyyMMdd）</param>
        public static List<Race> GetRaceList(AxJVLinkWrapper jvlink, string dateID)
        {
            var list = new List<Race>();
            // Data spec "0B15" is read with a date key here and with a race key in
            // GetUmaListFromJVLink. Only records starting with "RA" are kept, in the order they
            // are read.
            foreach (string record in ReadRecords(jvlink, "0B15", dateID))
            {
                // The record is copied to a local because a foreach iteration variable cannot be
                // passed by ref.
                string buff = record;
                if (buff.StartsWith("RA"))
                {
                    list.Add(new Race(jvlink, new JVData_Struct_C.CJV_RA_RACE(ref buff)));
                }
            }
            return list;
        }

        /// <summary>
        /// 出走馬と時系列オッズをJV-Linkから読み直す
        /// </summary>
        public void GetUmaListFromJVLink()
        {
            // New lists are created rather than cleared, so lists a caller already holds keep the
            // old data.
            this.UmaList = new List<Uma>();
            this.TimeLineVolumes = new List<TimeLineVolume>();

            // 出走馬（SE）
            foreach (string record in ReadRecords(this.m_JVLink, "0B15", this.RaceKey))
            {
                string buff = record;
                if (!buff.StartsWith("SE"))
                {
                    continue;
                }
                var uma = new Uma(ref buff);
                var se = new JVData_Struct_C.CJV_SE_RACE_UMA(ref buff);
                // 全着順が入っているレコードのみ着順を設定
                if (se.DataKubun == "5" || se.DataKubun == "6" || se.DataKubun == "7")
                {
                    uma.SetSE(se);
                }
                this.UmaList.Add(uma);
            }

            // 時系列オッズ（O1、古い順）
            JVData_Struct_C.CJV_O1_ODDS_TANFUKUWAKU newest = null;
            // Because prevTotal starts at 0, the first announcement's Volume equals its total.
            long prevTotal = 0;
            foreach (string record in ReadRecords(this.m_JVLink, "0B41", this.RaceKey))
            {
                string buff = record;
                if (!buff.StartsWith("O1"))
                {
                    continue;
                }
                var o1 = new JVData_Struct_C.CJV_O1_ODDS_TANFUKUWAKU(ref buff);
                // HappyoTime has no year, so the race ID's first four characters supply one.
                // "yyyy" + "MMddHHmm" gives the 12 characters the format needs.
                DateTime time = DateTime.ParseExact(o1.RaceID.Substring(0, 4) + o1.HappyoTime, "yyyyMMddHHmm", CultureInfo.InvariantCulture);
                foreach (var uma in this.UmaList)
                {
                    // Umaban must be between 1 and 28, because it indexes the 28-entry array as
                    // Umaban - 1.
                    var info = o1.OddsTansyoInfo[uma.Umaban - 1];
                    uma.SetTimeLineOdds(time, info.Odds, info.Ninki);
                }
                long total = long.Parse(o1.TotalHyosuTansyo);
                // Inserting at 0 keeps the newest announcement first. Totals 1000 then 1500 give
                // [1500/500, 1000/1000]. long.Parse throws on a blank or non-numeric total.
                this.TimeLineVolumes.Insert(0, new TimeLineVolume { Time = time, Total = total, Volume = total - prevTotal });
                prevTotal = total;
                // The last O1 record processed is the one whose odds become each horse's current
                // odds.
                newest = o1;
            }
            foreach (var uma in this.UmaList)
            {
                // With no O1 records, SetOdds is skipped, but SetHassouTime is still called for
                // every horse.
                if (newest != null)
                {
                    var info = newest.OddsTansyoInfo[uma.Umaban - 1];
                    uma.SetOdds(info.Odds, info.Ninki);
                }
                uma.SetHassouTime(this.Hassou, this.DiffTime);
            }
        }

        /// <summary>
        /// JVRTOpenしてレコードを全て読む（該当データなしは空、その他のエラーは例外）
        /// </summary>
        private static List<string> ReadRecords(AxJVLinkWrapper jvlink, string dataspec, string key)
        {
            var records = new List<string>();
            try
            {
                // A return of -1 means no matching data and gives an empty list. Any other
                // negative value throws with the code and the data spec.
                int ret = jvlink.JVRTOpen(dataspec, key);
                if (ret == -1)
                {
                    return records;
                }
                if (ret < 0)
                {
                    throw new OddsTrendVisJVLinkException("JVRTOpen()でエラー発生（" + dataspec + "：" + ret + "）", ret);
                }
                string buff;
                // Lines are collected until the wrapper returns null.
                while ((buff = jvlink.JVReadLine()) != null)
                {
                    records.Add(buff);
                }
            }
            finally
            {
                // The finally block closes JV-Link on every path out: the early empty return, the
                // exception, and normal completion.
                jvlink.JVClose();
            }
            return records;
        }
    }

    /// <summary>
    /// ある発表時刻の単勝投票数
    /// </summary>
    class TimeLineVolume
    {
        /// <summary>発表時刻</summary>
        public DateTime Time { get; set; }
        /// <summary>単勝票数合計</summary>
        public long Total { get; set; }
        /// <summary>前回の発表からの増加分</summary>
        public long Volume { get; set; }
    }
}
