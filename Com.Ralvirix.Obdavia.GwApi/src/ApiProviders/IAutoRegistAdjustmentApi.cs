using Com.Ralvirix.Obdavia.GwApi.ApiProviders.AutoRegistAdjustment;
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders
{
    /// <summary>
    /// Typical order is Execute, then GetJob until Completed or Aborted, then NotifyFinished with
    /// the same job id.
    /// </summary>
    public interface IAutoRegistAdjustmentApi
    {
        /// <summary>
        /// ジョブIDを指定して自動レジストジョブを取得する
        /// </summary>
        /// <param name="jobId"></param>
        /// <returns></returns>
        AutoRegistAdjustmentJob GetJob(string jobId);

        /// <summary>
        /// 自動レジストジョブをクローズをマシンに通知する
        /// </summary>
        /// <param name="jobId"></param>
        void NotifyFinished(string jobId);

        /// <summary> 自動レジスト値取得を実行する </summary>
        /// <remarks>
        /// 管理者認証が必要
        /// </remarks>
        /// <param name="tray"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        string Execute(MediaTray tray, ExecutionType type);

        /// <summary> 用紙枚数取得を実行する </summary>
        /// <param name="tray"></param>
        /// <returns></returns>
        AutoRegistAdjustmentPaperCount GetPaperCount(MediaTray tray);
    }
}
