/*
 * Shows the A2 fusing page, bound to a view model that edits the given media's fusing
 * temperatures.
 */
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Service.Engine;

namespace Com.Ralvirix.Obdavia.Wizard.FusingSetting
{
    /// <summary>
    /// A2 fusing page.
    /// </summary>
    public partial class A2FusingOptimizationPageView : Page
    {
        public A2FusingOptimizationPageView(CustomMedia customeMedia)
        {
            InitializeComponent();
            // The shared limit service supplies the per-paper temperature limits.
            DataContext = new A2FusingOptimizationViewModel(customeMedia, MinMaxExService.GetInstance());
        }
    }
}
