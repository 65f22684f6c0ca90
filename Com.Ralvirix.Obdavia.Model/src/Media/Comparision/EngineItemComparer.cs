/*
 * Compares one engine item between two media through that item's display service, and yields a
 * result with the display label and the formatted value from each side.
 */
using Com.Ralvirix.Obdavia.Model.Engine;

namespace Com.Ralvirix.Obdavia.Model.Media.Comparision
{
    /// <summary>
    /// エンジンのアイテムの比較クラス
    /// </summary>
    public class EngineItemComparer : IPropertyComparer
    {
        public IEngineDisplayService DisplayService { get; private set; }

        public EngineItemComparer(IEngineDisplayService service)
        {
            this.DisplayService = service;
        }

        public PropertyComparedResult Compare(Media x, Media y)
        {
            var xItem = x.GetItem(this.DisplayService.ItemId);
            var yItem = y.GetItem(this.DisplayService.ItemId);
            var xInfo = this.DisplayService.GetInfo(xItem);

            // Values are compared exactly, with no tolerance. When they are equal, only x is
            // formatted and its value stands for both sides. The label always comes from x's info.
            if (xItem.Value == yItem.Value)
            {
                return PropertyComparedResult.CreateSameResult(xInfo.DisplayName, xInfo.DisplayValue);
            }
            else
            {
                var yInfo = this.DisplayService.GetInfo(yItem);
                return PropertyComparedResult.CreateDifferentResult(xInfo.DisplayName, xInfo.DisplayValue, yInfo.DisplayValue);
            }
        }
    }
}
