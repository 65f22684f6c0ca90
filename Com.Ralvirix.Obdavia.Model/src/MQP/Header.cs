using System.Runtime.InteropServices;

namespace Com.Ralvirix.Obdavia.Model.MQP
{
    /// <summary>
    /// @class      Header
    /// @brief      Structure of Header
    /// @Date     	2015/08/12
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Header
    {
        /// <summary>
        /// The length of name of machine. (unsigned long 4byte. 00000001h to FFFFFFFFh is default value)
        /// </summary>
        public uint ModelName;
        /// <summary>
        /// Data structure version (unsigned long 4byte. 00000001h to FFFFFFFFh is default value)
        /// </summary>
        public uint VersionOfDataStructure;
        /// <summary>
        /// MQP file version(char 8byte. byte order of ASCII code become true, end of line is previously filled up figure blank ASCII code 20h.)
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string FileVersion;
        /// <summary>
        /// Comment information (char 16byte (16 arrays) only ASCII code (depend on a kind of character code) 20h&lt;x&lt;7Fh. In a black filled up with ASCII code 20h)
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string Commnet;
    }
}
