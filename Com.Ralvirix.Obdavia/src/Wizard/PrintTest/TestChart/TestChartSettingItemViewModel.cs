/*
 * Wraps one TestChartInfo for display in the chart list, deriving flags, texts and the thumbnail
 * from the chart's Status. Only Created charts yield a page count and a thumbnail, which is loaded
 * from disk on each read. After the chart changes, ResetRaisePropertyChanged tells bindings to
 * re-read every property.
 */
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.TestChart;
using Com.Ralvirix.Obdavia.ViewModel;
using Com.Ralvirix.Obdavia.Utility;
using log4net;
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Media.Imaging;
namespace Com.Ralvirix.Obdavia.Wizard.PrintTest.TestChart
{
    /// <summary>
    /// TestChartSettingItemViewModel
    /// </summary>
    public class TestChartSettingItemViewModel : ViewModelBase
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private TestChartInfo _testchart;
        /// <summary>
        /// Loaded once in the static constructor and shared by every item.
        /// </summary>
        private static readonly BitmapSource _loadingCircle;

      

        static TestChartSettingItemViewModel()
        {
            _loadingCircle = new BitmapImage(
                new Uri("/MediaManagementTool;component/Resources/LoadingCircle.gif", UriKind.Relative));
        }

        /// <summary>
        /// Leaves the chart null; until Testchart is assigned, every property that reads the chart
        /// throws NullReferenceException.
        /// </summary>
        public TestChartSettingItemViewModel() { }

        public TestChartSettingItemViewModel(TestChartInfo testChart)
        {
            using (dev.LogMethod(log))
            {
                if (testChart == null)
                {
                    throw new ArgumentNullException(nameof(testChart));
                }

                _testchart = testChart;
            }
        }
        public TestChartInfo Testchart
        {
            get { return _testchart; }
            set
            {
                if (value == null) { throw new ArgumentNullException(nameof(Testchart)); }
                _testchart = value;
                // Every displayed value comes from the chart, so all bindings are refreshed at
                // once.
                ResetRaisePropertyChanged();
            }
        }

        /// <summary>
        /// Printable and thumbnail-present share one rule, Created. Processing sets only
        /// IsCreatingThumbnail, and Error makes all three false.
        /// </summary>
        public virtual bool IsPrintable => _testchart.Status == TestChartStatus.Created;

        public virtual bool IsCreatingThumbnail => _testchart.Status == TestChartStatus.Processing;

        public virtual bool ExistsThumbnail => _testchart.Status == TestChartStatus.Created;

        public virtual BitmapSource ImageSourceFile
        {
            get
            {
                if (_testchart.Status == TestChartStatus.Created)
                {
                    // No caching: each read opens and decodes the thumbnail file again.
                    return LoadImageFormFile(_testchart.GetThumbnailPath());
                }
                else
                {
                    return null;
                }
            }
        }

        private static BitmapSource LoadImageFormFile(string imageFilePath)
        {
            using (FileStream fs = new FileStream(imageFilePath, FileMode.Open, FileAccess.Read))
            {
                // OnLoad decodes all pixels immediately, so the returned frame stays valid after
                // the using block closes the stream; only the first frame is kept.
                return BitmapDecoder.Create(fs, BitmapCreateOptions.None, BitmapCacheOption.OnLoad).Frames[0];
            }
        }



        public virtual string TestChartNameTxtBlockText
        {
            get { return _testchart.TestChartName; }
        }

        public virtual string PdfSizeTxtBlockText
        {
            get { return GetPdfSize(); }
        }

        private string GetPdfSize()
        {
            return _testchart.DisplaySize;
        }

        public virtual string TestChartTypeTxtBlockText
        {
            get { return TestChartTypeName.GetTestChartTypeName(_testchart.Type); }
        }

        public virtual string TestChartPageTxtBlockText
        {
            get
            {
                // Before creation finishes the page count is not yet known, so an empty string is
                // shown.
                if (_testchart.Status == TestChartStatus.Created)
                {
                    return _testchart.PdfPageNumber.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
        }


        public void ResetRaisePropertyChanged()
        {
            // A null property name notifies WPF bindings that all properties changed.
            RaisePropertyChanged(null);
        }
    }

}
