/*
 * Immutable pair of the label and the formatted value that a display service produces for one
 * engine item, both set only through the constructor.
 */
namespace Com.Ralvirix.Obdavia.Model.Media.Comparision
{
    /// <summary>
    /// エンジンの表示情報
    /// </summary>
    public class EngineDisplayInfo
    {
        public EngineDisplayInfo(string displayName, string displayValue)
        {
            this.DisplayName = displayName;
            this.DisplayValue = displayValue;
        }

        public string DisplayName
        {
            get; private set;
        }

        public string DisplayValue
        {
            get; private set;
        }
    }
}
