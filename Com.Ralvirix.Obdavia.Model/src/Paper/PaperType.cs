/*
 * Value model for one paper type: its paper-library name, display name and type code, compared
 * field by field so that equal entries match in lists and hash-based collections.
 */
namespace Com.Ralvirix.Obdavia.Model.Paper
{
    using Model.Enums;
    using Model.Media;

    /// <summary>
    /// 用紙タイプ情報 用途モデル
    /// </summary>
    public class PaperType
    {
        /// <summary>
        /// 用紙タイプ名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 用紙タイプ表示名
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// 用紙タイプコード
        /// </summary>
        public PaperTypeCode Code { get; set; }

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

            // Objects that are not of this type compare unequal.
            PaperType paperType = obj as PaperType;
            if (paperType == null)
            {
                return false;
            }

            return (this.Name == paperType.Name)
                && (this.DisplayName == paperType.DisplayName)
                && (this.Code == paperType.Code);
        }

        /// <summary>
        /// ハッシュ値計算
        /// Listに対してContainsや?演算子するとEqualが呼び出される、
        /// GetHashCodeが上書きされていないのでデフォのMMTResourceのハッシュ値計算が呼び出されてエラー
        /// </summary>
        public override int GetHashCode()
        {
            // XOR of the three fields that Equals compares, so equal instances get equal hashes;
            // Name and DisplayName must be non-null.
            return this.Name.GetHashCode()
                ^ this.DisplayName.GetHashCode()
                ^ this.Code.GetHashCode();
        }
    }
}
