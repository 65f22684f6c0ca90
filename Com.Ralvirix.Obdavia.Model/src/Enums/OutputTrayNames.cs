using System;
using System.Linq;
using Com.Ralvirix.Obdavia.Model.Kurofune.Constants;

namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Output tray names: the printer wording ID kept in MachineSetting.OutputTrays, the
    /// Lang resource key of its screen label, and the bin name a Kurofune controller uses.
    /// </summary>
    public static class OutputTrayNames
    {
        /// <summary>Printer wording ID, resource key of the label (null: not offered), JMF bin.</summary>
        private static readonly Tuple<string, string, string>[] _table =
        {
            Tuple.Create("UC_EXT_TRAY", "TestPrintPreviewScreenOutputBinLeftTray", KurofuneOutputBinNames.LEFT_TRAY),
            Tuple.Create("UC_EXT_TRAY_FINISHER_PROOF", "TestPrintPreviewScreenOutputBinFinisherUpperTray", KurofuneOutputBinNames.FINISHER_UPPER_TRAY),
            Tuple.Create("UC_EXT_TRAY_FINISHER_SHIFT", "TestPrintPreviewScreenOutputBinFinisherShiftTray", KurofuneOutputBinNames.FINISHER_SHIFT_TRAY),
            Tuple.Create("UC_EXT_TRAY_CANAL", "TestPrintPreviewScreenOutputBinExtendedOptionTray", KurofuneOutputBinNames.EXTENDED_OPTION_TRAY),
            Tuple.Create("UC_EXT_TRAY_STACKER_PROOF", "TestPrintPreviewScreenOutputBinStackerUpperTray", KurofuneOutputBinNames.STACKER_UPPER_TRAY),
            Tuple.Create("UC_EXT_TRAY_STACKER_CART", "TestPrintPreviewScreenOutputBinStackerTray", KurofuneOutputBinNames.STACKER_TRAY),
            Tuple.Create("UC_EXT_TRAY_STACKER2_PROOF", "TestPrintPreviewScreenOutputBinSecondStackerUpperTray", KurofuneOutputBinNames.SECOND_STACKER_UPPER_TRAY),
            Tuple.Create("UC_EXT_TRAY_STACKER2_CART", "TestPrintPreviewScreenOutputBinSecondStackerTray", KurofuneOutputBinNames.SECOND_STACKER_TRAY),
            Tuple.Create("UC_EXT_TRAY_LONG_STACKER", (string)null, KurofuneOutputBinNames.LONG_SHEET_STACKER),
            Tuple.Create("UC_EXT_TRAY_EWIRE_BINDER", (string)null, KurofuneOutputBinNames.E_WIRE_BINDER),
        };

        /// <summary>
        /// Resource key of the tray's label; null when the tray is not offered for test prints on the
        /// machine's controller. The left tray has a bin only on the Kurofune print path (GW and Fiery
        /// have none), so only Kurofune offers it.
        /// </summary>
        public static string GetObdaviaWordingId(string printerWordingId, ExternalControlType externalType)
        {
            if (printerWordingId == "UC_EXT_TRAY" && externalType != ExternalControlType.Kurofune)
            {
                return null;
            }
            return _table.FirstOrDefault(x => x.Item1 == printerWordingId)?.Item2;
        }

        /// <summary>Null for a tray without a Kurofune bin.</summary>
        public static string GetOutputBinNameForJmf(string printerWordingId)
        {
            return _table.FirstOrDefault(x => x.Item1 == printerWordingId)?.Item3;
        }

        /// <summary>Null for a bin the tool does not handle.</summary>
        public static string GetPrinterWordingIdForJmf(string jmfBinName)
        {
            return _table.FirstOrDefault(x => x.Item3 == jmfBinName)?.Item1;
        }
    }
}
