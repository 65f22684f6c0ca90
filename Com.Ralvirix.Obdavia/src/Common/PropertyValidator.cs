/*
 * Validates user input and trims registration names to a byte budget. Character rules use regular
 * expressions, while size rules count bytes in code page 932 (Shift_JIS). In that encoding ASCII
 * takes one byte and most Japanese characters take two, so 19 Japanese characters already fill the
 * 38-byte name limit. Null or empty text fails the ASCII and user name checks but passes every
 * byte-size check.
 */
using System.Text;
using System.Text.RegularExpressions;

namespace Com.Ralvirix.Obdavia.Common
{
    public class PropertyValidator
    {
        public const int ServerNameMaxLength = 256;
        public const int UserNameMaxLength = 128;
        public const int MakerNameMaxByteSize = 50;
        public const int PasswordMaxLength = 128;
        public const int ConfigurableLabelMaxLength = 64;
        public const int SearchKeywordMaxLength = 256;
        public const int UserRegisNameMaxByteSize = 38;
        public const int MediaCatalogNameMaxByteSize = 70;
        public const int PapersBrandSerialNumberMaxByteSize = 9;
        public const int FolderNameMaxLength = 32;
        private static readonly Encoding Encoding = Encoding.GetEncoding(932);

        public static bool IsValidServerName(string value)
        {
            return IsAsciiString(value);
        }

        public static bool IsValidUserName(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            // Only ASCII letters and digits pass, so names with underscores, spaces or Japanese
            // characters are rejected.
            return Regex.IsMatch(value, @"^[a-zA-Z0-9]+$");
        }

        public static bool IsValidPassword(string value)
        {
            return IsAsciiString(value);
        }

        public static bool IsValidUserRegisName(string value)
        {
            return GetStringByteCount(value) <= UserRegisNameMaxByteSize;
        }

        /// <summary>
        /// IsValidUserRegisNameは、trim前の文字列に文字数・バイト数をチェックしているため
        /// trim後の文字列に再度IsValidUserRegisNameでチェックするときはこのメソッドを使用する
        /// </summary>
        public static string TrimUserRegisName(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            // Only space characters are trimmed, so tabs and full-width spaces stay.
            var trimString = value.Trim(' ');
            if (GetStringByteCount(trimString) <= UserRegisNameMaxByteSize)
            {
                return trimString;
            }

            return LeftB(trimString, Encoding, UserRegisNameMaxByteSize);
        }

        /// <summary>
        /// 文字列を指定したバイトで切り出す関数（日本語対応）
        /// </summary>
        private static string LeftB(string s, Encoding encoding, int maxByteCount)
        {
            var bytes = encoding.GetBytes(s);
            if (bytes.Length <= maxByteCount)
            {
                return s;
            }

            // Decoding the first maxByteCount bytes gives a character count; if the cut falls
            // inside a two-byte character, the loop below drops characters until the byte count
            // fits.
            var cutString = s.Substring(0, encoding.GetString(bytes, 0, maxByteCount).Length);

            while (encoding.GetByteCount(cutString) > maxByteCount)
            {
                cutString = cutString.Substring(0, cutString.Length - 1);
            }
            return cutString;
        }

        public static bool IsValidMediaCatalogName(string value)
        {
            return GetStringByteCount(value) <= MediaCatalogNameMaxByteSize;
        }

        public static bool IsValidPapersBrandSerialNumber(string value)
        {
            return GetStringByteCount(value) <= PapersBrandSerialNumberMaxByteSize;
        }

        private static int GetStringByteCount(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }
            return Encoding.GetByteCount(value);
        }

        private static bool IsAsciiString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            // Accepts printable ASCII from ! to ~ only, so a space anywhere, as in "pass word",
            // fails.
            return Regex.IsMatch(value, @"^[\x21-\x7E]+$");
        }

        internal static bool IsValidMakerName(string value)
        {
            return GetStringByteCount(value) <= MakerNameMaxByteSize;
        }
    }
}
