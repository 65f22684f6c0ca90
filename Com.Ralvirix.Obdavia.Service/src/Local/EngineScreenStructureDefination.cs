/*
 * XmlSerializer shape for a document rooted at "EngineScreenStructureDefination" whose
 * EngineScreenSetting element fills EngineScreenSettingInfo.
 */
using System;
using System.Xml.Serialization;
using Com.Ralvirix.Obdavia.Model.Common;

namespace Com.Ralvirix.Obdavia.Service.Local
{
    /// <summary>
    /// Defination file model.
    /// </summary>
    [Serializable]
    [XmlRoot("EngineScreenStructureDefination")]
    public class EngineScreenStructureDefination
    {
        [XmlElement("EngineScreenSetting")]
        public EngineScreenSetting EngineScreenSettingInfo { get; set; }
    }
}
