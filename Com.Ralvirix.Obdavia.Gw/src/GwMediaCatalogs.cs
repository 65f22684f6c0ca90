/*
 * A media list for Gw in which duplicates are found by catalog id. Media without an id never
 * match, and entries that are not GwMedia are never matched.
 */
using System;
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Gw
{
    /// <summary>
    /// 用紙情報一覧
    /// </summary>
    [Serializable()]
    public class GwMediaCatalogs : CustomMediaCatalogs
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="mediaList">用紙情報一覧</param>
        public GwMediaCatalogs(IEnumerable<CustomMedia> mediaList) : base(mediaList)
        {
        }

        /// <summary>指定の用紙と同じ専用紙カタログIDの物がストアにあるかを検索する</summary>
        /// <param name="media">対象の用紙情報</param>
        /// <param name="exceptionMyself">ビューIDが一緒のものを除外して判定する</param>
        /// <returns>検索結果</returns>
        public override bool HasSameMedia(CustomMedia media, bool exceptionMyself = false)
        {
            GwMedia gwMedia = media as GwMedia;
            if (gwMedia == null || string.IsNullOrEmpty(gwMedia.CustomPaperId))
            {
                return false;
            }

            if (exceptionMyself)
            {
                // Entries sharing the media's Guid are skipped. For example, a stored copy of the
                // media being edited does not count as its own duplicate.
                return this.MediaList.Exists(x => gwMedia.CustomPaperId.Equals((x as GwMedia)?.CustomPaperId) && x.Guid != gwMedia.Guid);
            }

            // The id comparison is an ordinal string Equals.
            return this.MediaList.Exists(x => gwMedia.CustomPaperId.Equals((x as GwMedia)?.CustomPaperId));
        }

    }
}
