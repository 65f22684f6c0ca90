using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Model.Setting.Columns;
using log4net.Repository.Hierarchy;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Logic
{
    /// <summary>
    /// MediaContainer
    /// </summary>
    public interface IMediaContainer
    {
        /// <summary>
        /// 全メディア数取得
        /// </summary>
        /// <returns>全メディア数</returns>
        int GetAllCount();

        /// <summary>
        /// 指定機種の同期メディアの個数を取得する
        /// </summary>
        /// <param name="machineGuid">Machine GUID</param>
        /// <returns>個数</returns>
        int GetSyncMediaCount(string machineGuid);
        /// <summary>
        /// 全てのメディアを取得
        /// </summary>
        /// <returns>全てのメディアを格納する配列</returns>
        IEnumerable<Media> GetAllMedia();
        /// <summary>
        /// 全てのカスタムメディアを取得
        /// </summary>
        /// <returns>全てのカスタムメディアを格納する配列</returns>
        IEnumerable<CustomMedia> GetAllCustomMedia();
    }
}
