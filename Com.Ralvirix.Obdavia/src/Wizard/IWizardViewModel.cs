using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Paper;
using System;
using Com.Ralvirix.Obdavia.Model.Setting;

namespace Com.Ralvirix.Obdavia.Wizard
{
    /// <summary>
    /// ウィザードViewModel共通I/F
    /// </summary>
    public interface IWizardViewModel
    {
        /// <summary>
        /// ウィザードの各画面で保持しているデータの妥当性検査
        /// </summary>
        /// <returns>妥当性</returns>
        bool VerifyData();

        /// <summary>
        /// ヘルプファイル情報の取得
        /// </summary>
        /// <returns>ヘルプファイル名+スクロール箇所のIDを返す</returns>
        string GetHelpFileName();

        /// <summary>
        /// 机械和媒体的设定
        /// </summary>
        /// <param name="media">CustomMedia</param>
        /// <param name="machineSetting">MachineSetting</param>
        void SettingMachineAndMedia(CustomMedia media, MachineSetting machineSetting);

        /// <summary>
        /// The tray number is passed as a string, not a number.
        /// </summary>
        void SettingTrayNumber(String traynumber);
    }
}
