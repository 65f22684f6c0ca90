using Com.Ralvirix.Obdavia.Model.Media;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Machine
{
    /// <summary>
    /// 機械に登録された紙種一覧取得結果
    /// </summary>
    public class MachineMediaListResult : MachineResultBase
    {
        /// <summary>
        /// 機械に登録された紙種一覧
        /// </summary>
        public IEnumerable<CustomMedia> MediaList { get; set; }
    }
}
