/*
 * Base decider that shows, and allows creation of, every engine parameter; subclasses override
 * IsVisible and CanCreate and read the stored setting through _machineSetting.
 */
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;

namespace Com.Ralvirix.Obdavia.Model.Engine
{
    public class EngineItemsVisibilityDecider
    {
        protected MachineSetting _machineSetting;

        public virtual MachineSetting MachineSetting
        {
            get { return this._machineSetting; }
        }

        /// <summary>
        /// Leaves _machineSetting null, so MachineSetting returns null for deciders built this way.
        /// </summary>
        public EngineItemsVisibilityDecider()
        {
        }

        public EngineItemsVisibilityDecider(MachineSetting machineSetting)
        {
            this._machineSetting = machineSetting;
        }

        public virtual bool IsVisible(EngineParam param, MediaBase media)
        {
            return true;
        }

        public virtual bool CanCreate(EngineParam param, MediaBase media)
        {
            return true;
        }
    }
}
