/*
 * Builds the comparer set for a media under a machine setting. The model's version-filtered items
 * are split by whether the shared DisplayService has a display for their ID, and input order is
 * kept within each group.
 */
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.ModelInfo;
using Com.Ralvirix.Obdavia.Model.Setting;

namespace Com.Ralvirix.Obdavia.Model.Media.Comparision
{
    class EngineComparersCreator
    {
        private DisplayService _displayService;

        public EngineComparersCreator(DisplayService displayService)
        {
            this._displayService = displayService;
        }

        public EngineComparers Create(Media media, MachineSetting machineSetting)
        {
            var displayedComparers = new List<IPropertyComparer>();
            var nonDisplayedComparers = new List<IPropertyComparer>();

            var model = new ModelInfoFactory().Create(machineSetting.Machine, machineSetting.MachineModel, machineSetting.ModelName);
            // Only items that pass the model's filter for the machine's system version get a
            // comparer, so items dropped here are never compared.
            var items = model.GetItemsWithVersionConsideration(media.GetItems(), machineSetting.SystemVersion);

            foreach (EngineItem item in items)
            {
                //表示上のフィールドを取得する場合
                var service = _displayService.GetEngineDisplayService(item.Id);

                if (service != null)
                {
                    displayedComparers.Add(new EngineItemComparer(service));
                }
                else
                {
                    // Items without a display get an unnamed comparer that reads the raw value by
                    // ID. The lambda captures this pass's item, because C# gives each foreach
                    // iteration its own variable.
                    nonDisplayedComparers.Add(new MediaPropertyComparer<double>(string.Empty, x => x.GetItem(item.Id).Value));
                }
            }
            

            return new EngineComparers(displayedComparers, nonDisplayedComparers);
        }
    }
}
