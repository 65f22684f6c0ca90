/*
 * Looks up the per-engine minimum and maximum values for a media's paper settings in embedded XML
 * resources. PaperTypePattern, EngineConfig and MinMaxExConfig mirror a resource's layout: the
 * paper attributes, then one entry per engine, each listing values per paper weight.
 * MinMaxExService builds the resource name from the media's machine and print-control settings and
 * deserializes the resource. It checks the stored attributes against the media and keeps, for each
 * engine, the entry whose weight matches the media. Every failure is logged and yields an empty
 * dictionary instead of an exception.
 */
using System.IO;
using System.Reflection;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Service.Engine
{
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Utility.Helper;

    /// <summary>
    /// media setting of paper type(PaperTypePattern.xml) instance
    /// </summary>
    [Serializable]
    [XmlRoot("PaperTypePattern")]
    public class PaperTypePattern
    {
        /// <summary>
        /// Paper Coated from resource file
        /// </summary>
        [XmlElement("PaperCoated")]
        public PaperCoatedCode PaperCoated { get; set; }

        [XmlElement("PaperType")]
        public PaperTypeCode PaperType { get; set; }

        [XmlElement("Textured")]
        public bool Textured { get; set; }

        [XmlElement("Punched")]
        public bool Punched { get; set; }

        [XmlElement("Color")]
        public PaperColorType Color { get; set; }

        /// <summary>
        /// With XmlElement on a list, the EngineConfig elements repeat directly under the root
        /// without a wrapper element.
        /// </summary>
        [XmlElement("EngineConfig")]
        public List<EngineConfig> EngineConfigs { get; set; }
    }

    /// <summary>
    /// Engine configurutation instance cast from XML resource file
    /// </summary>
    [Serializable]
    [XmlRoot("EngineConfig")]
    public class EngineConfig
    {
        /// <summary>
        /// engine number 4/5/6/...
        /// </summary>
        [XmlElement("EngineNumber")]
        public int EngineNumber { get; set; }

        /// <summary>
        /// engine config instances for all kinds of paper weight
        /// </summary>
        [XmlElement("MinMaxConfig")]
        public List<MinMaxExConfig> MinMaxs { get; set; }
    }

    /// <summary>
    /// Absolute ratio configuration instance 
    /// </summary>
    [Serializable]
    [XmlRoot("MinMaxConfig")]
    public class MinMaxExConfig
    {
        /// <summary>
        /// Matched against the media's PaperWeight after a cast to uint in GetMinMaxValue.
        /// </summary>
        [XmlElement("PaperWeight")]
        public PaperWeightCode PaperWeight{ get; set; }

        [XmlElement("Min")]
        public double Min { get; set; }

        [XmlElement("Max")]
        public double Max { get; set; }
    }

    public class MinMaxExService : IEngineMinMaxEx
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(MinMaxExService));
        private static MinMaxExService _instance;

        private MinMaxExService()
        {
        }

        private static string MachineDataResourceRoot
        {
            get
            {
                // Same root as the K4 default values, but entries here sit under the EngineMinMax
                // folder.
                return string.Format("{0}.Resource.MachineData", System.Reflection.Assembly.GetExecutingAssembly().GetName().Name);
            }
        }

        public static MinMaxExService GetInstance()
        {
            if (_instance == null)
            {
                // Created on the first call and reused after that.
                _instance = new MinMaxExService();
            }

            return _instance;
        }


        /// <summary>
        /// Returns engine number mapped to Min/Max for the media's paper weight, or an empty
        /// dictionary when no resource, no matching pattern or any exception is hit.
        /// </summary>
        public Dictionary<int, MaxMin> GetMinMaxValue(MediaBase media)
        {
            try
            {
                // For example, machine TaurusP2 with coated 1, type 2, not textured, punched and a
                // corrected color value of 0 gives "T2.1-2-0-1-0.xml".
                string fileName = GenerateConfigFileName(media);
                Stream fileStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(string.Format("{0}.EngineMinMax.{1}", MachineDataResourceRoot, fileName));
                // This exception is caught by the outer catch, so the caller sees it only as a log
                // entry and an empty result.
                if (fileStream == null)
                {
                    throw new System.NotSupportedException(string.Format("Configure value not exist: PaperCoated: {0}, PaperType: {1}, TexturesSetting: {2}, Punched: {3}, Color: {4}",
                            media.PrintControl.PaperCoated, media.PrintControl.PaperType, media.PrintControl.TexturesSetting, media.PrintControl.Punched, GetCorrectedColor((PaperColorType)media.PrintControl.Color)));
                }

                using (StreamReader reader = new StreamReader(fileStream))
                {
                    // The whole resource is read into a string before deserializing.
                    PaperTypePattern paperTypePattern = XmlHelper.DeserializeFromMemory<PaperTypePattern>(reader.ReadToEnd());
                    // The attributes stored in the file are compared again with the media, color
                    // corrected, so a resource whose contents disagree with its name is logged and
                    // ignored.
                    if (paperTypePattern.Color == GetCorrectedColor((PaperColorType)media.PrintControl.Color) &&
                        paperTypePattern.PaperCoated == (PaperCoatedCode)media.PrintControl.PaperCoated &&
                        paperTypePattern.PaperType == (PaperTypeCode)media.PrintControl.PaperType &&
                        paperTypePattern.Punched == media.PrintControl.Punched &&
                        paperTypePattern.Textured == media.PrintControl.TexturesSetting)
                    {
                        var retMinMaxValue = new Dictionary<int, MaxMin>();
                        foreach (var engineConfig in paperTypePattern.EngineConfigs)
                        {
                            // Find takes the first entry with the media's weight; engines that
                            // have none are left out, so the result can hold fewer engines than
                            // the file.
                            var currentEngineConfig = engineConfig.MinMaxs.Find(x => (uint)x.PaperWeight == media.PrintControl.PaperWeight);
                            if (currentEngineConfig != null)
                            {
                                // A repeated engine number makes Add throw, and the outer catch
                                // then turns the whole result into an empty dictionary.
                                retMinMaxValue.Add(engineConfig.EngineNumber, new MaxMin() { Min = currentEngineConfig.Min, Max = currentEngineConfig.Max });
                            }
                        }

                        return retMinMaxValue;
                    }
                    else
                    {
                        log.Error(string.Format("Configure value not exist: PaperCoated: {0}, PaperType: {1}, TexturesSetting: {2}, Punched: {3}, Color: {4}",
                            media.PrintControl.PaperCoated, media.PrintControl.PaperType, media.PrintControl.TexturesSetting, media.PrintControl.Punched, GetCorrectedColor((PaperColorType)media.PrintControl.Color)));
                        return new Dictionary<int, MaxMin>();
                    }
                }
            }
            catch (Exception ex)
            {
                // Also covers casts, name building and deserialization errors, so this method
                // never lets an exception escape.
                log.Error(ex);
                return new Dictionary<int, MaxMin>();
            }
        }

        private PaperColorType GetCorrectedColor(PaperColorType color)
        {
            // White and Black keep their own files; every other color shares the ColoredPaper1
            // file.
            if (color == PaperColorType.White || color == PaperColorType.Black)
                return color;

            return PaperColorType.ColoredPaper1;
        }

        private string GenerateConfigFileName(MediaBase media)
        {
            // Same five-part dash-joined key as the K4 default values, with the booleans written
            // as 1 or 0.
            string fileName = string.Join("-", new[] { media.PrintControl.PaperCoated, media.PrintControl.PaperType, (media.PrintControl.TexturesSetting ? 1 : 0), (media.PrintControl.Punched ? 1 : 0), (int)GetCorrectedColor((PaperColorType)media.PrintControl.Color) });
            // A machine missing from the switch keeps this empty folder, giving a name such as
            // ".1-2-0-1-0.xml" that is not found and so ends as an empty result.
            string machineRootFolder = string.Empty;
            // TaurusC2 and TaurusP2 share T2, and TaurusC3 and TaurusP3 share T3.
            switch (media.Machine)
            {
                // AndromedaP1 and AndromedaP2 each have their own folder.
                case MachineType.AndromedaP1:
                    machineRootFolder = "A1";
                    break;
                case MachineType.AndromedaP2:
                    machineRootFolder = "A2";
                    break;
                case MachineType.TaurusC2:
                case MachineType.TaurusP2:
                    machineRootFolder = "T2";
                    break;
                case MachineType.TaurusC3:
                case MachineType.TaurusP3:
                    machineRootFolder = "T3";
                    break;
            }

            return string.Format("{0}.{1}.xml", machineRootFolder, fileName);
        }
    }
}
