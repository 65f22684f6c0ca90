/*
 * Enables or disables some engine items according to the value of a controlling item.
 * SetDependencyRelations registers one handler per controlling item id. Each registration runs its
 * handler once with the current value and subscribes to the item's PropertyChanged, so later
 * changes to Value rerun it. item_PropertyChanged finds the handler in _changeRelatedItemMap by
 * item id. The rule for item 23 is added only when a machine setting is given and its model info
 * does not report the image position adjustment change for the system version.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.ModelInfo;
using Com.Ralvirix.Obdavia.Model.Setting;

namespace Com.Ralvirix.Obdavia.Model.Engine
{
    public class AndromedaP2EngineItems : EngineItems
    {
        /// <summary>
        /// Maps a controlling item id to the handler that updates its dependent items; registering
        /// an id again replaces its entry instead of adding a second one.
        /// </summary>
        private Dictionary<int, Action<double>> _changeRelatedItemMap = new Dictionary<int, Action<double>>();

        public AndromedaP2EngineItems(IEnumerable<EngineParam> parameters, IFlexibleDefaultValueConfiguration defaultValueConfig)
            : base(parameters, defaultValueConfig)
        {
        }

        public override int EngineDataSize
        {
            get { return 721; }
        }

        protected override void SetDependencyRelations(MachineSetting machineSetting)
        {
            // Starts from a new dictionary holding the current entries, so the registrations below
            // go into a fresh instance.
            _changeRelatedItemMap = new Dictionary<int, Action<double>>(_changeRelatedItemMap);
            if (machineSetting != null && !new ModelInfoFactory().Create(machineSetting.Machine, machineSetting.MachineModel, "").IsImagePositionAdjustmentSpecificationChange(machineSetting.SystemVersion))
            {
                addChanageRelatedItemMap(23, item23_ChangeRelatedItems);
            }

            addChanageRelatedItemMap(117, item117_ChangeRelatedItems);

            addChanageRelatedItemMap(138, item138_ChangeRelatedItems);

            addChanageRelatedItemMap(184, item184_ChangeRelatedItems);
        }

        private void addChanageRelatedItemMap(int itemId, Action<double> action)
        {
            var item = GetItem(itemId);
            // Run right away so the dependent items match the current value before any change
            // event arrives.
            action(item.Value);
            _changeRelatedItemMap[itemId] = action;
            // Removing before adding keeps a single subscription per item even when
            // SetDependencyRelations runs more than once.
            item.PropertyChanged -= item_PropertyChanged;
            item.PropertyChanged += item_PropertyChanged;
        }

        private void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = sender as EngineItem;
            // Changes to properties other than Value, and senders that are not EngineItem, are
            // ignored.
            if (item == null || e.PropertyName != "Value")
            {
                return;
            }
            if (_changeRelatedItemMap.ContainsKey(item.Id))
            {
                _changeRelatedItemMap[item.Id](item.Value);
            }
        }

        #region checks of inhibit items

        private void item23_ChangeRelatedItems(double item23Value)
        {
            var relateItemIds = getNums(24, 35); //relate item id 24 to 35
            foreach (var num in relateItemIds)
            {
                // A value of 0 disables items 24 through 35; any other value, such as 2, enables
                // them.
                GetItem(num).IsEnabled = !(item23Value == 0);
            }
        }

        private void item117_ChangeRelatedItems(double item117Value)
        {
            var relateItemIds = getNums(118, 119); //relate item id 118 to 119
            foreach (var num in relateItemIds)
            {
                GetItem(num).IsEnabled = !(item117Value == 0);
            }
        }

        private void item138_ChangeRelatedItems(double item138Value)
        {
            // Only exactly 1 enables item 139; 0 or 2 disable it.
            GetItem(139).IsEnabled = item138Value == 1; //relate item id 139
        }

        private void item184_ChangeRelatedItems(double item184Value)
        {
            var relateItemIds = getNums(186, 187); //relate item id 186 to 187
            foreach (var num in relateItemIds)
            {
                GetItem(num).IsEnabled = !(item184Value == 0);
            }
        }

        #endregion

        /// <summary>
        /// Inclusive on both ends: (118, 119) yields 118 and 119, and a start past the end yields
        /// nothing.
        /// </summary>
        private IEnumerable<int> getNums(int start, int end)
        {
            for (var id = start; id <= end; id++)
            {
                yield return id;
            }
        }
    }
}
