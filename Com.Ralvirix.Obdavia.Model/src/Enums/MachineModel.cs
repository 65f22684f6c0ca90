using System;

namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Model within a machine family. The value is the low 16 bits of the model code in an MQP
    /// header; All is used when the header names no model.
    /// </summary>
    public enum MachineModel : uint
    {
        All = 0,
        TAURUS3_A = 1,
        TAURUS3_B = 2,
        ANDROMEDAP2_A = 3,
        Unknown = 0xFFFF,
    }

    public static class MachineModelEx
    {
        public static bool IsSupported(MachineModel model)
        {
            return model != MachineModel.Unknown && Enum.IsDefined(typeof(MachineModel), model);
        }
    }
}
