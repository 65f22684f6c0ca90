/*
 * Page code-behind that loads its XAML and binds it to a new T3FusingOptimizationViewModel, built
 * from the page itself, the custom media and the toner type.
 */
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using System.Windows;
using System.Windows.Controls;

namespace Com.Ralvirix.Obdavia.Wizard.FusingSetting
{
    /// <summary>
    /// T3FusingOptimizationPageView.xaml 的交互逻辑
    /// </summary>
    public partial class T3FusingOptimizationPageView : Page
    {
        public T3FusingOptimizationPageView(CustomMedia customedia, FiveStationTonerType fiveStationTonerType)
        {
            InitializeComponent();
            this.DataContext = new T3FusingOptimizationViewModel(this, customedia, fiveStationTonerType);
        }
    }
}
