namespace Com.Ralvirix.Obdavia.Wizard.PrintTest
{
    /// <summary>
    /// 選択されたテストプリントフォーマット
    /// </summary>
    enum SelectedTestChartType
    {
        /// <summary>
        /// PDFファイル指定
        /// </summary>
        UsedPdfFile,
        /// <summary>
        /// システムパッチ指定
        /// </summary>
        UsedExtendControl
    }
}
