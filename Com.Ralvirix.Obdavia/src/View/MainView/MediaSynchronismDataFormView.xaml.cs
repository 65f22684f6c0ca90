using System.Collections.Generic;
using System.Windows;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.ViewModel.MainViewModel;

namespace Com.Ralvirix.Obdavia.View.MainView
{
    /// <summary>
    /// MediaSynchronismDataFormView.xaml の相互作用ロジック: for each media that differs between
    /// the PC and the machine, the choice of the copy that is kept.
    /// </summary>
    public partial class MediaSynchronismDataFormView : Window
    {
        public MediaSynchronismDataFormView(List<CustomMedia> toolMediaList, List<CustomMedia> machineMediaList, MachineSetting machineSetting)
        {
            InitializeComponent();
            DataContext = new MediaSynchronismDataViewModel(this, toolMediaList, machineMediaList, machineSetting);
        }
    }
}
