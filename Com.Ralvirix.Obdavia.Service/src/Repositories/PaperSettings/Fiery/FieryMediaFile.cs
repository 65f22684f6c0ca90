/*
 * Ties the generic media file handling to Fiery media. FieryMediaFile only forwards the file path,
 * engine configuration manager and media type validator to MediaFile. FieryMediaSerilizeObject is
 * the serialized shape it uses for the file's contents.
 */
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Media.Fiery;
using Com.Ralvirix.Obdavia.Model.Media.Storage;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Service.Repositories.PaperSettings.Fiery
{
    internal class FieryMediaFile : MediaFile<CustomMedia, FieryMedia, FieryMediaSerilizeObject>
    {
        public FieryMediaFile(
           string filePath,
           IEngineConfigurationManager engineManager,
           IMediaTypeValidation mediaTypeValidator) : base(filePath, engineManager, mediaTypeValidator)
        {
        }

    }


    /// <summary>
    /// 用紙ファイルのシリアライズオブジェクト
    /// </summary>
    public class FieryMediaSerilizeObject : IMediaCatalogSerializedFile<FieryMedia>
    {
        /// <summary>
        /// 解析
        /// </summary>
        /// <param name="path">ファイルパス</param>
        public void Parse(string path)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Entries held by the serialized file; as an auto-property it stays null until something
        /// assigns it.
        /// </summary>
        public List<FieryMedia> Medias { get; set; }
    }


}
