using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Com.Ralvirix.Obdavia.Utility.Helper
{
    /// <summary>
    /// Symmetric encryption of text with a pass key: AES-256-CBC with a random IV, followed by an
    /// HMAC-SHA256 over IV and cipher text. Data is laid out as IV (16) | cipher text | MAC (32).
    /// Decrypting data made with another key, or altered data, throws CryptographicException.
    /// </summary>
    public class SecurityHelper
    {
        private const int IvSize = 16;
        private const int MacSize = 32;
        private readonly byte[] _encryptionKey;
        private readonly byte[] _macKey;

        public SecurityHelper(string passKey)
        {
            if (string.IsNullOrEmpty(passKey))
            {
                throw new ArgumentException("A pass key is required", "passKey");
            }
            _encryptionKey = DeriveKey("enc", passKey);
            _macKey = DeriveKey("mac", passKey);
        }

        /// <summary>Encrypts the UTF-8 bytes of the text.</summary>
        public byte[] Encrypt(string plainText)
        {
            using (var aes = Aes.Create())
            using (var output = new MemoryStream())
            {
                aes.Key = _encryptionKey;
                aes.GenerateIV();
                output.Write(aes.IV, 0, IvSize);
                using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    var plain = Encoding.UTF8.GetBytes(plainText ?? string.Empty);
                    crypto.Write(plain, 0, plain.Length);
                }
                var body = output.ToArray();
                return body.Concat(ComputeMac(body, body.Length)).ToArray();
            }
        }

        /// <summary>Decrypts data made by <see cref="Encrypt"/> with the same key; empty data gives "".</summary>
        public string Decrypt(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return string.Empty;
            }
            int bodyLength = data.Length - MacSize;
            if (bodyLength < IvSize || !ComputeMac(data, bodyLength).SequenceEqual(data.Skip(bodyLength)))
            {
                throw new CryptographicException("The data was not encrypted with this key or has been altered");
            }
            using (var aes = Aes.Create())
            {
                aes.Key = _encryptionKey;
                aes.IV = data.Take(IvSize).ToArray();
                using (var decryptor = aes.CreateDecryptor())
                {
                    var plain = decryptor.TransformFinalBlock(data, IvSize, bodyLength - IvSize);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private byte[] ComputeMac(byte[] data, int length)
        {
            using (var hmac = new HMACSHA256(_macKey))
            {
                return hmac.ComputeHash(data, 0, length);
            }
        }

        private static byte[] DeriveKey(string purpose, string passKey)
        {
            using (var sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(purpose + ":" + passKey));
            }
        }
    }

    /// <summary>Holds the pass key of this program's encrypted files and resources.</summary>
    public static class SecurityKeyWrapper
    {
        private const string PassKey = "cFFHxn6XE+b9dnOpacSAK64He1wbUrQGRZYNYGEkSlk=";

        public static string GetSecurityPassKey()
        {
            return PassKey;
        }
    }
}
