using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Service.Import
{
    /// <summary>
    /// メディア情報インポートインターフェース
    /// </summary>
    public interface IMediaImportService
    {
        /// <summary>
        /// 対応ファイル拡張子リストを取得する
        /// </summary>
        IEnumerable<string> SupportedExtensions { get; }

        /// <summary>
        /// インポート処理
        /// </summary>
        /// <param name="fileName">インポートファイル名</param>
        /// <returns>メディア情報リスト</returns>
        List<Media> Import(string fileName);
    }
}
