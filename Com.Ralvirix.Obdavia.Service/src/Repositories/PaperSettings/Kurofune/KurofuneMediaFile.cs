/*
 * Ties the generic media file handling to Kurofune media, with KurofuneMediaSerializeObject as the
 * serialized form; the constructor only forwards the path, engine configuration manager and media
 * type validator to MediaFile.
 */
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Media.Storage;

namespace Com.Ralvirix.Obdavia.Service.Repositories.PaperSettings.Kurofune
{
    internal class KurofuneMediaFile : MediaFile<CustomMedia, KurofuneMedia, KurofuneMediaSerializeObject>
    {
        public KurofuneMediaFile(
            string filePath, 
            IEngineConfigurationManager engineManager,
            IMediaTypeValidation mediaTypeValidator) : base(filePath, engineManager, mediaTypeValidator)
        {
        }
    }
}
