/*
 * Builds the before/after rows for the auto image position adjustment result screen.
 * AdjustmentResultItemCreator holds a media and a list of id/value result pairs. Each Create call
 * looks the id up in the media and builds a label from the given name and the item's category ids.
 * It pairs the item's current rounded value with the rounded result value, or with the current
 * value again when the results have no entry for that id. AdjustmentResultItem is the read-only
 * row that the result view binds to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Utility;

namespace Com.Ralvirix.Obdavia.Wizard.ImagePosition
{
    public class AdjustmentResultItem
    {
        private string _before;
        private string _after;
        private string _displayName;

        public AdjustmentResultItem(string displayName, string before, string after)
        {
            _displayName = displayName;
            _before = before;
            _after = after;
        }

        public string DisplayName { get { return _displayName; } }
        public string Before { get { return _before; } }
        public string After { get { return _after; } }
    }

    internal class AdjustmentResultItemCreator
    {
        private CustomMedia _baseMedia;
        private IEnumerable<KeyValuePair<int, double>> _resultItems;

        public AdjustmentResultItemCreator(CustomMedia baseMedia, IEnumerable<KeyValuePair<int, double>> resultItems)
        {
            _baseMedia = baseMedia;
            _resultItems = resultItems;
        }

        /// <summary>
        /// Throws ArgumentException when itemId is not in the base media; the value lookup runs
        /// before the label lookup, so that is where it fails first.
        /// </summary>
        public AdjustmentResultItem Create(int itemId, string itemName)
        {
            var valuePair = this.getEngineItemSet(itemId);
            return new AdjustmentResultItem(createDisplayName(itemId, itemName), valuePair.Item1, valuePair.Item2);
        }

        private string createDisplayName(int itemId, string itemName)
        {
            var item = _baseMedia.GetItem(itemId);
            if (item == null)
            {
                throw new ArgumentException(String.Format("item not found [{0}]", itemId));
            }
            return String.Format("{0} [{1:0000}-{2:00}]", itemName, item.SecondCategoryId, item.ThirdCategoryId);
        }

        /// <summary>
        /// Both strings use the same rounding with the item's own Round setting, so an item the
        /// adjustment did not change shows identical before and after text.
        /// </summary>
        private Tuple<string, string> getEngineItemSet(int itemId)
        {
            var item = _baseMedia.GetItem(itemId);
            if (item == null)
            {
                throw new ArgumentException(String.Format("item not found [{0}]", itemId));
            }
            var before = ConvertDouble.ToString(MathUtils.Round(item.Value, item.Round));
            
            string after;
            // Only the first pair with a matching key is used, so later duplicates are ignored.
            if (_resultItems.Any(x => x.Key == itemId)) {
                after = ConvertDouble.ToString(MathUtils.Round(_resultItems.First(x => x.Key == itemId).Value, item.Round));

            }
            else {
                after = before;
            }

            return Tuple.Create(before, after);
        }
    }
}
