using Com.Ralvirix.Obdavia.Model.Exceptions;
using System.Windows;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Wizard;
using Com.Ralvirix.Obdavia.ViewModel.ProgressBarViewModel;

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
