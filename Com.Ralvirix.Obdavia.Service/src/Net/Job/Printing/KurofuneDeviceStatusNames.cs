using System;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response;

namespace Com.Ralvirix.Obdavia.Service.Net.Job.Printing
{
    /// <summary>
    /// Reads the device state names of a device or job status reply (the member names, in any
    /// case).
    /// </summary>
    public static class KurofuneDeviceStatusNames
    {
        /// <summary>Unknown for a missing or unknown name.</summary>
        public static KurofuneDeviceStatus GetDeviceStatus(string name)
        {
            return Parse(name, KurofuneDeviceStatus.Unknown);
        }

        /// <summary>Unknown for a missing or unknown name.</summary>
        public static KurofuneDeviceStatusDetail GetDeviceStatusDetail(string name)
        {
            return Parse(name, KurofuneDeviceStatusDetail.Unknown);
        }

        /// <summary>
        /// The member of that name; numbers are not accepted, so "3" gives the fallback.
        /// </summary>
        internal static T Parse<T>(string name, T fallback) where T : struct
        {
            T value;
            if (string.IsNullOrWhiteSpace(name) || !char.IsLetter(name.Trim()[0])
                || !Enum.TryParse(name.Trim(), true, out value) || !Enum.IsDefined(typeof(T), value))
            {
                return fallback;
            }
            return value;
        }
    }
}
