/*
 * Treats several property comparers as one displayed property: the result is "same" only when
 * every inner comparer finds its property the same.
 */
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Model.Media.Comparision
{
    public class MultiPropertiesComparer : IPropertyComparer
    {
        public string DisplayName { get; private set; }
        public string DisplayValueForSame { get; private set; }
        public string DisplayValueForDiff { get; private set; }
        public IEnumerable<IPropertyComparer> ComparerList { get; private set; }

        public MultiPropertiesComparer(string displayName, string displayValueForSame, string displayValueForDiff, params IPropertyComparer[] comparers)
        {
            this.DisplayName = displayName;
            this.DisplayValueForSame = displayValueForSame;
            this.DisplayValueForDiff = displayValueForDiff;
            // Copies the params array, so later changes to the caller's array don't alter the
            // list.
            this.ComparerList = new List<IPropertyComparer>(comparers);
        }

        public PropertyComparedResult Compare(Media x, Media y)
        {
            var isSameAll = true;
            // Stops at the first difference; an empty list counts as all the same.
            foreach (var comparer in this.ComparerList)
            {
                if (comparer.Compare(x, y).IsDifferent)
                {
                    isSameAll = false;
                    break;
                }
            }
            if (isSameAll)
            {
                return PropertyComparedResult.CreateSameResult(this.DisplayName, this.DisplayValueForSame);
            }
            // Both sides show DisplayValueForDiff rather than any inner comparer's values.
            return PropertyComparedResult.CreateDifferentResult(this.DisplayName, this.DisplayValueForDiff, this.DisplayValueForDiff);
        }
    }
}
