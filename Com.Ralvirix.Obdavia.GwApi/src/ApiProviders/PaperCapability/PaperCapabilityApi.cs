using Com.Ralvirix.Obdavia.GwApi.Commons;
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using Com.Ralvirix.Obdavia.GwApi.Utils;
using System;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.PaperCapability
{
    /// <summary>
    /// Api for getting paper capability
    /// </summary>
    public class PaperCapabilityApi : ApiProviderBase, IPaperCapabilityApi
    {
        /// <summary>
        /// request URI
        /// </summary>
        private static readonly String RequestUri = "/rws/property/paper/paperCapability";


        /// <summary>
        /// create instance
        /// </summary>
        /// <param name="connectionInfo">information on connection to the target machine</param>
        public PaperCapabilityApi(ConnectionInfo connectionInfo) : base(connectionInfo)
        {
        }

        /// <summary>
        /// Get the paper capability
        /// </summary>
        /// <returns>Paper capability</returns>
        public PaperCapabilityPayload GetPaperCapability()
        {
            // Without a tray argument the whole-device payload is read from the same URI as the
            // per-tray request.
            return Get<PaperCapabilityPayload>(RequestUri);
        }

        /// <summary>
        /// Get the paper capability
        /// </summary>
        /// <param name="tray">Media tray to get the capability</param>
        /// <returns>Paper capability</returns>
        public TrayCapability GetPaperCapability(MediaTray tray)
        {
            // The tray is sent as a query parameter on the same URI, so the device answers with a
            // per-tray shape.
            var args = new QueryParameterCollection();
            // The wire value comes from the tray's EnumMember attribute, not its enum name; a
            // MediaTray member without that attribute makes .Value fail.
            args.Add("capability", AttributeReader.GetAttributeOfType<System.Runtime.Serialization.EnumMemberAttribute>(tray).Value);
            return Get<TrayCapability>(RequestUri, args);
        }
    }
}
