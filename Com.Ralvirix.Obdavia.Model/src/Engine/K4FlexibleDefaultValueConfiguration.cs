/*
 * Supplies initial item values for one machine from tables loaded through IK4DefaultValueService.
 * CreateCondition reloads the table only when coating, type, texture, punch or color differ from
 * the previous call. It returns a condition carrying the paper weight and main-direction size.
 * GetDefaultValue then picks a value from the loaded table by item id, by weight and, when needed,
 * by size band. A condition must be created before GetDefaultValue runs, because the table is
 * loaded only in CreateCondition.
 */
using System;
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Model.Engine
{
    public class K4FlexibleDefaultValueConfiguration : IFlexibleDefaultValueConfiguration
    {
        MachineType _machine;
        string _patternInUse = string.Empty;
        Dictionary<int, List<K4InitValueConfig>> _initValueSetting;
        IK4DefaultValueService _initializeValueService;
        /// <summary>
        /// Size bands keyed by PaperTypeSize, inclusive at both ends; for example, a length of 2000
        /// falls in band 1.
        /// </summary>
        private static readonly Dictionary<int, MaxMin> mapSizeType = new Dictionary<int, MaxMin>() {
            {0, new MaxMin() {Min = double.MinValue, Max = 1479}},
            {1, new MaxMin() {Min = 1480, Max = 4877}},
            {2, new MaxMin() {Min = 4878, Max = double.MaxValue}}
        };

        public K4FlexibleDefaultValueConfiguration(MachineType machine, IK4DefaultValueService initializeValueService)
        {
            _machine = machine;
            _initializeValueService = initializeValueService;
        }

        public IDefaultValueCondition CreateCondition(Control c)
        {
            // Weight and size stay out of the pattern because they are resolved at each lookup,
            // not by reloading.
            var currentPattern = string.Format("{0}-{1}-{2}-{3}-{4}-{5}", _machine, c.PaperCoated, c.PaperType, c.TexturesSetting, c.Punched, c.Color);
            if (!currentPattern.Equals(_patternInUse))
            {
                _initValueSetting = _initializeValueService.GetInitializeValue(_machine, (PaperCoatedCode)c.PaperCoated, (PaperTypeCode)c.PaperType, c.TexturesSetting, c.Punched, (PaperColorType)c.Color);
                _patternInUse = currentPattern;
            }

            return new K4DefaultValueCondition((PaperWeightCode)c.PaperWeight, c.PaperSizeUnknownMain);
        }

        public double GetDefaultValue(int itemId, IDefaultValueCondition condition)
        {
            var cond = condition as K4DefaultValueCondition;
            if (cond == null)
            {
                throw new ArgumentException("the type of condition is not supported");
            }

            if (!_initValueSetting.ContainsKey(itemId))
            {
                throw new KeyNotFoundException(string.Format("itemId = {0}", itemId));
            }

            var list = _initValueSetting[itemId].FindAll(x => x.Weight == cond.Weight);
            if (list == null || list.Count == 0)
            {
                throw new KeyNotFoundException(string.Format("Weight = {0}", cond.Weight));
            }

            // When the weight matches a single row, that row is returned whatever the length.
            if (list.Count == 1)
            {
                return list[0].InitValue;
            }

            // With several rows, the first row whose band contains the length wins. Rows whose
            // PaperTypeSize is not 0, 1 or 2 are skipped, and no match throws below.
            foreach (var config in list)
            {
                if (mapSizeType.ContainsKey(config.PaperTypeSize))
                {
                    var maxMin = mapSizeType[config.PaperTypeSize];
                    if (cond.Length >= maxMin.Min && cond.Length <= maxMin.Max)
                    {
                        return config.InitValue;
                    }
                }
            }

            throw new KeyNotFoundException(string.Format("Length = {0}", cond.Length));
        }
    }
}
