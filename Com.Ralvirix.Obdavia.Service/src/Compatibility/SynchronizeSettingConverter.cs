/*
 * Rewrites the synchronize-setting XML in place. The file is loaded, its SynchronizeSetting root
 * element is turned into a SynchronizeSetting object, validated, and serialised back to the same
 * path. A missing file or a differently named root leaves the file unchanged. Any error is wrapped
 * as a synchronize-setting failure.
 */
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service.Repositories.VersionInfo;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Helper;
using log4net;
using System;
using System.IO;
using System.Xml.Linq;
using static Com.Ralvirix.Obdavia.Utility.Constants.CommonConstants;

namespace Com.Ralvirix.Obdavia.Service.Compatibility
{
    internal class SynchronizeSettingConverter : IRepositoriesConverter
    {
        static ILog log = LogManager.GetLogger(typeof(SynchronizeSettingConverter));

        public void Convert(VersionType dataVersion)
        {
            try
            {
                string path = Path.Combine(SETTING_FOLDER, SYNCHRONIZE_SETTING_FILE);
                if (File.Exists(path))
                {
                    // Element returns null when the root element has a different name, and the
                    // next check handles that case.
                    XElement root = XDocument.Load(path).Element("SynchronizeSetting");
                    if (root != null)
                    {
                        SynchronizeSetting obj = new SynchronizeSetting(root);
                        obj.Validate();
                        XmlHelper.Serialize(obj, path);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new RepositoriesConverterException(RepositoriesConverterError.SynchronizeSettingError, "Convert synchronize setting failed", ex);
            }

        }
    }
}
