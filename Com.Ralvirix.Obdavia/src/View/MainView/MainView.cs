using System.Windows;

namespace Com.Ralvirix.Obdavia.View.MainView
{
    /// <summary>
    /// メインビューのコマンドを要求します
    /// </summary>
    public delegate void OnRequestCancel();

}
