/*
 * Loads per-engine initial values for one paper configuration from an embedded .dat resource and
 * returns them keyed by engine number. GetInstance hands out a single instance, created on first
 * use. GetInitializeValue builds the resource name from the machine's folder and a key made of the
 * paper attributes, with the color collapsed by GetCorrectedColor. It then parses each line of the
 * resource into a list of K4InitValueConfig for one engine.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Utility;
using log4net;

namespace Com.Ralvirix.Obdavia.Service.Engine
{
    public class K4DefaultValueService : IK4DefaultValueService
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(K4DefaultValueService));
        /// <summary>
        /// Created on the first GetInstance call and returned unchanged on every later call.
        /// </summary>
        private static K4DefaultValueService _instance;

        private static string MachineDataResourceRoot
        {
            get
            {
                // Computed on each access from the executing assembly's name, so resources are
                // looked up inside the assembly that contains this class.
                return string.Format("{0}.Resource.MachineData", System.Reflection.Assembly.GetExecutingAssembly().GetName().Name);
            }
        }

        public static K4DefaultValueService GetInstance()
        {
            if (_instance == null)
            {
                _instance = new K4DefaultValueService();
            }

            return _instance;
        }

        private K4DefaultValueService()
        {
        }

        public Dictionary<int, List<K4InitValueConfig>> GetInitializeValue(MachineType machine, PaperCoatedCode paperCoated, PaperTypeCode paperType, bool textured, bool punched, PaperColorType color)
        {
            // Key of five dash-joined integers; for example, coated value 1, type value 2,
            // textured true, punched false and a corrected color value of 0 give "1-2-1-0-0".
            string fileName = string.Join("-", new[] { (int)paperCoated, (int)paperType, (textured ? 1 : 0), (punched ? 1 : 0), (int)GetCorrectedColor(color) });
            // GenerateReourceFolder runs before the lookup, so an unsupported machine throws
            // NotSupportedException without touching any resource.
            Stream fileStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(string.Format("{0}.EngineDefaultValue.{1}.{2}.dat", MachineDataResourceRoot, GenerateReourceFolder(machine), fileName));
            // An absent combination is reported by throwing, not by returning an empty dictionary.
            if (fileStream == null)
            {
                throw new System.NotSupportedException(string.Format("Configure value not exist: PaperCoated: {0}, PaperType: {1}, TexturesSetting: {2}, Punched: {3}, Color: {4}",
                        paperCoated, paperType, textured, punched, color));
            }

            var retConfig = new Dictionary<int, List<K4InitValueConfig>>();
            using (StreamReader reader = new StreamReader(fileStream))
            {
                while (!reader.EndOfStream)
                {
                    // Each line is an engine number followed by '|'-separated entries of
                    // "weight,paperTypeSize,initValue"; for example, "4|1,2,0.5|3,2,0.7" gives
                    // engine 4 two configs, and an empty line makes Convert.ToInt32 throw
                    // FormatException.
                    string[] valueConfigs = reader.ReadLine().Split('|');
                    int engineNumber = System.Convert.ToInt32(valueConfigs[0]);
                    var valueList = new List<K4InitValueConfig>();
                    for (int i = 1; i < valueConfigs.Length; i++)
                    {
                        var initValueConfig = new K4InitValueConfig();
                        string[] configs = valueConfigs[i].Split(',');
                        initValueConfig.Weight = (PaperWeightCode)System.Convert.ToInt32(configs[0]);
                        initValueConfig.PaperTypeSize = System.Convert.ToInt32(configs[1]);
                        initValueConfig.InitValue = ConvertDouble.ToDouble(configs[2]);
                        valueList.Add(initValueConfig);
                   }

                    // Dictionary.Add throws ArgumentException if two lines carry the same engine
                    // number.
                    retConfig.Add(engineNumber, valueList);
                }
            }

            return retConfig;
        }

        /// <summary>
        /// TaurusC2 and TaurusP2 share the T2 data. Any other machine is rejected.
        /// </summary>
        private string GenerateReourceFolder(MachineType machine)
        {
            switch (machine)
            {
                // AndromedaP1 reads from its own A1 folder.
                case MachineType.AndromedaP1:
                    return "A1";
                case MachineType.TaurusC2:
                case MachineType.TaurusP2:
                    return "T2";
                default:
                    throw new System.NotSupportedException(string.Format("machine = {0}", machine));
            }
        }

        private PaperColorType GetCorrectedColor(PaperColorType color)
        {
            // White and Black keep their own resources; every other color maps to ColoredPaper1,
            // so all colored papers share one data set.
            if (color == PaperColorType.White || color == PaperColorType.Black)
                return color;

            return PaperColorType.ColoredPaper1;
        }
    }
}
