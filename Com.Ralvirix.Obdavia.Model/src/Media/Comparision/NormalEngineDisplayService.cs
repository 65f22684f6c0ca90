/*
 * Formats ordinary engine items as the screen-qualified label plus the raw value followed by its
 * localized unit.
 */
using Com.Ralvirix.Obdavia.Model.Engine;
using System.Text;

namespace Com.Ralvirix.Obdavia.Model.Media.Comparision
{
    /// <summary>
    /// 一般的なエンジンアイテムを対応した表示サービス
    /// </summary>
    class NormalEngineDisplayService : IEngineDisplayService
    {
        public int ItemId
        {
            get; private set;
        }

        private Model.Common.SettingBase _setting;
        private string _title;

        public NormalEngineDisplayService(string title, Model.Common.SettingBase setting, int itemId)
        {
            this.ItemId = itemId;
            this._title = title;
            this._setting = setting;
        }


        public EngineDisplayInfo GetInfo(EngineItem item)
        {
            var displayName = EngineDisplayUtils.ConcatResources(_title, _setting.DisplayName);
            // The unit is appended with no space: a value of 100 and a unit resolving to "rpm"
            // give "100rpm". An unknown unit resource adds nothing, because concatenating null
            // yields the value alone.
            var value = item.Value + Lang.Properties.Resources.ResourceManager.GetString(item.Unit);

            return new EngineDisplayInfo(displayName, value);
        }
    }
}
