using Com.Ralvirix.Obdavia.Model.Media;
using System;

namespace Com.Ralvirix.Obdavia.MediaDetail
{
    /// <summary>
    /// MediaDetailWindowのデリゲート
    /// </summary>
    /// <param name="detailContent"></param>
    public delegate void NotifyDisplayDetailDelegate(string detailContent);

    /// <summary>
    /// IDetailViewModel
    /// </summary>
    public interface IDetailViewModel
    {
        /// <summary>
        /// 変更を保存する
        /// </summary>
        /// <returns>保存された場合はTrue、保存されていない場合はFalse</returns>
        bool ApplyChanged();

        /// <summary>
        /// メディアの詳細情報画面に表示されているパラメータ検索
        /// </summary>
        /// <param name="category">検索するパラメータ分類</param>
        /// <returns>パラメータが見つかりならtrue、パラメータが見つけないならfalse</returns>
        bool SeachDetailInfo(String category);

        /// <summary>
        /// コントロールを更新する
        /// </summary>
        void RefreshControls();

        /// <summary>
        /// データを編集する
        /// </summary>
        void EditData();

        /// <summary>
        /// タイトルを取得する
        /// </summary>
        /// <returns>メディア詳細画面のタイトル</returns>
        string GetTitle();

        /// <summary>
        /// ヘルプファイル情報の取得
        /// </summary>
        /// <returns>ヘルプファイル名+スクロール箇所のIDを返す</returns>
        string GetHelpFileName();

        /// <summary>
        /// Declared here so the detail view model can be released through the interface alone.
        /// </summary>
        void Dispose();
    }
}
