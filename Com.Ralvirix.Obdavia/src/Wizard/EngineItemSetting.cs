using System.Collections.Generic;
using System.Globalization;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.ViewModel;

namespace Com.Ralvirix.Obdavia.Wizard
{
    /// <summary>
    /// One engine item of the media as a wizard page shows it: a label "text [id]", the item's
    /// range, step and unit, and its value. Every write is clamped to Min/Max and rounded to the
    /// item's digits before it reaches the item, e.g. 215 with a 150–200 range stores 200.
    /// Min/Max start as the item's own range; a page may narrow them to the per-paper limits.
    /// </summary>
    public class EngineItemSetting : ViewModelBase
    {
        private readonly EngineItem _item;
        private double _min;
        private double _max;

        public EngineItemSetting(MediaBase media, int id, string name)
        {
            _item = media.GetItem(id);
            Id = id;
            Label = string.Format(CultureInfo.InvariantCulture, "{0} [{1}]", name, id);
            _min = _item.Min;
            _max = _item.Max;
            // Changes made elsewhere (another page, a detail dialog) reach the bindings too.
            _item.PropertyChanged += (sender, e) => RaisePropertyChanged(e.PropertyName);
        }

        public int Id { get; private set; }

        public string Label { get; private set; }

        public double Min
        {
            get { return _min; }
            set { SetPropertyAndNotify(ref _min, value); }
        }

        public double Max
        {
            get { return _max; }
            set { SetPropertyAndNotify(ref _max, value); }
        }

        public double Step { get { return _item.Step; } }

        public int Round { get { return _item.Round; } }

        public string Unit { get { return _item.Unit; } }

        public bool IsVisible { get { return _item.IsVisible; } }

        public double Value
        {
            get { return _item.Value; }
            set { _item.Value = MathUtils.Round(CommonUtils.AdjustValue(value, Min, Max), Round); }
        }

        /// <summary>
        /// Narrows Min/Max of the given settings to the per-paper limits the service knows; a
        /// setting without an entry keeps its item's own range.
        /// </summary>
        public static void ApplyLimits(MediaBase media, IEngineMinMaxEx service, IEnumerable<EngineItemSetting> settings)
        {
            var ids = new List<int>();
            foreach (var s in settings) { ids.Add(s.Id); }
            Dictionary<int, Model.Common.MaxMin> limits = media.GetEngineMinMaxExValue(service, ids);
            foreach (var s in settings)
            {
                Model.Common.MaxMin limit;
                if (limits.TryGetValue(s.Id, out limit))
                {
                    s.Min = limit.Min;
                    s.Max = limit.Max;
                }
            }
        }
    }
}
