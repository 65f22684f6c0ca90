using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Logic
{
    /// <summary>
    /// 更新対象メディア選択機能
    /// </summary>
    public interface IUpdateSelector
    {
        /// <summary>
        /// 更新対象のメディアを選択する
        /// </summary>
        /// <param name="machine">機種設定</param>
        /// <param name="localMediaList">こちら側にあるメディアのリスト</param>
        /// <param name="machineMediaList">機械側にあるメディアのリスト</param>
        /// <returns>更新対象メディアの選択結果</returns>
        UpdateSelectionResult SelectUpdateMedia(MachineSetting machine, IEnumerable<CustomMedia> localMediaList, IEnumerable<CustomMedia> machineMediaList);
    }
}
