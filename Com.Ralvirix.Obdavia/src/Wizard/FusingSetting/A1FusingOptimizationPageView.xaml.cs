/*
 * Code-behind for a WPF page that loads its markup, then makes a new A1FusingOptimizationViewModel
 * over the given media its DataContext for bindings.
 */
using log4net;
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.CustomControl;
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Wizard.FusingSetting
{
    /// <summary>
    /// A1FusingOptimizationPageView.xaml の相互作用ロジック
    /// </summary>
    public partial class A1FusingOptimizationPageView : Page
    {
        public A1FusingOptimizationPageView(CustomMedia customedia)
        {
            InitializeComponent();

            this.DataContext = new A1FusingOptimizationViewModel(customedia);
        }
    }
}
