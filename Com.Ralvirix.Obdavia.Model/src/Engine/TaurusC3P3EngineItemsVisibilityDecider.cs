/*
 * Decides whether an engine parameter is shown, or may be created, for a medium on TaurusC3 and
 * TaurusP3 machines. IsVisible stops at the first failing check and rejects design-only
 * parameters. It also rejects parameters flagged for exclusion when the setting reports no
 * five-station toner type, or when the model is light. Media outside the parameter's custom size
 * range fail, as do media whose trays don't match. CanCreate checks only the design flag and the
 * trays. Tray matching uses the input tray info type, and Anatolia and Siberia each compare
 * against their own tray number list.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.ModelInfo;
using Com.Ralvirix.Obdavia.Model.Setting;

namespace Com.Ralvirix.Obdavia.Model.Engine
{
    public class TaurusC3P3EngineItemsVisibilityDecider : EngineItemsVisibilityDecider
    {
        /// <summary>
        /// Built once from the machine setting; the constructor reads the setting's fields, so it
        /// needs a non-null setting.
        /// </summary>
        private IModelInfo _modelInfo;

        public TaurusC3P3EngineItemsVisibilityDecider(MachineSetting machineSetting)
            : base(machineSetting)
        {
            this._modelInfo = new ModelInfoFactory().Create(this._machineSetting.Machine, this._machineSetting.MachineModel, this._machineSetting.ModelName);
        }

        public override bool IsVisible(EngineParam param, MediaBase media)
        {
            if (param.ForDesign)
            {
                return false;
            }
            if (this._machineSetting.FiveStationTonerType == FiveStationTonerType.None && param.IgnoreFor4stMachine)
            {
                return false;
            }
            if (param.IgnoreForLightModel && this._modelInfo.IsLightModel())
            {
                return false;
            }
            if (!this.isVisibleByPaperSize(param, media))
            {
                return false;
            }
            if (!this.isVisibleByTray(param, media))
            {
                return false;
            }
            return true;
        }

        public override bool CanCreate(EngineParam param, MediaBase media)
        {
            if (param.ForDesign)
            {
                return false;
            }
            if (!this.isVisibleByTray(param, media))
            {
                return false;
            }
            return true;
        }

        private bool isVisibleByPaperSize(EngineParam param, MediaBase media)
        {
            if (param.CustomSize == CustomSize.None)
            {
                return true;
            }

            var customSizeDef = CustomSizeConvention.GetCustomSizeDefinition(param.CustomSize);

            // Inclusive ranges: the medium's main size is checked against the width limits and its
            // vertical size against the height limits.
            return media.PrintControl.PaperSizeUnknownMain >= customSizeDef.Width.Min
                   && media.PrintControl.PaperSizeUnknownMain <= customSizeDef.Width.Max
                   && media.PrintControl.PaperSizeUnknownVertical >= customSizeDef.Height.Min
                   && media.PrintControl.PaperSizeUnknownVertical <= customSizeDef.Height.Max;
        }

        protected bool isVisibleByTray(EngineParam param, MediaBase media)
        {
            var customMedia = media as CustomMedia;
            var mediaTrayList = customMedia?.GetTrayList();

            // A medium that is not CustomMedia, or that lists no trays, places no tray limit.
            if (mediaTrayList == null || mediaTrayList.Count() == 0)
            {
                return true;
            }

            // Body 1 passes for any tray list; Body 2 passes only when tray 1 or 2 is listed,
            // which is tested after the numbers are parsed.
            if (param.Body == 1)
            {
                return true;
            }
            if (param.TrayA)
            {
                if (mediaTrayList.Any(x => x == "A"))
                {
                    return true;
                }
            }

            // Only numeric entries are kept; "A" and other text are dropped after the TrayA check.
            var trayNumList = new HashSet<int>();
            foreach (var traySetting in mediaTrayList)
            {
                int num;
                if (int.TryParse(traySetting, out num))
                {
                    trayNumList.Add(num);
                }
            }

            if (param.Body == 2)
            {
                if (trayNumList.Any(x => x == 1) || trayNumList.Any(x => x == 2))
                {
                    return true;
                }
            }

            switch (_machineSetting.InputTrayInfoType)
            {
                case InputTrayInfoType.Anatolia:
                    if (param.AnatoliaTrays.Any(x => trayNumList.Any(y => x == y)))
                    {
                        return true;
                    }
                    break;

                // Same overlap test as Anatolia, using the parameter's Siberia list; for example,
                // trays {"4"} with SiberiaTrays {4, 5} give true. Other input tray types fall
                // through to false.
                case InputTrayInfoType.Siberia:
                    if (param.SiberiaTrays.Any(x => trayNumList.Any(y => x == y)))
                    {
                        return true;
                    }
                    break;

                default:
                    break;
            }

            return false;
        }
    }
}
