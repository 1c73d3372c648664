/*
 * Wraps a JVLink control so callers can initialize it, open a data spec (file based or realtime),
 * pull records one at a time and close it. JVOpen and JVRTOpen store the requested data spec in
 * m_DataSpec, and JVReadLine adds it to the messages of the exceptions it throws. JVReadLine loops
 * over JVRead, retrying when the file switches and when the code is -3, and returns a record, or
 * null at the end of the data. Errors come out as OddsTrendVisJVLinkException, with the raw return
 * code kept in ErrorNo.
 */
using System;

namespace OddsTrendVisualizer
{
    /// <summary>
    /// JVLinkを操作するためのクラス
    /// </summary>
    public class AxJVLinkWrapper
    {
        /// <summary>JVLink本体</summary>
        private AxJVDTLabLib.AxJVLink m_JVLink;
        /// <summary>エラー時のメッセージに表示するデータ種別ID</summary>
        private string m_DataSpec = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="jvlink">JVLink本体</param>
        public AxJVLinkWrapper(AxJVDTLabLib.AxJVLink jvlink)
        {
            m_JVLink = jvlink;
        }

        /// <summary>
        /// JVInitのラッパー
        /// </summary>
        /// <returns>JVInitの戻り値</returns>
        public int JVInit()
        {
            // The init string ends with CurrentApp.Version, so it changes whenever the product
            // version changes.
            return m_JVLink.JVInit("SAXXXXXX/SDXXXXXX/OddsTrend/" + CurrentApp.Version);
        }

        /// <summary>
        /// JVOpenのラッパー
        /// </summary>
        /// <param name="dataspec">データ種別</param>
        /// <param name="fromdate">ファイル日時指定</param>
        /// <param name="option">通信モード</param>
        /// <param name="readcount">出力する数値型：データ読み込みしたファイル数</param>
        /// <param name="downloadcount">出力する数値型：サーバより新たにダウンロードしたファイル数</param>
        /// <param name="lastfiletimestamp">出力する文字列型：直近にダウンロードしたファイルの更新時刻</param>
        /// <returns>JVOpenの戻り値</returns>
        public int JVOpen(string dataspec, string fromdate, int option, ref int readcount, ref int downloadcount, out string lastfiletimestamp)
        {
            // Recorded before the call so that later JVReadLine error messages name the spec being
            // read; JVRTOpen overwrites it the same way.
            m_DataSpec = dataspec;
            return m_JVLink.JVOpen(dataspec, fromdate, option, ref readcount, ref downloadcount, out lastfiletimestamp);
        }

        /// <summary>
        /// JVRTOpenのラッパー
        /// </summary>
        /// <param name="dataspec">データ種別</param>
        /// <param name="key">要求キー</param>
        /// <returns>JVRTOpenの戻り値</returns>
        public int JVRTOpen(string dataspec, string key)
        {
            m_DataSpec = dataspec;
            return m_JVLink.JVRTOpen(dataspec, key);
        }

        /// <summary>
        /// JVReadのラッパー
        /// </summary>
        /// <returns>JVReadのbuff</returns>
        public string JVReadLine()
        {
            string record = new string('\0', 110000); // 0埋めで確保しなおさないとダメ
            string filename = new string('\0', 256);

            const int myBuffSize = 110000;
            int buffSize = myBuffSize;

            int ret;
            // The loop ends only on a record, on end of data or on an exception; codes -1 and -3
            // restart it, so a caller sees records, null or an exception.
            while(true)
            {
                // JVRead
                ret = m_JVLink.JVRead(out record, out buffSize, out filename);

                // A positive code means a record was read into record, which is returned
                // unchanged; callers keep reading until null comes back.
                if(ret > 0)
                {
                    // 正常な時にはJVREADの戻り値が返りますのでそのまま出力します
                    return record;
                }
                else
                {
                    //ret=0の時は全ファイル読み込み終了
                    //ret=-1の時は『次のデータを読み込むためにJVRead を呼び出して下さい（プログレスバーの更新を行いたい場合は、呼び出す前に行って下さい）。』

                    if(ret == 0)
                    {
                        // データがなくなった時
                        return null;
                    }
                    else if(ret != -1)
                    {
                        // 以下、エラー処理。

                        if(ret == -3)
                        {
                            // ダウンロード中
                            // 処理を1ms以上遅らせて再試行してください。
                            System.Threading.Thread.Sleep(1);
                            // There is no retry limit, so the call blocks for as long as JVRead
                            // keeps reporting -3.
                            continue;
                        }

                        // Codes -20, -203 and -503 get specific messages, and -503 puts the
                        // filename that JVRead returned in front. Any other negative code gets the
                        // generic message. In every case the raw code is kept in ErrorNo.
                        if(ret == -20)
                        {
                            // JVInitが行われていない
                            throw new OddsTrendVisJVLinkException("JVInit()が行われていません。" + m_DataSpec, ret);
                        }
                        else if(ret == -203)
                        {
                            // JVOpenが行われていない
                            throw new OddsTrendVisJVLinkException("JVOpen()が行われていません。" + m_DataSpec, ret);
                        }
                        else if(ret == -503)
                        {
                            // ファイルがない
                            throw new OddsTrendVisJVLinkException(filename + "が存在しません。" + m_DataSpec, ret);
                        }
                        else
                        {
                            // 該当しないエラーコードは未知のコードとして例外を投げる
                            throw new OddsTrendVisJVLinkException("JVRead()でエラー発生（" + m_DataSpec + "）", ret);
                        }
                    }
                    else
                    {
                        // ファイル切り替わりなので再度呼ぶ
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// JVCloseのラッパー
        /// </summary>
        /// <returns>JVCloseの戻り値</returns>
        public int JVClose()
        {
            // m_DataSpec is left as it is; the next open replaces it.
            return m_JVLink.JVClose();
        }
    }

    /// <summary>
    /// 競馬ツール全般で使用する例外
    /// </summary>
    class OddsTrendVisException : System.Exception
    {
        /// <summary>
        /// Base for this tool's exceptions, so one catch of it also takes the JVLink errors.
        /// </summary>
        public OddsTrendVisException() : base() { }
        public OddsTrendVisException(string msg) : base(msg) { }
    }

    /// <summary>
    /// JVLinkが返したエラーによる例外
    /// </summary>
    class OddsTrendVisJVLinkException : OddsTrendVisException
    {
        /// <summary>エラーコード</summary>
        public int ErrorNo { get; private set; }

        public OddsTrendVisJVLinkException() : base() { }
        public OddsTrendVisJVLinkException(string msg, int no) : base(msg)
        {
            // Holds the raw JVRead return code, for example -503 for a missing file; the
            // parameterless constructor leaves it at 0.
            ErrorNo = no;
        }
    }
}
