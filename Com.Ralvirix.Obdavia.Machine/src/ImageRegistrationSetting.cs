/*
 * Immutable input for auto image registration and test printing: the target media, one feed tray,
 * the duplex flag and a timeout.
 */
using Com.Ralvirix.Obdavia.Model.Media;
using System;

namespace Com.Ralvirix.Obdavia.Machine
{
    /// <summary>
    /// 自動微調整処理に必要な情報を格納
    /// </summary>
    public class ImageRegistrationSetting
    {
        /// <summary>
        /// Only media and tray are checked for null. An empty tray string and a zero or negative
        /// timeout are stored as given.
        /// </summary>
        public ImageRegistrationSetting(CustomMedia media, string tray, bool duplex, TimeSpan timeout)
        {
            if (media == null) throw new ArgumentNullException("media");
            if (tray == null) throw new ArgumentNullException("tray");

            Media = media;
            Tray = tray;
            Duplex = duplex;
            Timeout = timeout;
        }

        /// <summary>
        /// 画像調整対象の紙種名
        /// </summary>
        public CustomMedia Media { get; private set; }

        /// <summary>
        /// 　給紙段設定（単数）
        /// </summary>
        public string Tray { get; private set; }

        /// <summary>
        /// 両面印刷設定
        /// </summary>
        public bool Duplex { get; private set; }

        /// <summary>
        /// 調整処理に掛かるタイムアウト時間
        /// </summary>
        public TimeSpan Timeout { get; private set; }
    }
}
