/*
 * Holds item id/value pairs and a shared factory that hands out one K5DefaultValueCondition
 * instance per distinct set of paper properties.
 */
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Model.Engine
{
    internal class FlexibleDefaultValue
    {
        internal FlexibleDefaultValue(int itemId, double value)
        {
            this.ItemId = itemId;
            this.Value = value;
        }

        public int ItemId
        {
            get; private set;
        }

        public double Value
        {
            get; private set;
        }
    }

    internal class DefaultValueConditionFactory
    {
        /// <summary>
        /// Created together with the class; the private constructor keeps it the only instance.
        /// </summary>
        private static DefaultValueConditionFactory _instance = new DefaultValueConditionFactory();

        public static DefaultValueConditionFactory GetInstance()
        {
            return _instance;
        }

        private Dictionary<K5DefaultValueCondition, K5DefaultValueCondition> _cache = new Dictionary<K5DefaultValueCondition, K5DefaultValueCondition>();

        private DefaultValueConditionFactory()
        {
        }

        /// <summary>
        /// Builds a candidate and returns the cached condition equal to it, storing the candidate
        /// the first time. Because the condition folds colors other than white and black together,
        /// two calls that differ only among such colors return the same instance.
        /// </summary>
        public K5DefaultValueCondition Get(PaperTypeCode type, PaperCoatedCode coated, PaperColorType color, bool prepunched, bool textured, PaperWeightCode weight)
        {
            var key = new K5DefaultValueCondition(type, coated, color, prepunched, textured, weight);
            if (!this._cache.ContainsKey(key))
            {
                this._cache[key] = key;
            }
            return this._cache[key];
        }

        public K5DefaultValueCondition Get(Control c)
        {
            // Casts the control's raw paper fields to the enum types the other overload expects.
            return this.Get((PaperTypeCode)c.PaperType, (PaperCoatedCode)c.PaperCoated, (PaperColorType)c.Color, c.Punched, c.TexturesSetting, (PaperWeightCode)c.PaperWeight);
        }
    }
}
