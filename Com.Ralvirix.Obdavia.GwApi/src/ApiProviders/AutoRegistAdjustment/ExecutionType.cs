/*
 * Kind of run passed to Execute, written as its EnumMember string by StringEnumConverter. The six
 * kinds are front and front-and-back, each plain and as a test, plus a prev_value form of each
 * test kind.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.AutoRegistAdjustment
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ExecutionType
    {
        [EnumMember(Value = "front")]
        Front,
        [EnumMember(Value = "front_and_back")]
        FrontAndBack,
        [EnumMember(Value = "test_front")]
        TestFront,
        [EnumMember(Value = "test_front_and_back")]
        TestFrontAndBack,
        [EnumMember(Value = "test_front_prev_value")]
        TestFrontPrevValue,
        [EnumMember(Value = "test_front_and_back_prev_value")]
        TestFrontAndBackPrevValue,
    }
}
