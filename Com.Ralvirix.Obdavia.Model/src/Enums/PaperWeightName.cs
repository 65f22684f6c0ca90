using System;
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Lang.Properties;

namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Converts a weight code to its screen label and to its paper library name, which is the
    /// member name (the library reader writes default weights with ToString()).
    /// </summary>
    public static class PaperWeightName
    {
        private static readonly Dictionary<PaperWeightCode, string> _displayNames = new Dictionary<PaperWeightCode, string>
        {
            { PaperWeightCode.Custom, Resources.APP_PaperWeight0CodeType },
            { PaperWeightCode.D64g, Resources.PaperWeight1CodeType },
            { PaperWeightCode.E80g, Resources.PaperWeight2CodeType },
            { PaperWeightCode.F105g, Resources.PaperWeight3CodeType },
            { PaperWeightCode.G157g, Resources.PaperWeight4CodeType },
            { PaperWeightCode.H216g, Resources.PaperWeight5CodeType },
            { PaperWeightCode.I256g, Resources.PaperWeight6CodeType },
            { PaperWeightCode.J300g, Resources.PaperWeight7CodeType },
            { PaperWeightCode.K350g, Resources.PaperWeight8CodeType },
            { PaperWeightCode.L200g, Resources.PaperWeight9CodeType },
        };

        public static bool IsDefined(PaperWeightCode code)
        {
            return Enum.IsDefined(typeof(PaperWeightCode), code);
        }

        /// <summary>Empty for a code without a label.</summary>
        public static string GetDisplayName(PaperWeightCode code)
        {
            string name;
            return _displayNames.TryGetValue(code, out name) ? name : string.Empty;
        }

        public static string GetPaperLibName(PaperWeightCode code)
        {
            return code.ToString();
        }

        /// <summary>Unknown for a name that is not a member name.</summary>
        public static PaperWeightCode GetPaperWeightCodeFromPaperLibName(string libName)
        {
            PaperWeightCode code;
            return Enum.TryParse(libName, out code) && IsDefined(code) ? code : PaperWeightCode.Unknown;
        }

        public static string GetDisplayNameFromPaperLibName(string libName)
        {
            return GetDisplayName(GetPaperWeightCodeFromPaperLibName(libName));
        }
    }
}
