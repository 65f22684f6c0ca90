using System;
using System.Collections.Generic;
using System.Linq;

namespace Com.Ralvirix.Obdavia.Model.Media
{
    /// <summary>
    /// The custom media stored for one machine.
    /// </summary>
    [Serializable]
    public class CustomMediaCatalogs
    {
        /// <summary>
        /// Takes a copy of the list; a null list gives an empty catalog.
        /// </summary>
        public CustomMediaCatalogs(IEnumerable<CustomMedia> mediaList)
        {
            this.MediaList = mediaList == null ? new List<CustomMedia>() : mediaList.ToList();
        }

        protected List<CustomMedia> MediaList { get; private set; }

        /// <summary>
        /// Whether a media that is the same on the device as media is already stored; with
        /// exceptionMyself an entry with the same Guid as media is not counted.
        /// </summary>
        public virtual bool HasSameMedia(CustomMedia media, bool exceptionMyself = false)
        {
            if (media == null)
            {
                return false;
            }

            return this.MediaList.Exists(x => x.IsSame(media) && !(exceptionMyself && x.Guid == media.Guid));
        }

        /// <summary>
        /// A new list of the stored media.
        /// </summary>
        public List<CustomMedia> ToList()
        {
            return new List<CustomMedia>(this.MediaList);
        }
    }
}
