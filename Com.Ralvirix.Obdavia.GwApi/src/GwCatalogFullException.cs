namespace Com.Ralvirix.Obdavia.GwApi
{
    /// <summary>
    /// カスタムペーパー個数が満杯の場合にスローされるException
    /// </summary>
    public class GwCatalogFullException : GwApiException
    {
        /// <summary>
        /// 新しいインスタンスを生成する
        /// </summary>
        /// <param name="limitCount">制限個数</param>
        public GwCatalogFullException(int limitCount)
            : base(string.Format("number of custom papers is full ({0})", limitCount), null)
        {
        }
    }
}
