using System;
using System.Xml.Serialization;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Media.Storage;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.ModelInfo;

namespace Com.Ralvirix.Obdavia.Gw
{
    /// <summary>ファイルベースの用紙設定を保存するクラス</summary>
    /// <remarks>Codeは専用紙Id用の項目とする</remarks>
    public class GwMediaFile : MediaFile<CustomMedia, GwMedia, GwMediaSerilizeObject>
    {

        /// <summary>コンストラクタ</summary>
        /// <param name="filePath">ファイル存在場所の絶対パス</param>
        /// <param name="engineManager">エンジン設定管理</param>
        /// <param name="mediaTypeValidator">用紙区分のバリデータ</param>
        /// <exception cref="System.ArgumentNullException">filePathがnullの場合</exception>
        public GwMediaFile(string filePath, IEngineConfigurationManager engineManager, IMediaTypeValidation mediaTypeValidator)
            : base(filePath, engineManager, mediaTypeValidator)
        {
        }
    }
}
