/*
 * Loads CodeTable.csv from the application's base directory once, on the first GetInstance call,
 * and keeps each row keyed by its first two fields. Convert then returns a later field of the row
 * for a table number and code, or the caller's fallback. If the file cannot be read, the exception
 * from File.ReadAllLines passes out of the constructor and so out of GetInstance.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace OddsTrendVisualizer
{
    /// <summary>
    /// コード表（CodeTable.csv：表番号,コード,名称...）からコードを名称に変換する
    /// </summary>
    class CodeConverter
    {
        /// <summary>唯一のインスタンス</summary>
        private static CodeConverter m_Instance;

        /// <summary>「表番号,コード」をキーにした名称の列</summary>
        private Dictionary<string, string[]> m_Table = new Dictionary<string, string[]>();

        private CodeConverter()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CodeTable.csv");
            foreach (string line in File.ReadAllLines(path))
            {
                string[] items = line.Split(',');
                if (items.Length >= 3)
                {
                    // The whole row is stored, key fields included, so names start at index 2. If
                    // a key appears twice, the later line replaces the earlier one. Lines with
                    // fewer than three fields are skipped.
                    this.m_Table[items[0] + "," + items[1]] = items;
                }
            }
        }

        public static CodeConverter GetInstance()
        {
            // The first call builds and loads the table, and every later call returns that same
            // instance.
            if (m_Instance == null)
            {
                m_Instance = new CodeConverter();
            }
            return m_Instance;
        }

        /// <summary>
        /// コードを変換する
        /// </summary>
        /// <param name="tableNo">コード表番号</param>
        /// <param name="code">コード</param>
        /// <param name="column">名称の列（0始まり）</param>
        /// <param name="defaultValue">該当しない場合の値</param>
        /// <returns>名称</returns>
        public string Convert(string tableNo, string code, int column, string defaultValue)
        {
            string[] items;
            // Column is shifted by 2 to skip the key fields. For the row "T,C,A,B", column 1 reads
            // items[3] = "B". Column 2 fails 4 < 4, so defaultValue is returned.
            if (this.m_Table.TryGetValue(tableNo + "," + code, out items) && column + 2 < items.Length)
            {
                return items[column + 2];
            }
            return defaultValue;
        }
    }
}
