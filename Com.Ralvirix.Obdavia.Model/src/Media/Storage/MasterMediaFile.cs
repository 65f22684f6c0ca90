/*
 * Specializes MediaFile for Media with MasterMediaSerializeObject, passing the file path, engine
 * manager and media type validator unchanged to the base.
 */
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Media.Storage;

namespace Com.Ralvirix.Obdavia.Model.Media.Storage
{
    public class MasterMediaFile : MediaFile<Media, Media, MasterMediaSerializeObject>
    {
        public MasterMediaFile(string filePath, IEngineConfigurationManager engineManager, IMediaTypeValidation mediaTypeValidator) : base(filePath, engineManager, mediaTypeValidator)
        {
        }
    }
}
