/*
 * Checks an access code by hashing its UTF-8 bytes with SHA-256 and testing the uppercase hex
 * digest against a fixed set of accepted digests. Only the digest is kept, never the code itself.
 */
namespace Com.Ralvirix.Obdavia.Model.Security
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;

    public class AccessCode
    {
        /// <summary>
        /// Entries must be 64 uppercase hex characters with no separators, as toHash produces, or
        /// they can never match.
        /// </summary>
        private static readonly HashSet<string> _validHashCodes = new HashSet<string> { "7C22619E19DB136FF20885FF6EA11BEBA61809B100794049B6505F6338475A00", "8C6976E5B5410415BDE908BD4DEE15DFB167A9C873FC4BB8A81F6F2AB448A918" };

        private string _hashedAccessCode;

        public AccessCode(string accessCode)
        {
            if (accessCode == null)
            {
                throw new ArgumentNullException("accessCode");
            }

            // Hashing happens once, at construction, so IsValid is a plain set lookup on each
            // read.
            this._hashedAccessCode = toHash(accessCode);
        }

        public bool IsValid
        {
            get
            {
                return _validHashCodes.Contains(this._hashedAccessCode);
            }
        }

        private static string toHash(string accessCode)
        {
            var md      = new SHA256CryptoServiceProvider();
            var buffer  = Encoding.UTF8.GetBytes(accessCode);
            var hash    = md.ComputeHash(buffer);
            // BitConverter.ToString gives uppercase byte pairs joined by dashes, such as
            // "AB-01-..."; removing the dashes yields the 64-character form the set holds.
            var text    = BitConverter.ToString(hash).Replace("-", string.Empty);
            return text;
        }
    }
}
