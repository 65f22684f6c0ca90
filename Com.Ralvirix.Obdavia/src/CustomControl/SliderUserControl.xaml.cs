/*
 * Wraps a slider with increase and decrease buttons and a text box, and exposes dependency
 * properties for caption, label colour, range, step, rounding digits, unit and default. The
 * buttons move the inner slider by Step. Every slider change is rounded to Round digits, reported
 * to OnValueChanged with the control's Id, and logged when DisplayName is set. The text box
 * handler snaps typed input to a multiple of Step, or restores the text of Value when parsing
 * fails.
 */
using System.Windows;
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Utility;
using log4net;

namespace Com.Ralvirix.Obdavia.CustomControl
{
    /// <summary>
    /// Interaction logic for SliderUserControl.xaml
    /// </summary>
    public partial class SliderUserControl : UserControl
    {
        #region :	Parameter Declaration		:

        /// <summary>
        /// Define logger
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(SliderUserControl));

        /// <summary>
        /// Define ColorLabel
        /// </summary>
        public static readonly DependencyProperty ColorLabelProperty = DependencyProperty.Register("ColorLabel",
            typeof(string), typeof(SliderUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Define DisplayNameWidth
        /// </summary>
        public static readonly DependencyProperty DisplayNameWidthProperty = DependencyProperty.Register("DisplayNameWidth", typeof(int), typeof(SliderUserControl), new UIPropertyMetadata(0));

        /// <summary>
        /// Define DisplayName
        /// </summary>
        public static readonly DependencyProperty DisplayNameProperty = DependencyProperty.Register("DisplayName",
            typeof (string), typeof (SliderUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Define DisplayMaxValue
        /// </summary>
        public static readonly DependencyProperty MaxValueDisplayProperty = DependencyProperty.Register("Maximum",
            typeof(double), typeof(SliderUserControl), new UIPropertyMetadata(0d));

        /// <summary>
        /// Define DisplayMinValue
        /// </summary>
        public static readonly DependencyProperty MinValueDisplayProperty = DependencyProperty.Register("Minimum",
            typeof(double), typeof(SliderUserControl), new UIPropertyMetadata(0d));

        /// <summary>
        /// Define DisplayStepChange
        /// </summary>
        public static readonly DependencyProperty StepChangeProperty = DependencyProperty.Register("Step",
            typeof(double), typeof(SliderUserControl), new UIPropertyMetadata(0d));

        /// <summary>
        /// Define DisplayValue
        /// </summary>
        public static readonly DependencyProperty SliderValueProperty = DependencyProperty.Register("Value",
            typeof(double), typeof(SliderUserControl), new UIPropertyMetadata(0d));

        /// <summary>
        /// Define Round
        /// </summary>
        public static readonly DependencyProperty RoundProperty = DependencyProperty.Register("Round",
            typeof(int), typeof(SliderUserControl), new UIPropertyMetadata(0));

        /// <summary>
        /// Define DisplayValueType
        /// </summary>
        public static readonly DependencyProperty ValueTypeDisplayProperty = DependencyProperty.Register("Unit",
            typeof(string), typeof(SliderUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Define DefaultValue
        /// </summary>
        public static readonly DependencyProperty DefaultValueProperty = DependencyProperty.Register("DefaultValue",
            typeof(string), typeof(SliderUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Value changed notification delegate
        /// </summary>
        public OnNotifyChanged OnValueChanged;
        #endregion

        #region Getter/Setter
        
        /// <summary>
        /// Gets or sets ColorLabel
        /// </summary>
        public string ColorLabel
        {
            get { return (string)GetValue(ColorLabelProperty); }
            set { SetValue(ColorLabelProperty, value); }
        }

        /// <summary>
        /// Gets or sets DisplayNameWidth
        /// </summary>
        public int DisplayNameWidth
        {
            get { return (int)GetValue(DisplayNameWidthProperty); }
            set { SetValue(DisplayNameWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets DisplayName
        /// </summary>
        public string DisplayName
        {
            get { return (string)GetValue(DisplayNameProperty); }
            set { SetValue(DisplayNameProperty, value); }
        }

        /// <summary>
        /// Gets or sets DisplayMaxValue
        /// </summary>
        public double Maximum
        {
            // Maximum, Minimum and Step are registered under these names with a default of 0. If
            // Step is never set, the buttons add or subtract 0 and leave the slider where it is.
            get { return (double)GetValue(MaxValueDisplayProperty); }
            set { SetValue(MaxValueDisplayProperty, value); }
        }

        /// <summary>
        ///  Gets or sets DisplayMinValue
        /// </summary>
        public double Minimum
        {
            get { return (double)GetValue(MinValueDisplayProperty); }
            set { SetValue(MinValueDisplayProperty, value); }
        }

        /// <summary>
        /// Gets or sets DisplayStepChange
        /// </summary>
        public double Step
        {
            get { return (double)GetValue(StepChangeProperty); }
            set { SetValue(StepChangeProperty, value); }
        }

        /// <summary>
        /// Gets or sets DisplayValue
        /// </summary>
        public double Value
        {
            // Value is a separate dependency property from slider.Value. The handlers here read
            // and write slider.Value, and only TextBox_LostFocus reads Value, as the fallback
            // text.
            get { return (double)GetValue(SliderValueProperty); }
            set { SetValue(SliderValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets Round
        /// </summary>
        public int Round
        {
            // Round is the digit count passed to MathUtils.Round on each slider change, with a
            // default of 0.
            get { return (int)GetValue(RoundProperty); }
            set { SetValue(RoundProperty, value); }
        }

        /// <summary>
        /// Gets or sets DisplayValueType
        /// </summary>
        public string Unit
        {
            get { return (string)GetValue(ValueTypeDisplayProperty); }
            set { SetValue(ValueTypeDisplayProperty, value); }
        }

        /// <summary>
        /// Gets or sets DefaultValue
        /// </summary>
        public string DefaultValue
        {
            // DefaultValue is stored as a string rather than a double, and nothing in this file
            // parses it.
            get { return (string)GetValue(DefaultValueProperty); }
            set { SetValue(DefaultValueProperty, value); }
        }
        #endregion

        /// <summary>
        /// Id is read only as the identifier passed to OnValueChanged, so listeners receive -1
        /// unless the owner assigns it.
        /// </summary>
        public int Id { get; set; } = -1;

        #region :	Constructor & Destructor 	:

        /// <summary>
        /// Constructor of class SliderUserControl
        /// </summary>
        public SliderUserControl()
        {
            InitializeComponent();
        }

        #endregion

        private void IncreaseButton_Click(object sender, RoutedEventArgs e)
        {
            // No clamp is needed here, because the slider, as a WPF RangeBase, coerces Value into
            // its own Minimum..Maximum range. The assignment then raises slider_ValueChanged,
            // which rounds and notifies.
            slider.Value = slider.Value + Step;
        }

        private void DecreaseButton_Click(object sender, RoutedEventArgs e)
        {
            // Takes the same path as the increase button, moving down by Step, with the slider's
            // own range stopping it at its minimum.
            slider.Value = slider.Value - Step;
        }

        private void slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // When rounding changes the value, writing it back inside the handler raises
            // ValueChanged again. The nested call sees an already rounded value, assigns the same
            // number and so recurses no further.
            slider.Value = MathUtils.Round(slider.Value, Round);
            if (OnValueChanged != null)
            {
                // The listener gets the rounded slider value together with Id, not the Value
                // dependency property.
                OnValueChanged(this, Id, slider.Value);               
            }
            if (!string.IsNullOrEmpty(DisplayName))
            {
                // For example, DisplayName "Volume", slider value 5 and Unit "dB" log "Volume: 5
                // dB". A null Unit formats as empty and leaves a trailing space.
                log.Info(DisplayName + ": " + slider.Value + string.Format(" {0}", Unit));
            }
        }
        /// <summary>
        /// Snaps the typed number to the nearest multiple of Step. With Step 0.5 and text "2.3",
        /// 2.3 / 0.5 = 4.6 rounds to 5, and 5 * 0.5 = 2.5 is shown. Only the text box is rewritten:
        /// this method assigns neither Value nor slider.Value, and it does not clamp to the range.
        /// </summary>
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            //When invalid value is entered
            double curValue;
            // On a parse failure the text is reset to the formatted Value and the method returns,
            // leaving nothing else changed.
            if (ConvertDouble.TryParse((sender as TextBox).Text, out curValue) == false)
            {                
                (sender as TextBox).Text = ConvertDouble.ToString(Value);
                return;
            }
            //Round with Step
            curValue = Step * MathUtils.Round(curValue / Step, 0);

            //Display value after
            (sender as TextBox).Text = ConvertDouble.ToString(curValue);
        }
    }
}
