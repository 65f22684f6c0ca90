/*
 * Custom media identified by a Fiery catalog ID. Both the identity check and cloning go through
 * that ID, and CreateInstanceCore returns a fresh FieryMedia so instances made through that hook
 * keep the derived type.
 */
namespace Com.Ralvirix.Obdavia.Model.Media.Fiery
{
    /// <summary>
    /// Fieryメディア
    /// </summary>
    public class FieryMedia : CustomMedia
    {
        /// <summary>
        /// Fieryメディア識別クラス
        /// </summary>
        public FieryCatalogId FieryCatalogId { get; set; }

        /// <summary>
        /// 比較対象のオブジェクトと同一か判定する
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool IsSame(CustomMedia other)
        {
            // Returns false when other is not a FieryMedia or when either side has no catalog ID,
            // so two media that both lack an ID never count as the same. Otherwise the IDs' Equals
            // decides.
            var otherCatalogId = (other as FieryMedia)?.FieryCatalogId;
            if (otherCatalogId == null || this.FieryCatalogId == null)
            {
                return false;
            }

            return this.FieryCatalogId.Equals(otherCatalogId);
        }

        /// <summary>
        /// 登録名を変更可能か
        /// </summary>
        /// <returns></returns>
        public override bool CanChangeRegistrationName()
        {
            return true;
        }

        /// <summary>
        /// インスタンスの生成
        /// もたないメディアによって異なる
        /// </summary>
        /// <returns></returns>
        protected override MediaBase CreateInstanceCore()
        {
            return new FieryMedia();
        }

        /// <summary>
        /// クローン
        /// </summary>
        /// <param name="source"></param>
        protected override void CloneCore(MediaBase source)
        {
            base.CloneCore(source);

            FieryMedia destination = source as FieryMedia;

            // The catalog ID is cloned rather than shared, so editing the copy's ID does not
            // change the source. A null ID stays null.
            this.FieryCatalogId = destination.FieryCatalogId?.Clone() as FieryCatalogId;
        }


    }
}
