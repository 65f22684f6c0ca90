/*
 * Wraps a list of connected feed tray configurations, which stays null until assigned.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Model.Kurofune
{
    public class FeedTrayInfo
    {
        public List<ConnectedFeedTrayConfigInfo> ConnectedFeedTrayConfigInfos { get; set; }
    }
}
