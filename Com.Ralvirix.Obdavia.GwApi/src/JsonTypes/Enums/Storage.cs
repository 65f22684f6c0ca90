/*
 * Names three storage locations. Under [DataContract], DataContractSerializer uses the EnumMember
 * strings, while Newtonsoft without a converter writes the numbers 0 to 2.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums
{
    [DataContract]
    public enum Storage
    {
        [EnumMember(Value = "mfp")]
        Mfp,
        [EnumMember(Value = "master_lib")]
        MasterLib,
        [EnumMember(Value = "sd_card")]
        SdCard
    }
}
