namespace Com.Ralvirix.Obdavia.Service.Net
{
    //一定時間レスポンスが返ってこない場合に継続するか確認ダイアログを表示する
    public delegate bool RequestConfirmExecute();
}
