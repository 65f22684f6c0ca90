/*
 * Holds bindable state for a slider control: the caption, colour label, displayed minimum and
 * maximum, an upper and lower value, the current value, the step, the rounding and the unit text.
 * Most setters only store the value through ViewModelBase.SetPropertyAndNotify. SliderValue also
 * raises NotifyChanged with the caption and the stored value after storing it, so subscribers hear
 * about each assignment.
 */
using Com.Ralvirix.Obdavia.ViewModel;
using System.ComponentModel;
using System.Windows;

namespace Com.Ralvirix.Obdavia.CustomControl.ViewModel
{
    public class SliderUserControlViewModel : ViewModelBase
    {
        /// <summary>
        /// A nested delegate type with its own two-argument signature. It is separate from the
        /// OnNotifyChanged type that the radio controls call with three arguments.
        /// </summary>
        public delegate void OnNotifyChanged(string displayName, double slValue);

        private bool isEditMode = true; // Default is true, so there no need to set value to default for Edit screen.

        public bool IsEditMode
        {
            get
            {
                return isEditMode;
            }

            set
            {
                this.SetPropertyAndNotify<bool>(ref isEditMode, value, "IsEditMode");
            }
        }

        private double sliderValue;
        private string valueTypeDisplay;
        private Visibility visibilityAttribute;
        private string colorLabel;

        /// <summary>
        /// Invoked with the null-conditional operator, so assigning SliderValue with no subscribers
        /// is allowed.
        /// </summary>
        public event OnNotifyChanged NotifyChanged;

        public Visibility VisibilityAttribute
        {
            get { return this.visibilityAttribute; }
            set { this.SetPropertyAndNotify<Visibility>(ref this.visibilityAttribute, value, "VisibilityAttribute"); }
        }

        public string ColorLabel
        {
            get
            {
                return colorLabel;
            }
            set
            {
                this.SetPropertyAndNotify<string>(ref colorLabel, value, "ColorLabel");
            }
        }

        private string displayName;
        public string DisplayName
        {
            get { return displayName; }
            set
            {
                this.SetPropertyAndNotify<string>(ref displayName, value, "DisplayName");
            }
        }

        /// <summary>
        /// Both MaxValueDisplay and MinValueDisplay start at 0, so the displayed range is 0 to 0
        /// until they are assigned.
        /// </summary>
        private double maxValueDisplay;
        public double MaxValueDisplay
        {
            get { return maxValueDisplay; }
            set
            {
                this.SetPropertyAndNotify<double>(ref maxValueDisplay, value, "MaxValueDisplay");
            }
        }

        private double minValueDisplay;

        public double MinValueDisplay
        {
            get { return minValueDisplay; }
            set
            {
                this.SetPropertyAndNotify<double>(ref minValueDisplay, value, "MinValueDisplay");
            }
        }

        /// <summary>
        /// UpperValue and LowerValue are stored independently, and nothing here keeps LowerValue at
        /// or below UpperValue.
        /// </summary>
        private double upperValue;

        public double UpperValue
        {
            get { return upperValue; }
            set
            {
                this.SetPropertyAndNotify<double>(ref upperValue, value, "UpperValue");
            }
        }

        private double lowerValue;

        public double LowerValue
        {
            get { return lowerValue; }
            set
            {
                this.SetPropertyAndNotify<double>(ref lowerValue, value, "LowerValue");
            }
        }

        public double SliderValue
        {
            get { return sliderValue; }
            set
            {
                this.SetPropertyAndNotify<double>(ref sliderValue, value, "SliderValue");
                // Raised on every assignment, even one that repeats the current value, because the
                // call does not depend on the setter's outcome. It passes the field just stored,
                // and DisplayName is null if the caption has not been set.
                NotifyChanged?.Invoke(DisplayName, sliderValue);
            }
        }

        /// <summary>
        /// The step starts at 1 instead of 0.
        /// </summary>
        private double stepChange = 1;

        public double StepChange
        {
            get { return stepChange; }
            set
            {
                this.SetPropertyAndNotify<double>(ref stepChange, value, "StepChange");
            }
        }

        public string ValueTypeDisplay
        {
            get { return valueTypeDisplay; }
            set
            {
                this.SetPropertyAndNotify<string>(ref valueTypeDisplay, value, "ValueTypeDisplay");
            }
        }

        /// <summary>
        /// Round starts at 1 instead of 0. The code that reads it decides what it means.
        /// </summary>
        private int round = 1;
        public int Round
        {
            get { return round; }
            set
            {
                this.SetPropertyAndNotify<int>(ref round, value, "Round");
            }
        }

        /// <summary>
        /// Explicitly null, which is also the default for a string field, so no unit text exists
        /// until one is assigned.
        /// </summary>
        private string _positionUnitType = null;
        public string PositionUnitType
        {
            get { return _positionUnitType; }
            set
            {
                this.SetPropertyAndNotify<string>(ref _positionUnitType, value, "PositionUnitType");
            }
        }

    }

}
