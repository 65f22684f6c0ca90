using System.Xml.Linq;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// A paper size of the paper library (class CM_MEDIA_SIZE). The object name is the paper size
    /// code; -1 stands for the custom size.
    /// </summary>
    public class CMMediaSize
    {
        public CMMediaSize(XElement element)
        {
            this.ObjectName = CMXml.Int(element, "object_name", -1);
        }

        public int ObjectName { get; private set; }
    }
}
