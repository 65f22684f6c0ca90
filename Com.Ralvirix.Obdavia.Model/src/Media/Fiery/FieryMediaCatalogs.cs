/*
 * Catalog of Fiery media that answers whether a media with the same catalog identity is already
 * registered.
 */
using System;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Model.Media.Fiery
{
    /// <summary>
    /// Fieryメディアカタログ一括管理クラス
    /// </summary>
    public class FieryMediaCatalogs : CustomMediaCatalogs
    {
        /// <summary>
        /// 指定したリストでインスタンスを生成する
        /// </summary>
        /// <param name="mediaList"></param>
        public FieryMediaCatalogs(IEnumerable<FieryMedia> mediaList)
            : base(mediaList)
        {
        }

        /// <summary>
        /// 指定したカスタムメディアが既に登録済みであるかを判定する。
        /// </summary>
        /// <param name="media">判定対象メディア</param>
        /// <param name="exceptionMyself">true:media自身をカウントから除外する</param>
        /// <returns>指定したカスタムメディアが既に登録済みであるか</returns>
        /// <remarks>
        /// media以外に同一IDのものが存在するか等の判定に使用する。
        /// media自身をカウントする必要があるか等は適宜使い分けること。
        /// </remarks>
        public override bool HasSameMedia(CustomMedia media, bool exceptionMyself = false)
        {
            var fieryMedia = media as FieryMedia;
            // Null or non-Fiery input is always reported as not registered.
            if (fieryMedia == null)
            {
                return false;
            }

            if (exceptionMyself)
            {
                // With exceptionMyself set, entries with the media's own Guid are skipped, so an
                // edited media is not reported as its own duplicate. A list holding only that
                // media gives false, while a second entry with the same catalog ID and a different
                // Guid gives true.
                return MediaList.Exists(x => x.IsSame(fieryMedia) && x.Guid != fieryMedia.Guid);
            }

            return MediaList.Exists(x => x.IsSame(fieryMedia));
        }
    }
}
