/*
 * Paper counts for a tray as GetPaperCount returns them, one integer per field. The four JSON
 * names match the first four ExecutionType strings, front through test_front_and_back.
 */
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.AutoRegistAdjustment
{
    /// <summary> 自動レジスト値取得にマシンが返却するpaperCountの構造体 </summary>
    public class AutoRegistAdjustmentPaperCount
    {
        [JsonProperty(PropertyName = "front")]
        public int Front { get; set; }

        [JsonProperty(PropertyName = "front_and_back")]
        public int FrontAndBack { get; set; }

        [JsonProperty(PropertyName = "test_front")]
        public int TestFront { get; set; }

        [JsonProperty(PropertyName = "test_front_and_back")]
        public int TestFrontAndBack { get; set; }
    }
}
