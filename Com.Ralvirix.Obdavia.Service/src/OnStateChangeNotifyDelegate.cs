using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Service
{
    // 状態変更通知のデリゲート
    public delegate void OnStateChangeNotify(MoseCallbackType newState);
}
