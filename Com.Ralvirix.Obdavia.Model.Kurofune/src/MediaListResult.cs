using System;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Model.Kurofune
{
    public class MediaListResult : BaseInfos
    {
        // medias attribute is a list because the web method could be called without specifying 
        // a specific media name or a specific tray. In this case the result of the REST API call
        // could contain more than one media details and that is why the MediaList attribute is a list.
        private List<KurofuneMedia> _mediaList;
        public List<KurofuneMedia> MediaList
        {
            get { return _mediaList; }
            set { _mediaList = value; }
        }

        /// <summary>
        /// Kept separate from MediaList, so IsExisted never looks at these entries.
        /// </summary>
        private List<KurofuneMedia> _manualList;
        public List<KurofuneMedia> ManualList
        {
            get { return _manualList; }
            set { _manualList = value; }
        }

        /// <summary>
        /// Matches on PrintControl.MediaName only, ignoring case. Returns false when the list is
        /// null or empty, or when other or its PrintControl is null.
        /// </summary>
        public bool IsExisted(KurofuneMedia other)
        {
            if (this.MediaList == null || this.MediaList.Count == 0 || other == null || other.PrintControl == null)
                return false;

            // Every entry in MediaList must have a non-null PrintControl and MediaName, or the
            // lookup throws.
            return this.MediaList.Find(x => x.PrintControl.MediaName.Equals(other.PrintControl.MediaName, StringComparison.OrdinalIgnoreCase)) != null;
        }
    }
}
