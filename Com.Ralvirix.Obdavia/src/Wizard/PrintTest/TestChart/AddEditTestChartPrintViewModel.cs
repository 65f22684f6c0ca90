/*
 * Drives the dialog that either adds a user PDF as a new test chart or renames an existing one.
 * The constructor stores the mode, the target item and the shared container, then fills the text
 * boxes in edit mode. The file button fills the path through a file picker. The add/edit command
 * is enabled only when both boxes hold text; it validates the input, hands the work to the
 * container, then sets the owner window's DialogResult to close it. Errors are shown through the
 * dialog service rather than thrown to the caller.
 */
using System;
using System.IO;
using System.Windows;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Model.TestChart;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Repositories.TestCharts;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.ViewModel;
using log4net;
using Microsoft.Win32;
using static Com.Ralvirix.Obdavia.Common.ParameterDefine;

namespace Com.Ralvirix.Obdavia.Wizard.PrintTest.TestChart
{
    internal class AddEditTestChartPrintViewModel : ViewModelBase
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(AddEditTestChartPrintViewModel));

        public delegate void CompleteTestChartCreation(TestChartInfo info);
        public delegate void OnWorkerCompleteDelegate(pdfBoxResultParameter parameter, Guid guidValue);

        /// <summary>
        /// Static, so one lazily created service is shared by every instance of this class, and
        /// assigning the property replaces it for all of them.
        /// </summary>
        private static IDialogService _dialogService;
        ITestChartRepository _testChartRepository;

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

        /// <summary>
        /// Window whose DialogResult is set when the add or edit finishes.
        /// </summary>
        Window _ownerWindow;

        /// <summary>
        /// True for add mode, false for edit mode; it never changes for the lifetime of the view
        /// model.
        /// </summary>
        private readonly bool _isAddTestChart;

        /// <summary>
        /// Item being edited; null in add mode, where the settings list passes no target.
        /// </summary>
        private TestChartSettingItemViewModel _editTargetViewModel;

        private TestChartViewModelContainer _testChartVmContainer;

        /// <summary>
        /// All fields are assigned before SettingParameters runs, because it reads the mode flag
        /// and the edit target.
        /// </summary>
        public AddEditTestChartPrintViewModel(Window ownerWindow, bool modeFlg, TestChartSettingItemViewModel editTarget, TestChartViewModelContainer testChartVmContainer, AddEditTestChartPrintFormView window)
        {

            log.Info("AddEditTestChartPrintViewModel: In");

            this._editTargetViewModel = editTarget;
            this._isAddTestChart = modeFlg;
            this._ownerWindow = ownerWindow;
            this._testChartVmContainer = testChartVmContainer;

            SettingParameters();

            log.Info("AddEditTestChartPrintViewModel: In");
        }

        /// <summary>
        /// Upper bound of 64 characters for a chart name, offered as a property for bindings.
        /// </summary>
        public int TestChartNameMaxLength => 64;

        public string HelpFileName
        {
            get { return _isAddTestChart ? "test_add.html" : "test_change.html"; }
        }

        private string _testChartFileTextBoxText;

        public string TestChartFileTextBoxText
        {
            get { return this._testChartFileTextBoxText; }
            set { this.SetPropertyAndNotify(ref this._testChartFileTextBoxText, value, nameof(TestChartFileTextBoxText)); }
        }

        private string _testChartNameTextBoxText;

        public string TestChartNameTextBoxText
        {
            get { return this._testChartNameTextBoxText; }
            set { this.SetPropertyAndNotify(ref this._testChartNameTextBoxText, value, nameof(TestChartNameTextBoxText)); }
        }

        public bool IsAddModeEnabled => _isAddTestChart;

        private DelegateCommand _addEditBtnBtnCommand;

        public DelegateCommand AddEditBtnBtnCommand
        {
            get
            {
                if (this._addEditBtnBtnCommand == null)
                {
                    this._addEditBtnBtnCommand = new DelegateCommand((o) =>
                    {
                        AddOrEditTestChart(o);
                    }, (o) =>
                    {
                        // Enables the button only when both boxes contain non-whitespace text. For
                        // example, a name of three spaces keeps it disabled, and in add mode both
                        // boxes start null, so the button begins disabled.
                        return !string.IsNullOrWhiteSpace(TestChartFileTextBoxText) && !string.IsNullOrWhiteSpace(TestChartNameTextBoxText);
                    });
                }
                return this._addEditBtnBtnCommand;
            }
        }

        private DelegateCommand _selectFileBtnCommand;

        public DelegateCommand SelectFileBtnCommand
        {
            get
            {
                if (this._selectFileBtnCommand == null)
                {
                    this._selectFileBtnCommand = new DelegateCommand((o) =>
                    {
                        SelectFilePdf(o);
                    });
                }
                return this._selectFileBtnCommand;
            }
        }

        private void SettingParameters()
        {
            using (dev.LogMethod(log))
            {
                // In edit mode the boxes start with the stored path and name, so the button is
                // enabled at once; in add mode they stay null. Edit mode requires a non-null edit
                // target, or this throws.
                if (_isAddTestChart == false)
                {
                    this.TestChartFileTextBoxText = _editTargetViewModel.Testchart.TestChartFile;
                    this.TestChartNameTextBoxText = _editTargetViewModel.Testchart.TestChartName;
                }
            }
        }

        /// <summary>
        /// Add new test chart or edit the selected one
        /// </summary>
        /// <param name="sender">sender</param>
        private void AddOrEditTestChart(object sender)
        {

            using (dev.LogMethod(log))
            {

                if (this._isAddTestChart == true)
                {
                    // Repeats the command's enable check, since the method can still be reached
                    // with empty boxes; this return leaves the dialog open.
                    if (string.IsNullOrWhiteSpace(this.TestChartFileTextBoxText)
                        || string.IsNullOrWhiteSpace(this.TestChartNameTextBoxText))
                    {
                        return;
                    }

                    // Only the final extension counts, compared case-insensitively. "Chart.PDF"
                    // passes, while "chart.pdf.txt" or a path with no extension fails and keeps
                    // the dialog open after the warning.
                    if (!Path.GetExtension(this.TestChartFileTextBoxText).ToLower().Equals(".pdf"))
                    {
                        DialogService.ShowWarningDialog(SiteCode.EditTestChart, "MSG_0073_TestPrint_NotPdf");
                        return;
                    }
                    // A missing file shows the add-failed error. Unlike the checks above, both
                    // this path and a failed add fall through and still close the dialog.
                    if (File.Exists(this.TestChartFileTextBoxText))
                    {
                        try
                        {
                            // The container copies the file, records the chart and starts
                            // thumbnail creation; any exception it throws is logged and reported
                            // here.
                            _testChartVmContainer.AddNewTestChart(this.TestChartNameTextBoxText, this.TestChartFileTextBoxText);


                        }
                        catch (System.Exception exp)
                        {
                            log.Error("failed to update test chart");
                            log.Error(exp);
                            DialogService.ShowErrorDialog(SiteCode.EditTestChart, "MSG_0076_TestPrint_AddFaild");
                        }
                    }
                    else
                    {
                        DialogService.ShowErrorDialog(SiteCode.EditTestChart, "MSG_0076_TestPrint_AddFaild");

                    }

                }
                else
                {
                    // Edit mode changes only the name; the file box is not used. The old name is
                    // kept so the in-memory chart can be restored if saving fails, keeping the
                    // list consistent with the repository.
                    string orgName = _editTargetViewModel.Testchart.TestChartName;

                    _editTargetViewModel.Testchart.TestChartName = TestChartNameTextBoxText;
                    try
                    {
                        _testChartVmContainer.UpdateTestChart(_editTargetViewModel);

                    }
                    catch (System.Exception exp)
                    {
                        log.Error("failed to update test chart");
                        log.Error(exp);
                        _editTargetViewModel.Testchart.TestChartName = orgName;
                        DialogService.ShowErrorDialog(SiteCode.EditTestChart, "MSG_0077_TestPrint_EditFailed");
                    }
                }

                // Reached in every branch that did not return early, including after a reported
                // error. Setting DialogResult closes a window opened with ShowDialog.
                this._ownerWindow.DialogResult = true;

            }
        }

        /// <summary>
        /// Select File Button
        /// </summary>
        /// <param name="sender">sender</param>
        private void SelectFilePdf(object sender)
        {
            using (dev.LogMethod(log))
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                // FilterIndex is one-based, so 1 preselects the first entry of the resource
                // filter.
                openFileDialog.Filter = Resources.TestChartPdfFileFilter;
                openFileDialog.FilterIndex = 1;

                // ShowDialog returns a nullable bool. Only true, from confirming a file, replaces
                // the path, so cancelling keeps the previous text.
                if (openFileDialog.ShowDialog() == true)
                {
                    this.TestChartFileTextBoxText = openFileDialog.FileName;
                }
            }
        }

    }
}
