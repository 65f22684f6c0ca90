/*
 * Formats enumerated engine items by matching the stored value against the setting's list of
 * choices and showing that choice's localized name.
 */
using Com.Ralvirix.Obdavia.Model.Engine;
using System;
using System.Text;

namespace Com.Ralvirix.Obdavia.Model.Media.Comparision
{
    /// <summary>
    /// リスト型のエンジンアイテムに対応する表示サービス
    /// </summary>
    class ListEngineDisplayService : IEngineDisplayService
    {
        public int ItemId
        {
            get; private set;
        }

        private Com.Ralvirix.Obdavia.Model.Common.ListSetting _setting;
        private string _title;

        public ListEngineDisplayService(string title, Com.Ralvirix.Obdavia.Model.Common.ListSetting setting, int itemId)
        {
            this.ItemId = itemId;
            this._title = title;
            this._setting = setting;

            // Sorts the setting's own Values list in place, so the new order is seen by every
            // other holder of the same ListSetting.
            this._setting.Values.Sort((x, y) => x.CompareTo(y));
        }


        public EngineDisplayInfo GetInfo(EngineItem item)
        {
            var displayName = EngineDisplayUtils.ConcatResources(_title, _setting.DisplayName);

            var value = _setting.Values.Find(x => x.Value == item.Value);

            // When no choice has the item's value, Find returns null and the value shows as empty
            // text instead of failing.
            var valueStr = value == null ? string.Empty : Lang.Properties.Resources.ResourceManager.GetString(value.DisplayName);

            return new EngineDisplayInfo(displayName, valueStr);
        }
    }
}
