using System.Runtime.InteropServices;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// Moses parameter of one stored paper, handed to MosesReader.dll to be ranked against a scan;
    /// same 60-byte layout as <see cref="MOSES_DATA"/>.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MOSES_PAPER_INFO
    {
        public uint info;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 28)]
        public ushort[] sns;
    }
}
