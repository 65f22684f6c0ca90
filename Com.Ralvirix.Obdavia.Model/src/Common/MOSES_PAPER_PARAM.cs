using System;
using System.Runtime.InteropServices;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// Arguments of a device-side search in one block: the papers to rank
    /// (<see cref="MOSES_PAPER_INFO"/>[data_num]) and the buffer for their conformability
    /// (int[data_num], 0 to 10000).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MOSES_PAPER_PARAM
    {
        public IntPtr inputData;

        public IntPtr conformability;

        public int data_num;
    }
}
