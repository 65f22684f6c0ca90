/*
 * Exposes the paper thickness in a Media's print control as bindable properties, where a thickness
 * of zero means none is set. IsEditable and Value read that zero, and IsEditable's setter writes
 * it. Text entered through Value is parsed and clamped to 50–600 before it is stored. IsSupported
 * depends only on the machine type.
 */
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Lang;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.ViewModel;
using System.Reflection;

namespace Com.Ralvirix.Obdavia.Logic
{
    public class PaperThicknessInfo : ViewModelBase
    {
        #region "フィールド"

        // ロガー
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private Media _media;

        #endregion

        #region "初期化"

        public PaperThicknessInfo(Media media)
        {
            _media = media;
        }

        #endregion

        #region "プロパティ"

        public bool IsSupported
        {
            get
            {
                // Only these three machine types report support, and every other value returns
                // false.
                switch (_media.Machine)
                {
                    case MachineType.AndromedaP2:
                    case MachineType.TaurusC3:
                    case MachineType.TaurusP3:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public bool IsEditable
        {
            get
            {
                // Editing is on exactly when a thickness is stored, so zero doubles as the off
                // state.
                return _media.PrintControl.Thickness != 0;
            }
            set
            {
                if (value)
                {
                    // Turning editing on keeps any existing thickness and seeds the minimum, 50,
                    // only when none is set.
                    if (_media.PrintControl.Thickness == 0)
                    {
                        _media.PrintControl.Thickness = PaperThicknessMin;
                    }
                }
                else
                {
                    _media.PrintControl.Thickness = 0;
                }

                // The text of Value follows the stored thickness, so the change is announced after
                // either branch.
                RaisePropertyChanged("Value");
            }
        }

        public string Value
        {
            get
            {
                if (_media.PrintControl.Thickness == 0)
                {
                    return string.Empty;
                }

                return _media.PrintControl.Thickness.ToString();
            }
            set
            {
                int nValue = 0;

                // Text that is not an integer is ignored, so nothing is stored, logged or
                // announced. Because "0" is clamped to 50, typing cannot switch editing off.
                if (int.TryParse(value, out nValue))
                {
                    _media.PrintControl.Thickness = GetPaperThicknessCorrectedValue(nValue); ;
                    log.Info(string.Format("PaperThickness: {0}", value));
                    RaisePropertyChanged("Value");
                }
            }
        }

        private int PaperThicknessMax
        {
            get { return 600; }
        }
        private int PaperThicknessMin
        {
            get { return 50; }
        }
        #endregion

        #region "メソッド"

        /// <summary>
        /// Clamps into the inclusive range: 30 becomes 50, 700 becomes 600, and 120 stays 120.
        /// </summary>
        private int GetPaperThicknessCorrectedValue(int value)
        {
            if (value < PaperThicknessMin)
            {
                return PaperThicknessMin;
            }
            else if (value > PaperThicknessMax)
            {
                return PaperThicknessMax;
            }
            else
            {
                return value;
            }
        }
        #endregion
    }
}
