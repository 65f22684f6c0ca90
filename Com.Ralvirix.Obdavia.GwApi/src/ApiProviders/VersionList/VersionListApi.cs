/*
 * Reads the firmware version list from the device with one GET and returns it as a
 * VersionListPayload.
 */
using Com.Ralvirix.Obdavia.GwApi.Utils;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.VersionList
{
    public class VersionListApi : ApiProviderBase, IVersionListApi
    {
        /// <summary>
        /// Relative path; the connection details come from the base class.
        /// </summary>
        private static readonly string RequestUri = $"/rws/property/firmware/versionList";

        public VersionListApi(ConnectionInfo connectionInfo) : base(connectionInfo)
        {

        }
        public VersionListPayload GetVersionList()
        {
            return this.Get<VersionListPayload>(RequestUri);
        }
    }
}
