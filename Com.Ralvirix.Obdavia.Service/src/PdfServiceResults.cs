namespace Com.Ralvirix.Obdavia.Service
{
    /// <summary>
    /// PDFの構造
    /// </summary>
    public class PdfInformation
    {
        /// <summary>
        /// PDFのページ数。
        /// </summary>
        public int NumOfPages { get; set; }
        /// <summary>
        /// PDFの幅（Mediaの単位）
        /// </summary>
        public double Width { get; set; }
        /// <summary>
        /// PDFの長さ（Mediaの単位）
        /// </summary>
        public double Height { get; set; }
        /// <summary>
        /// 置換した全角文字のカウント
        /// </summary>
        public int ReplacedCharCount { get; set; }
    }

    /// <summary>
    /// PDF取得処理結果
    /// </summary>
    public class GetInfoResult
    {
        /// <summary>
        /// 処理結果
        /// </summary>
        public PdfBoxSerivceResult Status { get; set; }

        /// <summary>
        /// PDFの構造
        /// </summary>
        public PdfInformation Information { get; set; }

        /// <summary>
        /// PDFサービスのPDFファイルパス
        /// </summary>
        public string PdfPath { get; set; }

        /// <summary>
        /// サムネイルのパス
        /// </summary>
        public string ThumbnailPath { get; set; }
    }

    /// <summary>
    /// 注記付与処理結果
    /// </summary>
    public class InsertStringToPdfResult
    {
        /// <summary>
        /// 処理結果
        /// </summary>
        public PdfBoxSerivceResult Status { get; set; }

        /// <summary>
        /// PDFの構造
        /// </summary>
        public PdfInformation Information { get; set; }
    }
}
