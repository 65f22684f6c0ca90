/*
 * Exposes a list of GwMedia under the catalog file interface, while Parse is not supported.
 */
using Com.Ralvirix.Obdavia.Model.Media;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Gw
{
    public class GwMediaSerilizeObject : Model.Media.Storage.IMediaCatalogSerializedFile<GwMedia>
    {
        public List<GwMedia> Medias { get; set; }

        public void Parse(string path)
        {
            throw new NotSupportedException();
        }
    }
}
