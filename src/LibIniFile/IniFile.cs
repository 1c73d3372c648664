/*
 * Reads and writes key=value lines under bracketed sections of a text file. Section selects which
 * section every call works on. Each call reads the file again, so nothing is cached between calls.
 * SetValue writes the whole file back at once, keeping other lines, blank lines and comments as
 * they were. FindKey holds the scan rule both methods share. Values are converted with the
 * invariant culture in both directions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace LibIniFile
{
    /// <summary>
    /// テキストのiniファイルを読み書きする
    /// </summary>
    public class IniFile
    {
        /// <summary>iniファイルのパス</summary>
        private string m_Path;

        /// <summary>読み書きするセクション</summary>
        public string Section { get; set; }

        public IniFile(string path)
        {
            this.m_Path = path;
        }

        /// <summary>
        /// 値を読む（ファイル、セクション、キーがない場合や変換できない場合はデフォルト値）
        /// </summary>
        public T GetValue<T>(string key, T defaultValue)
        {
            // A missing file gives an empty list, so the lookup fails and defaultValue comes back.
            List<string> lines = this.ReadLines();
            int index = this.FindKey(lines, key);
            if (index < 0)
            {
                return defaultValue;
            }
            try
            {
                // The value is everything after the first '=', trimmed, so "k = a=b" yields "a=b".
                // A failed conversion, such as "abc" read as int, is caught and turned into
                // defaultValue.
                string value = lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
                return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// 値を書き、すぐにファイルへ保存する
        /// </summary>
        public void SetValue<T>(string key, T value)
        {
            List<string> lines = this.ReadLines();
            // The line is written with no spaces around '=', and an existing line for the key is
            // replaced whole.
            string line = key + "=" + Convert.ToString(value, CultureInfo.InvariantCulture);
            int index = this.FindKey(lines, key);
            if (index >= 0)
            {
                lines[index] = line;
            }
            else
            {
                // The header is matched exactly after Trim, so a section name's case must match.
                int section = lines.FindIndex(l => l.Trim() == "[" + this.Section + "]");
                if (section < 0)
                {
                    lines.Add("[" + this.Section + "]");
                    lines.Add(line);
                }
                else
                {
                    // The new key goes before the next header, or at the end of the file. For
                    // ["[A]","x=1","[B]"], setting y in A inserts at index 2, before "[B]".
                    int end = lines.FindIndex(section + 1, l => l.Trim().StartsWith("["));
                    lines.Insert(end < 0 ? lines.Count : end, line);
                }
            }
            File.WriteAllLines(this.m_Path, lines);
        }

        private List<string> ReadLines()
        {
            return File.Exists(this.m_Path) ? new List<string>(File.ReadAllLines(this.m_Path)) : new List<string>();
        }

        /// <summary>
        /// セクション内のキーの行を探す（なければ-1）
        /// </summary>
        private int FindKey(List<string> lines, string key)
        {
            // Lines before any header are never matched. Keys are compared case-sensitively after
            // trimming, and the first match wins.
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("["))
                {
                    // Any line starting with '[' starts a new section and switches inSection on or
                    // off, so a key is found only under the Section header.
                    inSection = line == "[" + this.Section + "]";
                }
                else if (inSection && line.Contains("=") && line.Substring(0, line.IndexOf('=')).Trim() == key)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
