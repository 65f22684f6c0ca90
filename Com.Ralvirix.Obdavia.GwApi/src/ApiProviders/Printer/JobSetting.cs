using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.Printer
{
    /// <summary>
    /// Print job options; Copies defaults to 1 when not set.
    /// </summary>
    public class JobSetting
    {
        /// <summary>
        /// Color Setting
        /// </summary>
        [JsonProperty(PropertyName = "printColor")]
        public PrintColor PrintColor { get; set; }

        /// <summary>
        /// Two-Sided Setting
        /// </summary>
        [JsonProperty(PropertyName = "printSide")]
        public PrintSide PrintSide { get; set; }

        /// <summary>
        /// Number of Copies
        /// </summary>
        [JsonProperty(PropertyName = "copies")]
        public int Copies { get; set; } = 1;
    }
}
