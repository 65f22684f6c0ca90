/*
 * Value model for one paper colour, with equality and hashing based only on its display name and
 * colour code.
 */
using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Model.Paper { 
    /// <summary>
    /// 用紙色情報 用途モデル
    /// </summary>
    public class PaperColor
    {
        /// <summary>
        /// 用紙色表示名
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// 用紙色コード
        /// </summary>
        public PaperColorType Code { get; set; }

        /// <summary>
        /// 値の等値性判定メソッド
        /// </summary>
        /// <param name="obj">比較オブジェクト</param>
        /// <returns>等値に値する場合はtrue</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Objects of other types compare unequal.
            PaperColor paperType = obj as PaperColor;
            if (paperType == null)
            {
                return false;
            }

            // Two colours with the same code but different display names count as different.
            return (this.DisplayName == paperType.DisplayName) 
                && (this.Code == paperType.Code);
        }

        public override int GetHashCode()
        {
            // Hashes the same two fields that Equals compares, so equal colours hash alike;
            // DisplayName must be non-null.
            return  DisplayName.GetHashCode()
                 ^ Code.GetHashCode();
        }
    }
}
