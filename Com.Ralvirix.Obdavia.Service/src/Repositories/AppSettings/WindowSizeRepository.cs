using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility.Helper;
using System;
using System.IO;

namespace Com.Ralvirix.Obdavia.Service.Repositories.AppSettings
{
    /// <summary>
    /// window size information repository
    /// </summary>
    public class WindowSizeRepository
    {
        /// <summary>
        /// path to store application properties
        /// </summary>
        private static readonly string DATA_FILE_PATH = Path.Combine(CommonConstants.SETTING_FOLDER, CommonConstants.MEDIA_MANAGEMENT_TOOL_SETTING);

        /// <summary>
        /// Set window size information
        /// </summary>
        /// <param name="setting"></param>
        public void Set(MediaManagementToolSize setting)
        {
            if(setting == null)
            {
                throw new ArgumentNullException("setting");
            }

            XmlHelper.Serialize(setting, DATA_FILE_PATH);
        }

        /// <summary>
        /// Get window size information
        /// </summary>
        /// <returns>Window size information</returns>
        public MediaManagementToolSize Get()
        {
            // With no saved file, a new default MediaManagementToolSize is returned, so this never
            // returns null on that path.
            if (File.Exists(DATA_FILE_PATH) == false)
                return new MediaManagementToolSize();
            return XmlHelper.Deserialize<MediaManagementToolSize>(DATA_FILE_PATH);
        }
    }
}
