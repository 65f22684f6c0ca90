using System.Runtime.InteropServices;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// Sensor reading of the MosesReader.dll: a 4-byte info word and 28 sensor values, 60 bytes in
    /// all. The Moses parameter stored with a media has the same little-endian layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MOSES_DATA
    {
        public uint info;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 28)]
        public ushort[] sns;
    }
}
