/*
 * Decides whether an engine parameter is shown, or may be created, for a given medium on one
 * machine type. IsVisible applies the design-only flag, the custom paper size range and the tray
 * rules in that order, stopping at the first failure. CanCreate applies the same checks except the
 * paper size range. The tray rules read the medium's tray list and the input tray info type of the
 * machine setting held by the base class.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;

namespace Com.Ralvirix.Obdavia.Model.Engine
{
    public class AndromedaP2EngineItemsVisibilityDecider : EngineItemsVisibilityDecider
    {
        public AndromedaP2EngineItemsVisibilityDecider(MachineSetting machineSetting)
            : base(machineSetting)
        {
        }

        public override bool IsVisible(EngineParam param, MediaBase media)
        {
            if (param.ForDesign)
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

            // Bounds are inclusive on both axes: the medium's main size must lie in the width
            // range and its vertical size in the height range.
            return media.PrintControl.PaperSizeUnknownMain >= customSizeDef.Width.Min
                   && media.PrintControl.PaperSizeUnknownMain <= customSizeDef.Width.Max
                   && media.PrintControl.PaperSizeUnknownVertical >= customSizeDef.Height.Min
                   && media.PrintControl.PaperSizeUnknownVertical <= customSizeDef.Height.Max;
        }

        protected bool isVisibleByTray(EngineParam param, MediaBase media)
        {
            var customMedia = media as CustomMedia;
            var mediaTrayList = customMedia?.GetTrayList();

            // Media that are not CustomMedia, or that list no trays, place no tray limit on any
            // parameter.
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

            // Non-numeric entries such as "A" are dropped here; they were only relevant to the
            // TrayA check above.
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
                    // True when any of the parameter's tray numbers appears among the medium's
                    // trays; for example, trays {"A", "3"} with AnatoliaTrays {3} give true. Every
                    // other input tray type reaches the false below.
                    if (param.AnatoliaTrays.Any(x => trayNumList.Any(y => x == y)))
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
