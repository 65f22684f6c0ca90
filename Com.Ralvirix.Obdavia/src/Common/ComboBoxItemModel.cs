/*
 * Holds one drop-down entry: the text to show, plus a string and a numeric value for the caller.
 */
namespace Com.Ralvirix.Obdavia.Common
{
    /// <summary>
    /// 共通 ドロップダウンリスト項目モデルクラス
    /// （引数に文字列を受け取る場合に扱う）
    /// </summary>
    public class ComboBoxItemModel
    {
        public string DisplayName
        {
            get;set;
        }

        public string StringValue
        {
            get;set;
        }

        public double NumericalValue
        {
            get;set;
        }
    }
}
