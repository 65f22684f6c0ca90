using System.Collections.Generic;
using System.Windows.Controls;

namespace Com.Ralvirix.Obdavia.ViewModel.CommonViewModel
{
    /// <summary>
    /// 検索結果通知デリゲート
    /// </summary>
    /// <param name="result"></param>
    public delegate void OnNotifySearchResult(List<string> result, List<FilterModel> dataList, bool isAllfilter, int columnIndex);

}
