/*
 * Updates the stored test chart list. Each entry's resource paths are reduced to bare file names
 * and the entry is validated, then the whole list is written back to the same file. A missing file
 * or an unparsed list ends the conversion with nothing written.
 */
using Com.Ralvirix.Obdavia.Model.TestChart;
using Com.Ralvirix.Obdavia.Service.Repositories.TestCharts;
using Com.Ralvirix.Obdavia.Service.Repositories.VersionInfo;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Helper;
using log4net;
using System;
using System.IO;
using static Com.Ralvirix.Obdavia.Utility.Constants.CommonConstants;

namespace Com.Ralvirix.Obdavia.Service.Compatibility
{
    internal class TestChartsConverter : IRepositoriesConverter
    {
        static ILog log = LogManager.GetLogger(typeof(TestChartsConverter));

        public void Convert(VersionType dataVersion)
        {
            try
            {
                #region Test Charts

                string path = Path.Combine(SETTING_FOLDER, TEST_CHART_SETTING);
                if (!File.Exists(path))
                {
                    return;
                }

                TestChartInfoSerializeObject testCharts = new TestChartInfoSerializeObject();
                testCharts.Parse(path);
                if (testCharts.TestChartInfoList == null)
                {
                    return;
                }

                // An exception in any one entry jumps past Serialize, so the file is rewritten
                // only when every entry converted and validated.
                foreach (TestChartInfo testChart in testCharts.TestChartInfoList)
                {
                    this.convertResources(testChart);
                    testChart.Validate();
                }

                XmlHelper.Serialize(testCharts, path);

                #endregion

            }
            catch (Exception ex)
            {
                throw new RepositoriesConverterException(RepositoriesConverterError.TestChartError, "Convert test chart failed", ex);
            }

        }

        /// <summary>
        /// Path.GetFileName drops the directory part, so charts\a.pdf becomes a.pdf. A value
        /// without folders stays the same, so running this twice is harmless. A null value stays
        /// null.
        /// </summary>
        private void convertResources(TestChartInfo testChart)
        {
            string thumbnailResource = Path.GetFileName(testChart.ThumbnailResource);
            log.Info($"convert ThumbnailResource [{testChart.ThumbnailResource}] to [{thumbnailResource}]");
            testChart.ThumbnailResource = thumbnailResource;

            string pdfResource = Path.GetFileName(testChart.PdfResource);
            log.Info($"convert PdfResource [{testChart.PdfResource}] to [{pdfResource}]");
            testChart.PdfResource = pdfResource;

        }

    }
}
