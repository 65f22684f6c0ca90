/*
 * Converts paper serial numbers between the tool's string form and the Kurofune device's fixed
 * 9-byte, zero-padded ASCII field.
 */
using System;
using System.Text;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune
{
    /// <summary>
    /// 露光機の用紙登録のシリアル番号のデータを変換する目的を持つクラス
    /// </summary>
    internal class KurofunePaperSerialNumberConverter
    {
        /// <summary>
        /// 本クラスを通して変換される黒船機種のシリアル番号のデータの長さ
        /// </summary>
        public static readonly int DeviceSerialNumberDataLength = 9;

        /// <summary>
        /// シリアル番号を露光機用のデータに変換する
        /// </summary>
        /// <param name="toolSerialNumber">ツール内表現のシリアル番号</param>
        /// <returns>黒船機種用に変換したバイトデータ</returns>
        public static byte[] ToDeviceSerialNumber(string toolSerialNumber)
        {
            // The array starts zero-filled, so a null or empty serial becomes nine zero bytes and
            // short serials are padded with zeros.
            var result = new byte[DeviceSerialNumberDataLength];

            if (string.IsNullOrEmpty(toolSerialNumber))
            {
                return result;
            }

            var data = Encoding.ASCII.GetBytes(toolSerialNumber);
            // Longer input is truncated, so "ABC123456789" keeps only "ABC123456", while "AB12"
            // fills 4 bytes and leaves 5 zeros.
            var copyLength = data.Length <= result.Length ? data.Length : result.Length;
            System.Buffer.BlockCopy(data, 0, result, 0, copyLength);
            return result;
        }

        /// <summary>
        /// シリアル番号を露光機用のデータからツール内表現のシリアル番号に変換する
        /// </summary>
        /// <param name="deviceSerialNumber">黒船機種用に変換したバイトデータ</param>
        /// <returns>ツール内表現のシリアル番号</returns>
        public static string ToToolSerialNumber(byte[] deviceSerialNumber)
        {
            if (deviceSerialNumber == null)
            {
                return null;
            }

            // Removes every NUL character, not only trailing padding, so the 4-byte example above
            // reads back as "AB12" and an all-zero field gives an empty string rather than null.
            return Encoding.ASCII.GetString(deviceSerialNumber).Replace("\0", "");
        }
    }
}
