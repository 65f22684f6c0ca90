/*
 * Page showing the image of one machine. It builds a MachineImageViewModel from the given machine
 * setting and binds it as the DataContext.
 */
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.ViewModel.MainViewModel;

namespace Com.Ralvirix.Obdavia.View.MainView
{
    /// <summary>
    /// MachineImagePageView.xaml の相互作用ロジック
    /// </summary>
    public partial class MachineImagePageView : Page
    {
        public MachineImagePageView(MachineSetting machineSetting)
        {
            InitializeComponent();
            DataContext = new MachineImageViewModel(machineSetting);
        }
    }
}
