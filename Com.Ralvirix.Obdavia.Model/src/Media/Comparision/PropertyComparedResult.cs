/*
 * Immutable result for one compared property, holding a display label and the formatted value from
 * each media. The private constructor leaves the two factory methods as the only way to build one,
 * which keeps IsDifferent matched to how the values were supplied.
 */
namespace Com.Ralvirix.Obdavia.Model.Media.Comparision
{
    /// <summary>
    /// プロパティの比較結果
    /// </summary>
    public class PropertyComparedResult
    {
        public bool IsDifferent
        {
            get; private set;
        }

        public string DisplayName
        {
            get;private set;
        }

        public string DisplayValueX
        {
            get; private set;
        }

        public string DisplayValueY
        {
            get; private set;
        }

        private PropertyComparedResult()
        {
        }

        /// <summary>
        /// A same result stores the one value in both DisplayValueX and DisplayValueY, so consumers
        /// can read either side without a special case.
        /// </summary>
        public static PropertyComparedResult CreateSameResult(string displayName, string displayValue)
        {
            return new PropertyComparedResult()
            {
                IsDifferent = false,
                DisplayName = displayName,
                DisplayValueX = displayValue,
                DisplayValueY = displayValue,
            };
            
        }

        public static PropertyComparedResult CreateDifferentResult(string displayName, string displayValueX, string displayValueY)
        {
            return new PropertyComparedResult()
            {
                IsDifferent = true,
                DisplayName = displayName,
                DisplayValueX = displayValueX,
                DisplayValueY = displayValueY,
            };
        }
    }
}
