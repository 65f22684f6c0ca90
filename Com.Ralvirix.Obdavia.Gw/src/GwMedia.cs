/*
 * Adds the printer's catalog id to CustomMedia. That id decides sync readiness and identity, and
 * copies carry it along. The copy constructor also limits the paper color to black or white.
 */
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Gw
{
    /// <summary>
    /// GWの処理に関する専用紙を表す。
    /// </summary>
    [System.Serializable]
    public class GwMedia : CustomMedia
    {
        /// <summary>
        /// Colors kept by the copy constructor; any other value is replaced with White.
        /// </summary>
        private static readonly HashSet<PaperColorType> _validColorTypes = new HashSet<PaperColorType>()
        {
            PaperColorType.Black,
            PaperColorType.White,
        };

        private string _customPaperId;

        /// <summary>コンストラクタ</summary>
        public GwMedia() : base()
        {
        }
        /// <summary>コピーコンストラクタ</summary>
        /// <param name="other">コピー元の用紙情報</param>
        public GwMedia(CustomMedia other) : this()
        {
            this.Copy(other);
            var gwMedia = other as GwMedia;
            // When other is not a GwMedia, the copy gets no catalog id.
            this.CustomPaperId = gwMedia?.CustomPaperId?.Clone() as string;
            // This runs after Copy, so it overrides the copied color; for example, a color that is
            // neither Black nor White ends up as White.
            if (!_validColorTypes.Contains((PaperColorType)this.PrintControl.Color))
            {
                this.PrintControl.Color = (byte)PaperColorType.White;
            }
        }

        /// <summary>カタログの同期が可能な状態かを返す</summary>
        /// <returns>同期が可能（カタログが存在）ならば、trueを返します</returns>
        public override bool IsValidStateForSync()
        {
            // Only null is rejected here, so an empty id still counts as ready for sync.
            return this.CustomPaperId != null;
        }

        /// <summary>同インスタンスかの判定を行う</summary>
        /// <param name="other">比較対象のインスタンス</param>
        /// <returns>同じならtrue</returns>
        public override bool IsSame(CustomMedia other)
        {
            var compareId = (other as GwMedia)?.CustomPaperId;
            // Two medias without ids are never the same, even when compared with themselves.
            if (compareId == null || this.CustomPaperId == null)
            {
                return false;
            }
            return this.CustomPaperId == compareId;
        }

        /// <summary>専用紙登録名称の編集が可能かの取得を行う。</summary>
        /// <returns>常にtrue</returns>
        public override bool CanChangeRegistrationName()
        {
            return true;
        }

        /// <summary>インスタンスを生成して返す</summary>
        /// <returns>GW用紙情報</returns>
        protected override MediaBase CreateInstanceCore()
        {
            return new GwMedia();
        }

        /// <summary>カタログID</summary>
        public override string CustomPaperId
        {
            get { return this._customPaperId; }
            set { SetPropertyAndNotify(ref this._customPaperId, value); }
        }

        /// <summary>
        /// メンバーのシャローコピーを作る
        /// </summary>
        /// <param name="source">コピー元</param>
        protected override void CloneCore(MediaBase source)
        {
            base.CloneCore(source);
            var gwMedia = source as GwMedia;
            // Copies the catalog id after the base members, so clones keep their link to the
            // server catalog.
            this.CustomPaperId = gwMedia.CustomPaperId?.Clone() as string;
        }
    }
}
