using System.Windows;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Wizard;

namespace Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting.DetailSetting
{
    /// <summary>
    /// IT3DetailViewModel
    /// </summary>
    interface IT3DetailViewModel
    {
        /// <summary>
        /// データを保持する
        /// </summary>
        void ApplyData();
    }
}
