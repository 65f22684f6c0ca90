using System.Runtime.InteropServices;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// Scoring parameters the MosesReader.dll returns with a scan. The arrays hold one value per
    /// sensor channel (SN170, SP150, SN120, SP90, ST90, thickness, LD monitor, time).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SCORE_PARAM
    {
        public const int CHANNEL_NUM = 8;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = CHANNEL_NUM)]
        public float[] weight;

        /// <summary>Allowed deviation per channel in hundredths of a percent (500 = 5 %).</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = CHANNEL_NUM)]
        public float[] sigma3;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = CHANNEL_NUM)]
        public float[] enc_range;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = CHANNEL_NUM)]
        public float[] th_SN170;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = CHANNEL_NUM)]
        public float[] coef_A;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = CHANNEL_NUM)]
        public float[] coef_B;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = CHANNEL_NUM)]
        public float[] coef_C;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = CHANNEL_NUM)]
        public float[] wt0_range;

        /// <summary>Factor on sigma3 beyond which a channel counts as no match.</summary>
        public float filt_margin;

        public float th_plain_glossy;

        /// <summary>Sensor values below this on both sides count as black and match.</summary>
        public float th_black;

        /// <summary>Weight of the error per channel, 0 to 1.</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = CHANNEL_NUM)]
        public float[] dst_score;
    }
}
