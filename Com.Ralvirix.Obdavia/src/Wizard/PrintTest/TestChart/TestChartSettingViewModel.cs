/*
 * Backs the test chart selection window. It shows the container's shared read-only list and opens
 * the add/edit dialog modally over its window for both add and edit. It asks for confirmation
 * before deleting through the container, and closes the window by setting DialogResult on OK or
 * double-click. Edit and delete apply only to user-specified charts, and add is disabled once the
 * list reaches the maximum. The count text is recomputed whenever the container reports a list
 * change.
 */
using Com.Ralvirix.Obdavia.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.TestChart;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Repositories.TestCharts;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.ViewModel;
using log4net;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using Com.Ralvirix.Obdavia.Lang.Properties;
using static Com.Ralvirix.Obdavia.Common.ParameterDefine;

namespace Com.Ralvirix.Obdavia.Wizard.PrintTest.TestChart
{
    /// <summary>
    /// TestChartSettingViewModel
    /// </summary>
    internal class TestChartSettingViewModel : ViewModelBase
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(TestChartSettingViewModel));

        public delegate void CompleteTestChartCreation(TestChartSettingViewModel sender, TestChartInfo info);

        /// <summary>
        /// Static: one service is shared by every instance of this class.
        /// </summary>
        private static IDialogService _dialogService;
        private ITestChartRepository _testChartRepository;

        public IDialogService DialogService
        {
            get
            {
                if (_dialogService == null)
                {
                    _dialogService = new DialogService();
                }
                return _dialogService;
            }
            set { _dialogService = value; }
        }

        public ITestChartRepository TestChartRepository
        {
            get
            {
                if (_testChartRepository == null)
                {
                    _testChartRepository = new TestChartRepository();
                }
                return _testChartRepository;
            }
            set { _testChartRepository = value; }
        }

        private TestChartSettingFormView testChartSettingForm;


       

        public TestChartSettingViewModel(Window window, TestChartViewModelContainer testChartVmContainer)
        {
            log.Info("TestChartSettingViewModel In.");

            // The window is cast to the concrete settings form, so passing any other Window type
            // throws InvalidCastException.
            testChartSettingForm = (TestChartSettingFormView)window;
            _testChartVmContainer = testChartVmContainer;

            // One wrapper is taken here. It views the container's underlying list, so later adds
            // and removals appear in it.
            this.TestChartList = this._testChartVmContainer.Collection;
            // NumberOfTestChart is computed, so its change is raised by hand for each list change,
            // including removals the container makes after a failed thumbnail.
            _testChartVmContainer.CollectionChanged += (s, e) =>
            {
                RaisePropertyChanged(nameof(NumberOfTestChart));
            };
            log.Info("TestChartSettingViewModel Out.");
        }

        /// <summary>
        /// For example, 3 charts give "3/" followed by the maximum; with no list the count part is
        /// 0.
        /// </summary>
        public string NumberOfTestChart => $"{TestChartList?.Count ?? 0 }/{ParameterDefine.MaxNumberOfTestCharts}";

        #region Command

        private DelegateCommand _deleteTestChartBtnCommand;

        private DelegateCommand _editTestChartBtnCommand;

        private DelegateCommand _addTestChartBtnCommand;
        public DelegateCommand AddTestChartBtnCommand
        {
            get
            {
                if (this._addTestChartBtnCommand == null)
                {
                    this._addTestChartBtnCommand = new DelegateCommand((o) =>
                    {
                        AddTestChart(o);
                    }, (o) =>
                    {
                        // Disabled once the count reaches the maximum; a missing list allows
                        // adding.
                        return this.TestChartList == null || this.TestChartList.Count < ParameterDefine.MaxNumberOfTestCharts;
                    });
                }
                return this._addTestChartBtnCommand;
            }
        }

        #endregion

        #region Bind Model

        // chart printing object list
        private ReadOnlyObservableCollection<TestChartSettingItemViewModel> _chartPrintSettingItemsSource;
        private TestChartViewModelContainer _testChartVmContainer;

        public ReadOnlyObservableCollection<TestChartSettingItemViewModel> TestChartList
        {
            get
            {
                return _chartPrintSettingItemsSource;
            }
            private set { this.SetPropertyAndNotify(ref this._chartPrintSettingItemsSource, value, nameof(TestChartList)); }
        }


        private TestChartSettingItemViewModel _chartPrintSeletedItem;
        public TestChartSettingItemViewModel ChartPrintSeletedItem
        {
            get
            {
                return _chartPrintSeletedItem;
            }
            set { this.SetPropertyAndNotify(ref this._chartPrintSeletedItem, value, nameof(ChartPrintSeletedItem)); }
        }

        /// <summary>
        /// Null when nothing is selected.
        /// </summary>
        public TestChartInfo TestChart => ChartPrintSeletedItem?.Testchart;

        #endregion

        #region Command


        public DelegateCommand EditTestChartBtnCommand
        {
            get
            {
                if (this._editTestChartBtnCommand == null)
                {
                    this._editTestChartBtnCommand = new DelegateCommand((o) =>
                    {
                        EditTestChart(o);
                    }, (x) =>
                    {
                        return IsEnableDeleteOrEditTestChart();
                    });
                }
                return this._editTestChartBtnCommand;
            }
        }


        public DelegateCommand DeleteTestChartBtnCommand
        {
            get
            {
                if (this._deleteTestChartBtnCommand == null)
                {
                    this._deleteTestChartBtnCommand = new DelegateCommand((o) =>
                    {
                        DeleteTestChart(o);
                    }, (x) =>
                    {
                        return IsEnableDeleteOrEditTestChart();
                    });
                }
                return this._deleteTestChartBtnCommand;
            }
        }



        private bool IsEnableDeleteOrEditTestChart()
        {
            // Only charts of the user-specified type may be edited or deleted. Any other type, a
            // missing chart or no selection returns false.
            return ChartPrintSeletedItem != null
                && ChartPrintSeletedItem.Testchart != null
                && ChartPrintSeletedItem.Testchart.Type == TestChartType.UserSpecified;
        }


        private DelegateCommand _okBtnCommand;

        public DelegateCommand OkBtnCommand
        {
            get
            {
                if (this._okBtnCommand == null)
                {
                    this._okBtnCommand = new DelegateCommand((o) =>
                    {
                        SelectTestChart(o);
                    }, (o) =>
                    {
                        // OK needs a selection; the double-click path calls SelectTestChart
                        // without this check.
                        return (ChartPrintSeletedItem != null);
                    });
                }
                return this._okBtnCommand;
            }
        }

        

        #endregion

        #region Open Form

        /// <summary>
        /// Holds the most recently opened add/edit dialog.
        /// </summary>
        private AddEditTestChartPrintFormView _addEditTestChartprintForm;

        /// <summary>
        /// Open Add Test Chart window
        /// </summary>
        /// <param name="sender">sender</param>
        private void AddTestChart(object sender)
        {
            using (dev.LogMethod(log))
            {
                // True selects add mode with no edit target. The shared container is passed so the
                // dialog adds to the same list this window shows.
                this._addEditTestChartprintForm = new AddEditTestChartPrintFormView(true, null, _testChartVmContainer);

                // dialog disable parent
                this._addEditTestChartprintForm.Owner = this.testChartSettingForm;

                // open dialog
                this._addEditTestChartprintForm.ShowDialog();
            }
        }

        /// <summary>
        /// Open Edit Test Chart window
        /// </summary>
        /// <param name="sender">sender</param>
        private void EditTestChart(object sender)
        {
            using (dev.LogMethod(log))
            {
                // Repeats the enable rule, because the method can be called without the command's
                // check.
                if (!IsEnableDeleteOrEditTestChart()) return;

                // Passes the selected item itself, so a rename in the dialog changes the object
                // this list displays.
                this._addEditTestChartprintForm = new AddEditTestChartPrintFormView(false, ChartPrintSeletedItem, _testChartVmContainer);
                // dialog disable parent
                this._addEditTestChartprintForm.Owner = this.testChartSettingForm;

                // open dialog
                this._addEditTestChartprintForm.ShowDialog();
            }
        }

        private void DeleteTestChart(object sender)
        {
            using (dev.LogMethod(log))
            {
                if (!IsEnableDeleteOrEditTestChart()) return;

                // Answering no leaves the chart untouched.
                if (!DialogService.ShowYesNoDialog("MSG_0078_TestPrint_ConfirmDelete"))
                {
                    return;
                }

                if (this.ChartPrintSeletedItem == null) { return; }

                try
                {
                    // The container removes the repository record, the list entry and the copied
                    // files; on failure the error is logged with the chart name and reported.
                    _testChartVmContainer.RemoveTestChart(ChartPrintSeletedItem);
                }
                catch (Exception ex)
                {
                    log.Error($"Failed to delete Test Chart [{this.ChartPrintSeletedItem.Testchart.TestChartName}]", ex);
                    DialogService.ShowErrorDialog(SiteCode.EditTestChart, "MSG_0079_TestPrint_DeleteFailed");
                }



            }
        }

        #endregion

        #region Events

        /// <summary>
        /// When the press Ok button, it is a selected item list. 
        /// </summary>
        /// <param name="sender">sender</param>
        public void SelectTestChart(object sender)
        {

            // True with a selection and false without. Assigning either value closes the window
            // when it was opened with ShowDialog, and the caller can read the choice through
            // TestChart.
            this.testChartSettingForm.DialogResult = this.ChartPrintSeletedItem != null;
        }


        /// <summary>
        /// DoubleClick ListBox
        /// </summary>

        public void ListBox_DoubleClick()
        {
            // Double-click goes the same way as OK but skips the command's selection check, so
            // with nothing selected the result is false.
            SelectTestChart(null);

        }
        #endregion

    }
}
