using System;

namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Machine family. The value is the high 16 bits of the model code in an MQP header (the low
    /// 16 bits give the MachineModel), so the values must stay as they are.
    /// </summary>
    public enum MachineType : uint
    {
        Unknown = 0,
        AndromedaP1 = 0x00010000,
        TaurusC2 = 0x00020000,
        TaurusP2 = 0x00030000,
        AndromedaP2 = 0x00040000,
        TaurusC3 = 0x00050000,
        TaurusP3 = 0x00060000,
    }

    /// <summary>
    /// Machine-dependent facts. AndromedaP1, TaurusC2 and TaurusP2 are the K4 family (200-byte
    /// engine data); AndromedaP2, TaurusC3 and TaurusP3 the K5 family (721 bytes, MQP status).
    /// </summary>
    public static class MachineTypeExt
    {
        public static bool IsSupported(this MachineType type)
        {
            return type != MachineType.Unknown && Enum.IsDefined(typeof(MachineType), type);
        }

        /// <summary>
        /// Length in bytes of the engine data of one media; throws for an unsupported machine.
        /// </summary>
        public static int GetPresetEngineSize(this MachineType type)
        {
            switch (type)
            {
                case MachineType.AndromedaP1:
                case MachineType.TaurusC2:
                case MachineType.TaurusP2:
                    return 200;
                case MachineType.AndromedaP2:
                case MachineType.TaurusC3:
                case MachineType.TaurusP3:
                    return 721;
                default:
                    throw new NotSupportedException(string.Format("unsupported machine type [{0}]", type));
            }
        }

        /// <summary>
        /// True for the K5 family, whose controller keeps an MQP status per media.
        /// </summary>
        public static bool SupportMqpStatus(this MachineType type)
        {
            return type == MachineType.AndromedaP2 || type == MachineType.TaurusC3 || type == MachineType.TaurusP3;
        }
    }
}
