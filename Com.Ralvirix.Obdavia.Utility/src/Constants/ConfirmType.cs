using System;

namespace Com.Ralvirix.Obdavia.Utility.Constants
{
    /// <summary>Enum 確認ダイアログのメッセージの種類</summary>
    public enum ConfirmType
    {
        /// <summary>YesNo</summary>
        YesNo,

        /// <summary>OKCancel</summary>
        OKCancel
    }
}
