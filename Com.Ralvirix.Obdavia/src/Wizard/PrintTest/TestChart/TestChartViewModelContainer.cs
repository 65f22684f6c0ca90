/*
 * Owns the list of chart item view models shared by the settings window and the add/edit dialog,
 * filled from the repository at construction. Adding copies the PDF into the user folder under a
 * fresh GUID name, stores the chart as Processing, lists it, and then reads the PDF on a
 * background thread. On success it stores the size and page count and marks the chart Created; on
 * failure it deletes the record and drops it from the list. Removing deletes the record, the list
 * entry and the files. Every list change is re-raised as CollectionChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using Com.Ralvirix.Obdavia.Common;
using Com.Ralvirix.Obdavia.Model.TestChart;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Repositories.TestCharts;
using Com.Ralvirix.Obdavia.Utility;
using log4net;

namespace Com.Ralvirix.Obdavia.Wizard.PrintTest.TestChart
{
    public class TestChartViewModelContainer
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(TestChartViewModelContainer));

        private ITestChartRepository _testChartRepository;
        /// <summary>
        /// Static: one service is shared by every instance of this class.
        /// </summary>
        private static IDialogService _dialogService;

        public event NotifyCollectionChangedEventHandler CollectionChanged;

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

        private ObservableCollection<TestChartSettingItemViewModel> _list;

        /// <summary>
        /// Each read returns a new read-only wrapper, but all wrappers view the same underlying
        /// list.
        /// </summary>
        public ReadOnlyObservableCollection<TestChartSettingItemViewModel> Collection => new ReadOnlyObservableCollection<TestChartSettingItemViewModel>(this._list);



        /// <summary>
        /// A supplied repository replaces the lazily created default before the initial load.
        /// </summary>
        public TestChartViewModelContainer(ITestChartRepository testChartRepository = null)
        {
            if (testChartRepository != null)
            {
                TestChartRepository = testChartRepository;
            }

            _list = new ObservableCollection<TestChartSettingItemViewModel>();

            foreach (TestChartInfo testChartInfo in TestChartRepository.GetAll())
            {
                _list.Add(new TestChartSettingItemViewModel(testChartInfo));
            }

            // Attached after the initial fill, so loading the stored charts raises no
            // CollectionChanged.
            _list.CollectionChanged += _list_CollectionChanged;
        }

        private void _list_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            CollectionChanged?.Invoke(this, e);
        }

        public TestChartSettingItemViewModel AddNewTestChart(string name, string baseFilePath)
        {


            if (name == null)
            {
                throw new System.ArgumentNullException(nameof(name));
            }

            if (baseFilePath == null)
            {
                throw new System.ArgumentNullException(nameof(baseFilePath));
            }


            // For example, the GUID 3f2504e0-4f89-11d3-9a0c-0305e82c3301 gives the resources
            // 3f2504e0-4f89-11d3-9a0c-0305e82c3301.pdf and the matching .png. RemoveTestChart
            // later rebuilds the file paths from this GUID.
            string guid = Guid.NewGuid().ToString();

            TestChartInfo testChartInfo = new TestChartInfo();
            testChartInfo.Guid = guid;
            testChartInfo.Type = Model.Enums.TestChartType.UserSpecified;
            testChartInfo.Status = Model.TestChart.TestChartStatus.Processing;
            testChartInfo.TestChartName = name;
            testChartInfo.TestChartFile = baseFilePath;
            testChartInfo.PdfResource = guid + ".pdf";
            testChartInfo.ThumbnailResource = guid + ".png";

            string targetPdfPath = Path.Combine(Utility.Constants.CommonConstants.PDF_USER_FOLDER, testChartInfo.PdfResource);
            // The copy happens before the record is created, so if it throws, nothing has been
            // stored or listed and the exception reaches the caller.
            FileUtils.ForceCopy(baseFilePath, targetPdfPath);


            TestChartRepository.Create(testChartInfo);

            TestChartSettingItemViewModel vm = new TestChartSettingItemViewModel(testChartInfo);
            _list.Add(vm);


            log.Info("Add new Test Chart Info");
            log.Info("Test Chart Name: " + name);
            log.Info("Test Chart Base File: " + baseFilePath);

            // Not awaited: the method returns while the chart is still Processing, and the result
            // updates the item later.
            CreateThumbnailAsync(vm);

            return vm;
        }

        /// <summary>
        /// The await resumes on the calling synchronization context, so when started from the UI
        /// thread, the dialog, list and item updates below run there. Only the PDF read runs on a
        /// pool thread.
        /// </summary>
        private async void CreateThumbnailAsync(TestChartSettingItemViewModel chartViewModel)
        {
            GetInfoResult getInfoResult = await Task.Run(() =>
            {
                return PdfService.GetInstance().GetPdfInformation(chartViewModel.Testchart.GetPdfPath(), chartViewModel.Testchart.GetThumbnailPath());
            });

            if (getInfoResult.Status != PdfBoxSerivceResult.Success)
            {
                DialogService.ShowErrorDialog(SiteCode.EditTestChart, "MSG_0076_TestPrint_AddFaild");

                chartViewModel.Testchart.Status = Model.TestChart.TestChartStatus.Error;
                TestChartRepository.Delete(chartViewModel.Testchart);

                _list.Remove(chartViewModel);
            }
            else
            {
                chartViewModel.Testchart.Status = Model.TestChart.TestChartStatus.Created;

                // The reported height and width are scaled by 10 before storing; for example, a
                // width of 21 is stored as 210.
                chartViewModel.Testchart.PdfHeight = getInfoResult.Information.Height * 10;
                chartViewModel.Testchart.PdfWidth = getInfoResult.Information.Width * 10;
                chartViewModel.Testchart.PdfPageNumber = getInfoResult.Information.NumOfPages;

                TestChartRepository.Update(chartViewModel.Testchart);
                // Refreshes every binding so the item shows its thumbnail, page count and
                // printable state.
                chartViewModel.ResetRaisePropertyChanged();
            }
        }

        /// <summary>
        /// The caller changes the chart first; this persists it and refreshes the item's bindings.
        /// </summary>
        public void UpdateTestChart(TestChartSettingItemViewModel vm)
        {
            this.TestChartRepository.Update(vm.Testchart);
            vm.ResetRaisePropertyChanged();
        }

        public void RemoveTestChart(TestChartSettingItemViewModel vm)
        {
            // Order is record first, then list entry, then files. The file paths are rebuilt from
            // the GUID, using the same names AddNewTestChart gave them.
            TestChartRepository.Delete(vm.Testchart);

            this._list.Remove(vm);

            string pdfPath = Path.Combine(Utility.Constants.CommonConstants.PDF_USER_FOLDER, vm.Testchart.Guid + ".pdf");
            string thumbailPath = Path.Combine(Utility.Constants.CommonConstants.PDF_USER_FOLDER, vm.Testchart.Guid + ".png");

            // File errors are only logged, so the removal still counts as done. If the PDF delete
            // throws, the thumbnail delete is skipped, while File.Delete does not throw for a file
            // that is already gone.
            try
            {
                File.Delete(pdfPath);
                File.Delete(thumbailPath);
            }
            catch (Exception ex)
            {
                log.Warn($"Failed to delete test chat file(s) [{pdfPath}][{thumbailPath}]");
                log.Debug(ex);
            }




        }
    }
}
