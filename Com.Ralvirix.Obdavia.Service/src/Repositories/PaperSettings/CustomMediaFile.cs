/*
 * Picks the media-file reader and writer for a machine's external control type, and defines the
 * XML shapes of the machine management file. MachineManagementSerializeObj.Parse loads that file
 * and turns each Machines element into a MachineManagement through its XElement constructor. That
 * constructor falls back to defaults for missing or unreadable parts instead of throwing. The
 * parameterless constructors and the Xml attributes let the same classes be written back with
 * XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Media.Storage;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Service.Repositories.PaperSettings.Kurofune;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Utility.Helper;
using Com.Ralvirix.Obdavia.Gw;
using System.Xml.Linq;
using System.Runtime.Serialization;
using Com.Ralvirix.Obdavia.Model.Engine;
using log4net;

namespace Com.Ralvirix.Obdavia.Service.Repositories.PaperSettings
{
    /// <summary>
    /// Maps an external control type to the IMediaFile implementation that reads and writes custom
    /// media for one file path.
    /// </summary>
    internal class CustomMediaFileFactory
    {
        /// <summary>
        /// 外部制御の種類にそれぞれ対応したファイル入出力クラスを生成する.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public IMediaFile<CustomMedia> Create(ExternalControlType type, string filePath)
        {
            // Each branch gets the LocalFileService and PaperLibraryReader instances from
            // GetInstance, so only the file path differs per call.
            switch (type)
            {
                case ExternalControlType.Kurofune:
                    return new KurofuneMediaFile(filePath, LocalFileService.GetInstance(), PaperLibraryReader.GetInstance());

                // None and Fiery share the same GwMediaFile handling; only Kurofune gets its own
                // implementation.
                case ExternalControlType.None:
                    return new GwMediaFile(filePath, LocalFileService.GetInstance(), PaperLibraryReader.GetInstance());
                case ExternalControlType.Fiery:
                    return new GwMediaFile(filePath, LocalFileService.GetInstance(), PaperLibraryReader.GetInstance());
            }

            // Any other value, such as Unknown, reaches this line and throws, so callers must
            // resolve the type before asking for a file.
            throw new NotSupportedException(string.Format("unsupported type [{0}]", type));
        }

    }

    /// <summary>機種管理ファイルの定義 / マルチマシン対応</summary>
    [Serializable]
    [DataContract]
    [XmlRootAttribute(ElementName = "Machine")]
    public class MachineManagement
    {
        /// <summary>バージョン</summary>
        [XmlElement("Version")]
        public int Version { get;  set; } = 1;

        /// <remarks>コンストラクタ / Serialize対応</remarks>
        public MachineManagement()
        {
        }

        /// <summary>コンストラクタ</summary>
        /// <param name="element">XElement</param>
        public MachineManagement(XElement element)
        {
            // Version
            var tempVersion = element.Element("Version")?.Value;
            int convertVersion;
            // Version keeps its initializer value of 1 when the element is missing or not an
            // integer, for example "abc".
            if (!string.IsNullOrEmpty(tempVersion) && int.TryParse(tempVersion, out convertVersion))
            {
                Version = convertVersion;
            }

            // MachineGuid
            MachineGuid = element.Element("MachineGuid") != null ? element.Element("MachineGuid").Value : string.Empty;

            // FolderName
            FolderName = element.Element("FolderName") != null ? element.Element("FolderName").Value : string.Empty;

            // プロダクトリソースコントロールの種類
            ExternalType = element.Element("ExternalControl") != null ? ExternalControlName.GetExternalControlTypeByName(element.Element("ExternalControl").Value) : ExternalControlType.Unknown;
        }

        /// <summary>MachineGuid</summary>
        [XmlElement("MachineGuid")]
        public string MachineGuid { get; set; }

        /// <summary>Machine名</summary>
        [XmlElement("FolderName")]
        public String FolderName { get; set; }

        /// <summary>プロダクトリソースコントロールの種類</summary>
        [XmlElement("ExternalControl")]
        public ExternalControlType ExternalType { get; set; }
    }

    /// <summary>機種管理ファイルの定義 / マルチマシン対応</summary>
    [Serializable]
    [DataContract]
    [XmlRootAttribute(ElementName = "MachineManagement")]
    public class MachineManagementSerializeObj
    {
        /// <summary>機種管理</summary>
        [XmlElement("Machines")]
        public List<MachineManagement> Machines { get; set; }

        /// <summary>
        /// XML読み込み
        /// </summary>
        /// <param name="fileName">XMLファイル</param>
        /// <returns>Machines</returns>
        public static List<MachineManagement> Parse(string fileName)
        {
            // A malformed or unreadable file makes the whole parse fail into the catch below
            // rather than returning a partial list.
            try
            {
                // XDocument.Descendants includes the root element, so every Machines element at
                // any depth under a MachineManagement element becomes one entry.
                return
                    XDocument.Load(fileName)
                             .Descendants("MachineManagement")
                             .Descendants("Machines")
                             .Select(x => new MachineManagement(x)).ToList();
            }
            catch (Exception)
            {
                // Any load or parse error yields an empty list, which callers cannot tell apart
                // from a file with no machines.
                return new List<MachineManagement>();
            }
        }

        /// <summary>バージョン</summary>
        [XmlElement("Version")]
        public int Version { get; set; } = 1;

    }

}
