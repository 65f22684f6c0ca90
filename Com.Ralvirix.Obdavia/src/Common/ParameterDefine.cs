/*
 * Gathers application-wide values in static fields: window and tray sizes, print-test timeouts,
 * registration limits and icon resource paths. Timeouts and limits are read from appSettings once,
 * when the class is first used, so a changed config file takes effect only after a restart. A
 * missing key reads as 0, because Convert.ToInt32 maps null to 0. Fields that are not readonly can
 * be reassigned by any code in the assembly, and readers then see the last value stored.
 */
using System.Windows;

namespace Com.Ralvirix.Obdavia.Common
{
    /// <summary>
    /// A non-numeric or out-of-range setting makes Convert.ToInt32 throw during type
    /// initialization, and the class then cannot be used at all. The three timeouts are read as int
    /// and widened to long, and PrintTimeout.CalcTimeout combines them. ExchangeInchMmRate is the
    /// number of millimetres per inch, so 2 in times 25.4 gives 50.8 mm. The image paths are
    /// component resource URIs that WPF resolves against another assembly's Resources folder.
    /// </summary>
    public class ParameterDefine
    {
        /// <summary>
        /// 共通：インチmm 変換倍率
        /// </summary>
        internal const double ExchangeInchMmRate = 25.4;

        /// <summary>
        /// メイン画面のHeightの最簡値
        /// </summary>
        internal static long MainWindowHeight = 760;

        /// <summary>
        /// メイン画面のWidthの最簡値
        /// </summary>
        internal static long MainWindowWidth = 1280;

        /// <summary>
        /// メイン画面のWindowState
        /// </summary>
        internal static WindowState MainWindowState = WindowState.Normal;

        /// <summary>
        /// 各Trayの画面展開時の高さ
        /// </summary>
        internal static long TrayDisplaySize = 188;

        /// <summary>
        /// 各Trayの画面非表示時の高さ
        /// </summary>
        internal static long TrayHideSize = 0;

        /// <summary>
        /// 各Trayの画面展開時のWindow最大高さ
        /// </summary>
        internal static long TrayMaxSize = 450;

        /// <summary>
        /// 各Trayの画面展開時のWindow最小高さ
        /// </summary>
        internal static long TrayDisplayMinSize = 100;

        /// <summary>
        /// 設定：印刷テストタイムアウト時間（1枚印刷アウト時間）
        /// </summary>
        internal static long PrintTimeoutPageSeconds = System.Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["PrintTimeoutPageSeconds"]);

        /// <summary>
        /// 設定：印刷テストタイムアウト時間（1部印刷アウト時間）
        /// </summary>
        internal static long PrintTimeoutCopySeconds = System.Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["PrintTimeoutCopySeconds"]);

        /// <summary>
        /// 設定：印刷テストタイムアウト時間（他印刷アウト時間→ヒーター温度上昇待ち時間、装置番号取得待ち時間）
        /// </summary>
        internal static long PrintWarmUpSeconds = System.Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["PrintWarmUpSeconds"]);

        /// <summary>
        /// 管理者の最大ゲスト人数と管理できる認証ユーザの最大人数
        /// (メディア管理ツールが管理できる認証ユーザの最大人数)
        /// サーバ側で認証ユーザの整合性チェックをパスするために定義しています。
        /// </summary>
        internal static readonly int MaxNumberOfAuthUsers = System.Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["MaxNumberOfAuthUsers"]);

        /// <summary>
        /// 管理者にひもづく最大登録メディア数
        /// (メディア管理ツールが管理できるメディア数)
        /// </summary>
        internal static readonly int MaxNumberOfMedia = System.Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["MaxNumberOfMedia"]);

        /// <summary>
        /// 管理者にひもづく最大登録装置数
        /// (メディア管理ツールが管理できる装置数)
        /// </summary>
        internal static readonly int MaxNumberOfMachines = System.Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["MaxNumberOfMachines"]);

        /// <summary>
        /// メディアごとに保存できるテストチャートの最大登録数
        /// </summary>
        internal static readonly int MaxNumberOfTestCharts = System.Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["MaxNumberOfTestCharts"]);
        /// <summary>
        /// 印刷テスト用カット紙用の設定内容を元画像とする
        /// </summary>
        internal static int SelectSynchronismTool = 1;

        /// <summary>
        /// 同期ボタンのアイコン画像
        /// </summary>
        internal static string SynchronismImage = "/MediaManagementTool;component/Resources/syncro_list.png";

        /// <summary>
        /// 非同期ボタンのアイコン画像
        /// </summary>
        internal static string NonSynchronismImage = "/MediaManagementTool;component/Resources/non_syncro_list.png";

        /// <summary>
        /// フィルター化ボタンのアイコン画像
        /// </summary>
        internal static string FilterImage = "/MediaManagementTool;component/Resources/filter.png";

        /// <summary>
        /// フィルター化解除ボタンのアイコン画像
        /// </summary>
        internal static string NonFilterImage = "/MediaManagementTool;component/Resources/non_filter.png";

        /// <summary>
        /// テストチャートTrayのアイコン画像
        /// </summary>
        internal static string TrayTestChartSource = "/MediaManagementTool;component/Resources/tray_testchart.png";

    }
}
