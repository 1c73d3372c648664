/*
 * Parses fixed-width JV-Data record lines by position. Each record string is encoded with
 * Common.SJIS and sliced by byte offset, because multibyte characters make character positions
 * differ from byte positions. Each record class's constructor takes a whole record line and fills
 * its string fields. The fields are raw slices, neither trimmed nor converted, so callers such as
 * Race trim or parse them. CJV_RA_RACE and CJV_O1_ODDS_TANFUKUWAKU read the race ID from the same
 * offset. The O1 class also unpacks a block of 28 per-horse entries.
 */
namespace OddsTrendVisualizer
{
    /// <summary>
    /// JV-Dataのレコード（JVReadの文字列をShift_JISのバイト位置で切り出す）
    /// </summary>
    static class JVData_Struct_C
    {
        /// <summary>
        /// 1始まりのバイト位置から指定バイト数を切り出す
        /// </summary>
        private static string MidB(byte[] bytes, int start, int length)
        {
            // Positions are 1-based, so start 12 with length 16 reads bytes 11 through 26 of the
            // array. If the record is shorter than start - 1 + length, Encoding.GetString throws
            // ArgumentOutOfRangeException.
            return Common.SJIS.GetString(bytes, start - 1, length);
        }

        /// <summary>
        /// 馬毎レース情報（SE）
        /// </summary>
        public class CJV_SE_RACE_UMA
        {
            public string DataKubun;
            public string Wakuban;
            public string Umaban;
            public string KettoNum;
            public string Bamei;
            public string SexCD;
            public string Barei;
            public string Futan;
            public string KisyuCode;
            public string KisyuRyakusyo;
            public string MinaraiCD;
            public string KakuteiJyuni;

            /// <summary>
            /// buff is only read here. Race builds an Uma from the same line and uses DataKubun to
            /// decide whether to call SetSE.
            /// </summary>
            public CJV_SE_RACE_UMA(ref string buff)
            {
                // The record is encoded once, and every field below is sliced from this same byte
                // array.
                byte[] bytes = Common.SJIS.GetBytes(buff);
                this.DataKubun = MidB(bytes, 3, 1);
                this.Wakuban = MidB(bytes, 28, 1);
                this.Umaban = MidB(bytes, 29, 2);
                this.KettoNum = MidB(bytes, 31, 10);
                this.Bamei = MidB(bytes, 41, 36);
                this.SexCD = MidB(bytes, 79, 1);
                this.Barei = MidB(bytes, 83, 2);
                this.Futan = MidB(bytes, 289, 3);
                this.KisyuCode = MidB(bytes, 297, 5);
                this.KisyuRyakusyo = MidB(bytes, 307, 8);
                this.MinaraiCD = MidB(bytes, 323, 1);
                this.KakuteiJyuni = MidB(bytes, 335, 2);
            }
        }

        /// <summary>
        /// 競走馬マスタ（UM）
        /// </summary>
        public class CJV_UM_UMA
        {
        }

        /// <summary>
        /// 馬体重情報
        /// </summary>
        public class BATAIJYU_INFO
        {
            public string BaTaijyu;
            public string ZogenFugo;
            public string ZogenSa;
        }

        /// <summary>
        /// レース詳細（RA）
        /// </summary>
        public class CJV_RA_RACE
        {
            /// <summary>レースID（YYYYMMDDJJKKHHRR）</summary>
            public string RaceID;
            public string Hondai;
            public string HassoTime;
            public string SyussoTosu;

            public CJV_RA_RACE(ref string buff)
            {
                byte[] bytes = Common.SJIS.GetBytes(buff);
                // Race slices this 16-byte ID: characters 0-7 for the date, 0-3 for the year, 8-9
                // for the course code and 14-15 for the race number.
                this.RaceID = MidB(bytes, 12, 16);
                this.Hondai = MidB(bytes, 33, 60);
                // Four characters that Race appends to the ID's first eight characters and parses
                // as HHmm.
                this.HassoTime = MidB(bytes, 874, 4);
                this.SyussoTosu = MidB(bytes, 884, 2);
            }
        }

        /// <summary>
        /// 単勝オッズ（O1の馬番毎の項目）
        /// </summary>
        public class ODDS_TANSYO_INFO
        {
            public string Odds;
            public string Ninki;
        }

        /// <summary>
        /// オッズ（単複枠）（O1）
        /// </summary>
        public class CJV_O1_ODDS_TANFUKUWAKU
        {
            /// <summary>レースID（YYYYMMDDJJKKHHRR）</summary>
            public string RaceID;
            /// <summary>発表月日時分（MMddhhmm）</summary>
            public string HappyoTime;
            /// <summary>単勝オッズ（馬番順に28頭分）</summary>
            public ODDS_TANSYO_INFO[] OddsTansyoInfo = new ODDS_TANSYO_INFO[28];
            /// <summary>
            /// Eleven digits that Race reads with long.Parse.
            /// </summary>
            public string TotalHyosuTansyo;

            public CJV_O1_ODDS_TANFUKUWAKU(ref string buff)
            {
                byte[] bytes = Common.SJIS.GetBytes(buff);
                this.RaceID = MidB(bytes, 12, 16);
                this.HappyoTime = MidB(bytes, 28, 8);
                for (int i = 0; i < this.OddsTansyoInfo.Length; i++)
                {
                    // Each horse has an 8-byte block, and index i is horse number i + 1. For i = 0
                    // the block starts at 44, odds are bytes 46-49 and rank 50-51. For i = 27 it
                    // starts at 260. The block's first two bytes are not read.
                    int start = 44 + 8 * i;
                    this.OddsTansyoInfo[i] = new ODDS_TANSYO_INFO
                    {
                        Odds = MidB(bytes, start + 2, 4),
                        Ninki = MidB(bytes, start + 6, 2),
                    };
                }
                // Sits after the 28 blocks, which end at byte 267.
                this.TotalHyosuTansyo = MidB(bytes, 928, 11);
            }
        }
    }
}
