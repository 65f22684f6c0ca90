using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Paper;
using Com.Ralvirix.Obdavia.Model.Setting;
using System.Collections.Generic;
using System.Linq;

namespace Com.Ralvirix.Obdavia.Service
{
    /// <summary>
    /// Service routines for handling paper configuration.
    /// </summary>
    public class PaperConfigurationService
    {
        private PaperLibraryReader _reader;

        /// <summary>
        /// Constructor.
        /// Obtains an instance of PaperLibraryReader, preferentially from the given reader argument.
        /// </summary>
        /// <param name="reader">A PaperLibraryReader instance (optional). If this is not supplied, the
        /// instance will be obtained from PaperLibraryReader.GetInstance.</param>
        public PaperConfigurationService(PaperLibraryReader reader = null)
        {
            if (reader == null)
            {
                _reader = PaperLibraryReader.GetInstance();
            }
            else
            {
                _reader = reader;
            }
        }

        /// <summary>
        /// Obtains paper configuration.
        /// </summary>
        /// <param name="machine">A MachineSetting object</param>
        /// <returns>A PaperConfiguration object. This function always return not null object.</returns>
        public PaperConfiguration GetPaperConfiguration(MachineSetting machine)
        {
            return new PaperConfiguration(machine, GetSupportedTrayData(machine));
        }

        /// <summary>
        /// Obtains a dictionary object containing supported tray data.
        /// Key: A tray name in string. Refer to Com.Ralvirix.Obdavia.Model.Enums.InputTrayNames.
        /// Value: A SupportedTrayData object.
        /// </summary>
        /// <param name="machine">A MachineSetting object</param>
        /// <returns>A Dictionary of SupportedTrayData objects. This function always return not null object.</returns>
        private Dictionary<string, SupportedTrayData> GetSupportedTrayData(MachineSetting machine)
        {
            Dictionary<string, SupportedTrayData> dict = new Dictionary<string, SupportedTrayData>();
            // A null machine gives an empty dictionary rather than null, so callers can iterate
            // without checks.
            if (machine == null)
            {
                return dict;
            }

            // Caching the RIC conversion type function call below
            // to save the performance for repeated calling the same function.
            var conversionTypes = _reader.GetConversionType(machine.Machine);
            // Without conversion types no paper type could be attached, so no tray is reported at
            // all.
            if (IsNullOrEmptyList(conversionTypes))
            {
                return dict;
            }

            List<string> trayNames;

            // Obtain all tray data in case the machine setting itself does not have any information.
            if (!string.IsNullOrEmpty(machine.MachineName))
            {
                trayNames = machine.AssignableInputTrayNameList.ToList();
            }
            else
            {
                trayNames = InputTrayNames.GetAllAssignableTrayNameList();
            }
            foreach (var trayName in trayNames)
            {
                var supportedInputTray = _reader.GetSupportInputTray(machine, trayName);
                if (IsNullOrEmptyList(supportedInputTray))
                {
                    // Trays the reader has no input tray data for are left out of the dictionary.
                    continue;
                }
                var supportedMediaSize = getSupportMediaSize(machine, trayName);

                // The reader takes a tray list, and here it is given only the current tray.
                var supportedMediaType = _reader.GetSupportMediaType(machine.Machine, machine.Destination, new[] { trayName }, machine.FeederOptions);
                var tray = new SupportedTrayData(trayName, supportedMediaSize, supportedInputTray);
                // The tray is stored before paper types are added, so a tray with sizes but no
                // matching paper types still appears with no type data.
                dict[trayName] = tray;
                AddPaperTypeDataToSupportedTrayData(conversionTypes, supportedMediaType, tray);
            }
            return dict;
        }

        private List<CMMediaSize> getSupportMediaSize(MachineSetting machine, string trayName)
        {
            var supportedMediaSize = _reader.GetSupportMediaSize(machine.Machine, machine.Destination, trayName, machine.FeederOptions);
            if (IsNullOrEmptyList(supportedMediaSize))
            {
                // A null or empty result is passed on unchanged, so the tray 1 filter never runs
                // on it.
                return supportedMediaSize;
            }

            if (trayName == "1" && machine.Tray1AvailablePaperSizes.Count != 0)
            {
                // An empty preference list means no limit, and tray 1 keeps every size the reader
                // returns. Otherwise only sizes whose ObjectName, cast to PaperSize, is in the
                // list are kept.
                supportedMediaSize = supportedMediaSize.FindAll(x => machine.Tray1AvailablePaperSizes.Contains((PaperSize)x.ObjectName));
            }
            return supportedMediaSize;
        }

        private static void AddPaperTypeDataToSupportedTrayData(List<CMRicConversionType> conversionTypes, List<CMMediaType> mediaTypeList, SupportedTrayData traySupportedData)
        {
            // These flags are computed once per tray from the whole media list, not from the media
            // type being matched.
            var textured = mediaTypeList.Any(x => x.PaperTypeName == "embossed");
            var prePunched = mediaTypeList.Any(x => x.PaperTypeName == "prePunched");
            foreach (var mediaType in mediaTypeList)
            {
                // One media type can match several conversion types, and each one that passes the
                // checks below is added.
                foreach (var conversionType in conversionTypes.FindAll(x => x.ManualType == mediaType.PaperTypeName))
                {
                    // A textured conversion type is kept only if the tray accepts "embossed"
                    // media. A pre-punched one is kept only if the tray accepts "prePunched"
                    // media.
                    if (conversionType.Textured == "CM_BOOL_YES" && !textured)
                    {
                        continue;
                    }

                    if (conversionType.PrePunched == "CM_BOOL_YES" && !prePunched)
                    {
                        continue;
                    }

                    // A coated conversion type is kept only when the tray also lists a media type
                    // named after its coating. The value "None" means the conversion type is not
                    // coated, so it passes this check.
                    if (conversionType.Coated != "None" && !mediaTypeList.Any(x => x.PaperTypeName == conversionType.Coated))
                    {
                        continue;
                    }

                    traySupportedData.AddPaperTypeData(conversionType, mediaType);
                }
            }
            return;
        }

        private static bool IsNullOrEmptyList<T>(List<T> list)
        {
            return list == null || list.Count == 0;
        }

    }
}
