/*
 * Code-behind of the add/edit test chart dialog. After loading the XAML, it builds the view model
 * from the mode flag, the edited chart and the shared chart container, and makes that view model
 * the data context for every binding.
 */
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Wizard.PrintTest.TestChart;
using log4net;
using System.Windows;


namespace Com.Ralvirix.Obdavia.Wizard.PrintTest.TestChart
{
    public partial class AddEditTestChartPrintFormView : Window
    {


         AddEditTestChartPrintViewModel _viewmodel;

        public AddEditTestChartPrintFormView(    bool displayMode,  TestChartSettingItemViewModel testChartItem, TestChartViewModelContainer testChartVmContainer)
        {
            InitializeComponent();
            _viewmodel = new AddEditTestChartPrintViewModel(this, displayMode, testChartItem,  testChartVmContainer,this);
            this.DataContext = _viewmodel;
        }
    }
}
