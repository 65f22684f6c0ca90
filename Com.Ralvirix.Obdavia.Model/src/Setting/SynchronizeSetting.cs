/*
 * Server and machine synchronization preferences, readable through XmlSerializer or the XElement
 * constructor and checked by Validate. The XElement constructor passes 1, false and ByLocalMedia
 * as fallbacks. The parameterless constructor sets Version to 1 but leaves MachineSynchronize at
 * the enum's zero value.
 */
namespace Com.Ralvirix.Obdavia.Model.Setting
{
    using Com.Ralvirix.Obdavia.Model.Enums;
    using Com.Ralvirix.Obdavia.Utility;
    using Com.Ralvirix.Obdavia.Utility.Helper;
    using System;
    using System.Xml.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// 本体・サーバー同期設定
    /// </summary>
    [Serializable]
    [XmlRoot("SynchronizeSetting")]
    public class SynchronizeSetting : IModel
    {
        /// <summary>
        /// Version of this class
        /// </summary>
        [XmlElement("Version")]
        public int Version { get; set; } = 1;

        /// <summary>
        /// Default ctor
        /// </summary>
        public SynchronizeSetting()
        {
        }

        /// <summary>
        /// Creates a new instance from a XML element.
        /// </summary>
        public SynchronizeSetting(XElement element)
        {
            // Element names are Server and Machine rather than the property names, matching the
            // XmlElement attributes so both reading paths agree.
            this.Version = XmlHelper.ParseElementValue<int>(element, "Version", 1);
            this.ServerSynchronize = XmlHelper.ParseElementValue(element, "Server", false);
            this.MachineSynchronize = XmlHelper.ParseElementValue(element, "Machine", MachineUpdateType.ByLocalMedia);
        }

        /// <summary>
        /// サーバーとの同期（ On：下り方向へ自動的に同期 , Off：同期を求められたら下り方向へ同期 ）
        /// </summary>
        [XmlElement("Server")]
        public bool ServerSynchronize { get; set; }

        /// <summary>
        ///  本体との同期優先度
        /// </summary>
        [XmlElement("Machine")]
        public MachineUpdateType MachineSynchronize { get; set; }

        public void Validate()
        {
            // Rejects a MachineSynchronize value that is not a defined MachineUpdateType member,
            // such as an integer cast out of range; the failure itself is raised by dev.Check.
            dev.Check(MachineUpdateTypeEx.IsDefined(this.MachineSynchronize), "MachineSynchronize", "MachineSynchronize in-corrected");
        }
    }
}
