using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Wizard.FusingSetting
{
    /// <summary>
    /// T2 fusing page; its view model is in T2FusingOptimizationViewModel.cs.
    /// </summary>
    public partial class T2FusingOptimizationPageView : Page
    {
        public T2FusingOptimizationPageView(CustomMedia customeMedia)
        {
            InitializeComponent();
            DataContext = new T2FusingOptimizationViewModel(customeMedia);
        }
    }
}
