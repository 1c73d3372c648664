// Stand-in for the JV-Link ActiveX control (AxJVDTLabLib.AxJVLink), the Windows client of the
// horse-racing data service, which does not run here. It serves JV-Data records from local files
// instead of the remote service: <folder>/<dataspec>/<YYYYMMDD>.txt, Shift_JIS, one record a
// line, the folder being the one named by JVLINK_DATA, else JVLinkData beside the exe.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace AxJVDTLabLib
{
    /// <summary>
    /// JV-Linkの代替（ローカルのファイルからレコードを返す）
    /// </summary>
    public class AxJVLink : Control
    {
        /// <summary>SJISエンコーディング</summary>
        private static readonly Encoding SJIS = Encoding.GetEncoding("shift_jis");
        /// <summary>JVInit済みか</summary>
        private bool m_IsInit = false;
        /// <summary>読み出し待ちのレコードとそのファイル名（オープンしていなければnull）</summary>
        private Queue<KeyValuePair<string, string>> m_Records = null;

        /// <summary>
        /// データフォルダ
        /// </summary>
        private static string DataFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("JVLINK_DATA");
                return string.IsNullOrEmpty(folder) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JVLinkData") : folder;
            }
        }

        public int JVInit(string sid)
        {
            this.m_IsInit = true;
            return 0;
        }

        /// <summary>
        /// 蓄積系データ：データ種別のfromtimeの日以降の全ファイルを開く
        /// </summary>
        public int JVOpen(string dataspec, string fromtime, int option, ref int readcount, ref int downloadcount, out string lastfiletimestamp)
        {
            lastfiletimestamp = "";
            if (!this.m_IsInit)
            {
                return -201;
            }
            if (this.m_Records != null)
            {
                return -202;
            }
            string dir = Path.Combine(DataFolder, dataspec);
            List<string> files = (Directory.Exists(dir) ? Directory.GetFiles(dir, "*.txt") : new string[0])
                .Where(f => string.CompareOrdinal(Path.GetFileNameWithoutExtension(f), fromtime.Substring(0, 8)) >= 0)
                .OrderBy(f => f, StringComparer.Ordinal)
                .ToList();
            readcount = files.Count;
            downloadcount = 0;
            if (files.Count == 0)
            {
                return -1;
            }
            lastfiletimestamp = Path.GetFileNameWithoutExtension(files.Last());
            this.m_Records = ReadRecords(files, "");
            return 0;
        }

        /// <summary>
        /// 速報系データ：キーの日のファイルから、レースIDがキーで始まるレコードを開く
        /// </summary>
        public int JVRTOpen(string dataspec, string key)
        {
            if (!this.m_IsInit)
            {
                return -201;
            }
            if (this.m_Records != null)
            {
                return -202;
            }
            string file = Path.Combine(DataFolder, dataspec, key.Substring(0, 8) + ".txt");
            var records = ReadRecords(File.Exists(file) ? new List<string> { file } : new List<string>(), key);
            if (records.Count == 0)
            {
                return -1;
            }
            this.m_Records = records;
            return 0;
        }

        /// <summary>
        /// 1レコードを返す（CRLF込み）。戻り値はSJISのバイト長、全て読めば0
        /// </summary>
        public int JVRead(out string buff, out int size, out string filename)
        {
            buff = "";
            size = 0;
            filename = "";
            if (this.m_Records == null)
            {
                return -203;
            }
            if (this.m_Records.Count == 0)
            {
                return 0;
            }
            var record = this.m_Records.Dequeue();
            buff = record.Key;
            filename = record.Value;
            size = SJIS.GetByteCount(buff);
            return size;
        }

        public int JVClose()
        {
            this.m_Records = null;
            return 0;
        }

        /// <summary>
        /// ファイルのレコードのうち、レースID（12～27バイト目、ASCII）がキーで始まるものを読む
        /// </summary>
        private static Queue<KeyValuePair<string, string>> ReadRecords(List<string> files, string key)
        {
            var records = new Queue<KeyValuePair<string, string>>();
            foreach (string file in files)
            {
                foreach (string line in File.ReadAllLines(file, SJIS))
                {
                    // An empty key keeps every line of 27 or more characters; this is how JVOpen
                    // reads whole files.
                    if (line.Length >= 27 && line.Substring(11, 16).StartsWith(key, StringComparison.Ordinal))
                    {
                        records.Enqueue(new KeyValuePair<string, string>(line + "\r\n", Path.GetFileName(file)));
                    }
                }
            }
            return records;
        }
    }
}
