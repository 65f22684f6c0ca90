using System;

namespace Com.Ralvirix.Obdavia.Utility.Constants
{
    /// <summary>Enum 　情報ダイアログのメッセージの種類</summary>
    public enum InfomationType
    {
        /// <summary>情報メッセージ</summary>
        Info,

        /// <summary>警告</summary>
        Warn,

        /// <summary>エラー</summary>
        Error,

        /// <summary>確認ウィンドウ</summary>
        Confirm
    }
}
