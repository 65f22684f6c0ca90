using System;
using System.Text;

namespace Com.Ralvirix.Obdavia.Service.Repositories.MachineResouceRepositories
{
    /// <summary>
    /// Takes the MQP data out of an .fwu update package. The package is a sequence of entries,
    /// each a 32-byte ASCII name padded with NUL or blanks, a 4-byte big-endian length (the byte
    /// order of the MQP header) and that many bytes of data.
    /// </summary>
    public class FwuParser
    {
        private const int NameLength = 32;

        /// <summary>
        /// The data of the first entry whose name ends with ".mqp" (any case). Throws FwuException
        /// when an entry runs past the end of the package or there is no such entry.
        /// </summary>
        public byte[] GetMqpData(byte[] fwu)
        {
            if (fwu == null) throw new ArgumentNullException(nameof(fwu));
            int offset = 0;
            while (offset < fwu.Length)
            {
                if (fwu.Length - offset < NameLength + 4)
                    throw new FwuException(string.Format("entry header truncated at {0}", offset));
                string name = Encoding.ASCII.GetString(fwu, offset, NameLength).TrimEnd('\0', ' ');
                offset += NameLength;
                long length = ((long)fwu[offset] << 24) | ((long)fwu[offset + 1] << 16) | ((long)fwu[offset + 2] << 8) | fwu[offset + 3];
                offset += 4;
                if (length > fwu.Length - offset)
                    throw new FwuException(string.Format("entry [{0}] truncated", name));
                if (name.EndsWith(".mqp", StringComparison.OrdinalIgnoreCase))
                {
                    var mqp = new byte[length];
                    Array.Copy(fwu, offset, mqp, 0, length);
                    return mqp;
                }
                offset += (int)length;
            }
            throw new FwuException("no mqp data in the package");
        }
    }
}
