using Com.Ralvirix.Obdavia.Logic;

namespace Com.Ralvirix.Obdavia.ViewModel
{
    /// <summary>
    /// モデルのコンテナ
    /// </summary>
    public class ModelContainer
    {
        /// <summary>
        /// 用紙情報コンテナモデル
        /// </summary>
        public static IMediaContainer MediaContainer { set; get; }
    }
}
