/*
 * Holds process-wide settings and environment values as static members. Init runs first: it
 * records the executable path that Path depends on, creates the per-user data folder, sets IsDebug
 * when the first argument is -debug, and loads the settings. Load and Save use the Data and Graph
 * sections of an ini file named after the exe in that folder; GraphKind and the two colors are not
 * saved. Now returns DebugDate instead of the clock once DebugDate has been set.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LibIniFile;

namespace OddsTrendVisualizer
{
    /// <summary>
    /// 実行環境情報
    /// </summary>
    class CurrentApp
    {
        /// <summary>人気が上がった時のタイムラインの色</summary>
        public static Color NinkiUpColor = Color.Pink;
        /// <summary>人気が下がった時のタイムラインの色</summary>
        public static Color NinkiDownColor = Color.LightBlue;

        /// <summary>アプリケーション名</summary>
        public static string Name
        {
            get
            {
                return "時系列オッズ トレンド視覚化ツール";
            }
        }

        /// <summary>バージョン</summary>
        public static string Version
        {
            get
            {
                // 最後のバージョンは除く
                return "Ver." + Regex.Replace(Application.ProductVersion, @"\.\d+$", "");
            }
        }

        /// <summary>アプリケーション名とバージョン</summary>
        public static string NameWithVersion
        {
            get
            {
                return Name + "  " + Version;
            }
        }

        /// <summary>Exe名</summary>
        public static string ExeName
        {
            get
            {
                return System.IO.Path.GetFileName(Application.ExecutablePath);
            }
        }

        /// <summary>実行パス名</summary>
        public static string PathName { get; private set; }

        /// <summary>実行ディレクトリ名</summary>
        public static string Path
        {
            get
            {
                // PathName is assigned in Init, so read this after Init. The trailing backslash
                // lets file names be appended directly.
                return System.IO.Path.GetDirectoryName(PathName) + @"\";
            }
        }

        /// <summary>エラーログファイル</summary>
        public static string ErrorLogFile
        {
            get
            {
                return DataPath + "ErrorLog.txt";
            }
        }

        /// <summary>iniファイル</summary>
        private static string IniPath
        {
            get
            {
                // For example, app.exe gives app.exe.ini inside DataPath.
                return DataPath + ExeName + ".ini";
            }
        }

        /// <summary>
        /// 時差[分]
        /// </summary>
        public static int DiffTime { get; set; }

        /// <summary>
        /// 画面幅
        /// </summary>
        public static int FormWidth { get; set; }

        /// <summary>
        /// 画面高さ
        /// </summary>
        public static int FormHeight { get; set; }

        /// <summary>
        /// 出走頭数表示の有無
        /// </summary>
        public static bool DispVolume { get; set; }

        /// <summary>
        /// オッズの対数表示
        /// </summary>
        public static bool AxisYIsLog { get; set; }

        /// <summary>
        /// 時刻軸重複削除
        /// </summary>
        public static bool Distinct { get; set; }

        /// <summary>
        /// グラフの種類
        /// </summary>
        public static GraphKind GraphKind { get; set; }

        /// <summary>払戻し率</summary>
        public static int ReturnRate
        {
            get
            {
                // 最低保証。JRAの公式発表なので。
                return 80;
            }
        }
        /// <summary>
        /// 推定注目開催として扱うオッズ合計
        /// </summary>
        public static double EstimateThreshold
        {
            get
            {
                return 1.2;
            }
        }
        /// <summary>全選択フラグ</summary>
        public static bool AllSelect { get; set; }

        /// <summary>
        /// 起動時の動作モード(デバッグか)
        /// </summary>
        public static bool IsDebug { get; private set; }

        /// <summary>
        /// 現在の日時
        /// </summary>
        public static DateTime Now
        {
            get
            {
                // DateTime.MinValue marks DebugDate as unset. Any other value freezes Now, and
                // DateID with it, at that moment.
                if(DebugDate == DateTime.MinValue)
                {
                    return DateTime.Now;
                }
                else
                {
                    return DebugDate;
                }
            }
        }

        /// <summary>
        /// 現在の日付のID(yyyyMMdd)
        /// </summary>
        public static string DateID
        {
            get
            {
                return Now.ToString("yyyyMMdd");
            }
        }

        /// <summary>
        /// データ保存ディレクトリ
        /// </summary>
        public static string DataPath
        {
            get
            {
                // Built from the product name under local application data, so it does not depend
                // on where the exe is; ErrorLogFile and IniPath append file names to it directly.
                return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\" + Application.ProductName + @"\";
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public static void Init()
        {
            PathName = Application.ExecutablePath;

            // データ保存ディレクトリがなければ作成
            if(!Directory.Exists(DataPath))
            {
                // Created here so that later Save calls and the error log write into a folder that
                // exists.
                Directory.CreateDirectory(DataPath);
            }

            // コマンドライン引数
            string mode = "";
            string[] args = Environment.GetCommandLineArgs();
            // Only the first argument after the exe name is checked, and it must equal -debug
            // exactly.
            if(args.Length >= 2)
            {
                mode = args[1];
            }
            if(mode == "-debug")
            {
                IsDebug = true;
            }

            Load();
        }

        /// <summary>
        /// 設定をiniファイルに保存
        /// </summary>
        public static void Save()
        {
            // Values are written key by key; switching Section between calls sends the later keys
            // to the Graph section.
            IniFile ini = new IniFile(IniPath) { Section = "Data" };
            ini.SetValue<int>("FormWidth", FormWidth);
            ini.SetValue<int>("FormHeight", FormHeight);
            ini.SetValue<int>("DiffTime", DiffTime);

            ini.Section = "Graph";
            ini.SetValue<bool>("DispVolume", DispVolume);
            ini.SetValue<bool>("AxisYIsLog", AxisYIsLog);
            ini.SetValue<bool>("Distinct", Distinct);
            ini.SetValue<bool>("AllSelect", AllSelect);
        }

        /// <summary>
        /// 設定をiniファイルから読み込み
        /// </summary>
        public static void Load()
        {
            IniFile ini = new IniFile(IniPath) { Section = "Data" };
            // The second arguments are the fallbacks passed to GetValue: a 1024 by 740 window, a
            // 60-minute time difference, a log-scale Y axis on, and the other flags off.
            FormWidth = ini.GetValue<int>("FormWidth", 1024);
            FormHeight = ini.GetValue<int>("FormHeight", 740);
            DiffTime = ini.GetValue<int>("DiffTime", 60);

            ini.Section = "Graph";
            DispVolume = ini.GetValue<bool>("DispVolume", false);
            AxisYIsLog = ini.GetValue<bool>("AxisYIsLog", true);
            Distinct = ini.GetValue<bool>("Distinct", false);
            AllSelect = ini.GetValue<bool>("AllSelect", false);
        }

        /// <summary>
        /// 現在の日付
        /// </summary>
        public static DateTime DebugDate = DateTime.MinValue; // デバッグ用
    }
}
