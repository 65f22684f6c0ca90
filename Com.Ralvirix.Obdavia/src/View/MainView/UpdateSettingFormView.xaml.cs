using System.Windows;
using Com.Ralvirix.Obdavia.ViewModel.MainViewModel;

namespace Com.Ralvirix.Obdavia.View.MainView
{
    /// <summary>
    /// UpdateSettingFormView.xaml の相互作用ロジック: how media are synchronized with the machines.
    /// </summary>
    public partial class UpdateSettingFormView : Window
    {
        public UpdateSettingFormView()
        {
            InitializeComponent();
            DataContext = new UpdateSettingViewModel(this);
        }
    }
}
