/*
 * Data-contract snapshot of a MOSES_DATA value. The info field is copied as is, and sns is
 * converted to bytes by CommonUtils.GetBytes and stored as Base64 text, so it serializes as a
 * plain string.
 */
namespace Com.Ralvirix.Obdavia.Model.Search
{
    using Com.Ralvirix.Obdavia.Model.Common;
    using Com.Ralvirix.Obdavia.Utility;
    using System;
    using System.Runtime.Serialization;
    using System.Text;

    [DataContract]
    [Serializable]
    public class MosesScanData
    {
        public MosesScanData(MOSES_DATA scanData)
        {
            this.Info = scanData.info;
            this.sns = Convert.ToBase64String(CommonUtils.GetBytes(scanData.sns));
        }

        [DataMember(Name = "info")]
        public long Info { get; set; }

        [DataMember(Name = "sns")]
        public string sns { get; set; }
    }
}
