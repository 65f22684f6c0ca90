/*
 * Converts master media and then custom media through one MediaRepository. Each step has its own
 * try block, so a failure is reported with a distinct error code. A master failure stops the
 * conversion before custom media are touched.
 */
using Com.Ralvirix.Obdavia.Service.Repositories.PaperSettings;
using Com.Ralvirix.Obdavia.Service.Repositories.VersionInfo;
using log4net;
using System;

namespace Com.Ralvirix.Obdavia.Service.Compatibility
{
    internal class MediaConverter : IRepositoriesConverter
    {
        static ILog log = LogManager.GetLogger(typeof(MediaConverter));

        public void Convert(VersionType dataVersion)
        {
            MediaRepository repository = new MediaRepository();
            try
            {
                repository.ConvertMasterMedias();
            }
            catch (Exception ex)
            {
                throw new RepositoriesConverterException(RepositoriesConverterError.MasterMediaError, "Convert master media failed", ex);
            }

            // Reached only when the master conversion succeeded.
            try
            {
                repository.ConvertCustomMedias();
            }
            catch (Exception ex)
            {
                throw new RepositoriesConverterException(RepositoriesConverterError.CustomMediaError, "Convert custom media failed", ex);
            }

        }
    }


}
