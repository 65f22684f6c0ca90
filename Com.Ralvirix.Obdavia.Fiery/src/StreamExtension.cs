/*
 * Adds a ReadToEnd extension that reads a stream from its current position to its end into one
 * byte array.
 */
using System.IO;
using System.Linq;

namespace Com.Ralvirix.Obdavia.Fiery
{
	/// <summary>
	/// 独自拡張
	/// </summary>
    internal static class StreamExtension
    {
		#region public methods
		/// <summary>
		/// 一度にバイトを読み取るメソッドを作成しました。
		/// </summary>
		/// <param name="stream"></param>
		/// <returns></returns>
        public static byte[] ReadToEnd(this Stream stream)
        {
            var result = new System.Collections.Generic.List<byte>();
            byte[] buffer;
            while (true)
            {
                buffer = new byte[128];
                // Reads in 128-byte chunks until Read returns 0 and keeps only readSize bytes of
                // each chunk, so a short read of 40 bytes adds 40 bytes, not 128; an empty stream
                // yields an empty array.
                var readSize = stream.Read(buffer, 0, buffer.Length);
                if (readSize < 1)
                {
                    break;
                }
                result.AddRange(buffer.Take(readSize));
            }
            return result.ToArray();
        }
		#endregion

	}
}
