/*
 * Value model for one paper weight class: its library name, a display name built with its gsm
 * range, and its weight code, compared by all three fields.
 */
namespace Com.Ralvirix.Obdavia.Model.Paper
{
    using Model.Enums;

    /// <summary>
    /// 用紙坪量情報。 用途モデル
    /// </summary>
    public class PaperWeight
    {
        /// <summary>
        /// 坪量名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 坪量表示名
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// 坪量コード
        /// </summary>
        public PaperWeightCode Code { get; set; }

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
            PaperWeight paperType = obj as PaperWeight;
            if (paperType == null)
            {
                return false;
            }

            // PaperTypeDetailData.GetWeightListForView relies on this equality in Distinct to
            // merge weights that are shown the same way.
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
            // Hashes the same three fields, so equal weights land in the same Distinct bucket;
            // Name and DisplayName must be non-null.
            return this.Name.GetHashCode()
                ^ this.DisplayName.GetHashCode()
                ^ this.Code.GetHashCode();
        }
    }
}
