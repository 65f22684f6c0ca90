using Com.Ralvirix.Obdavia.Utility;
using log4net;
using System.Windows;
using System.Windows.Controls;

namespace Com.Ralvirix.Obdavia.CustomControl
{
    /// <summary>
    /// Interaction logic for UpdownControl.xaml
    /// </summary>
    public partial class UpdownControl : UserControl
    {

        #region :	Parameter Declaration		:

        /// <summary>
        /// Logger 
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(UpdownControl));

        /// <summary>
        /// DisplayNameWidth
        /// </summary>
        public static readonly DependencyProperty DisplayNameWidthProperty = DependencyProperty.Register("DisplayNameWidth", typeof(int), typeof(UpdownControl), new UIPropertyMetadata(0));

        /// <summary>
        /// DisplayName 
        /// </summary>
            public static readonly DependencyProperty DisplayNameProperty = DependencyProperty.Register("DisplayName",
                typeof(string), typeof(UpdownControl), new UIPropertyMetadata(null));

        /// <summary>
        /// DisplayMaxValue 
        /// </summary>
        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register("Maximum",
            typeof(double), typeof(UpdownControl), new UIPropertyMetadata(0d));

        /// <summary>
        /// DisplayMinValue
        /// </summary>
        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register("Minimum",
            typeof(double), typeof(UpdownControl), new UIPropertyMetadata(0d));

        /// <summary>
        /// DisplayStepChange 
        /// </summary>
            public static readonly DependencyProperty StepChangeProperty = DependencyProperty.Register("Step",
                typeof(double), typeof(UpdownControl), new UIPropertyMetadata(0d));

        /// <summary>
        /// UpdownValue 
        /// </summary>
        public static readonly DependencyProperty SettingValueProperty = DependencyProperty.Register("Value",
            typeof(double), typeof(UpdownControl), new UIPropertyMetadata(0d));

        /// <summary>
        /// DefaultValue
        /// </summary>
            public static readonly DependencyProperty DefaultValueProperty = DependencyProperty.Register("DefaultValue",
                typeof(string), typeof(UpdownControl), new UIPropertyMetadata(null));
        
        /// <summary>
        /// Round
        /// </summary>
        public static readonly DependencyProperty RoundProperty = DependencyProperty.Register("Round",
            typeof(int), typeof(UpdownControl), new UIPropertyMetadata(0));

        /// <summary>
        /// Unit
        /// </summary>
            public static readonly DependencyProperty UnitProperty = DependencyProperty.Register("Unit",
                typeof(string), typeof(UpdownControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Notify changed
        /// </summary>
        public OnNotifyChanged OnValueChanged;

        /// <summary>
        /// ReadOnly
        /// </summary>
        public static readonly DependencyProperty ReadOnlyProperty = DependencyProperty.Register("ReadOnly",
            typeof(bool), typeof(UpdownControl), new UIPropertyMetadata(false));
        #endregion

        #region Getter/Setter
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
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        /// <summary>
        ///  Gets or sets DisplayMinValue
        /// </summary>
        public double Minimum
        {
            get { return (double)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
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
        /// Gets or sets UpdownValue
        /// </summary>
        public double Value
        {
            get { return (double)GetValue(SettingValueProperty); }
            set { SetValue(SettingValueProperty, value); }
        }
        /// <summary>
        /// Gets or sets DefaultValue
        /// </summary>
        public string DefaultValue
        {
            get { return (string)GetValue(DefaultValueProperty); }
            set { SetValue(DefaultValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets Round
        /// </summary>
        public int Round
        {
            get { return (int)GetValue(RoundProperty); }
            set { SetValue(RoundProperty, value); }
        }
        /// <summary>
        /// Gets or sets Unit
        /// </summary>
        public string Unit
        {
            get { return (string)GetValue(UnitProperty); }
            set { SetValue(UnitProperty, value); }
        }

        /// <summary>
        /// Gets or sets ReadOnly
        /// </summary>
        public bool ReadOnly
        {
            get { return (bool)GetValue(ReadOnlyProperty); }
            set { SetValue(ReadOnlyProperty, value); }
        }
        #endregion

        public int Id { get; set; } = -1;

        #region  :	Constructor & Destructor 	:

        /// <summary>
        /// Builds the visual tree from UpdownControl.xaml; the text box, buttons and labels bind to
        /// this control's own properties through ElementName=updownUc.
        /// </summary>
        public UpdownControl()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Increase Button Click Event
        /// </summary>
        /// <param name="sender">The Button</param>
        /// <param name="e">RoutedEventArgs</param>
        private void IncreaseButton_Click(object sender, RoutedEventArgs e)
        {
            // Step is added before the limit check, so an increase can overshoot Maximum for a
            // moment. The result is then pulled back, e.g. Value 9.5, Step 1, Maximum 10 gives
            // 10.5 and then 10.
            Value += Step;
            //If greater than max value, set to max value
            if (Value > Maximum)
            {
                // Clamping happens here rather than in the property, so Value assigned from
                // outside is not limited to Maximum.
                Value = Maximum;
            }

            //Notify value changed
            if (OnValueChanged != null)
            {
                // The owner is notified after every click, even when Value was already at Maximum
                // and did not change. Id is -1 unless the owner has set it.
                OnValueChanged(this, Id, Value);
            }
        }

        /// <summary>
        /// Decrease Button Click Event
        /// </summary>
        /// <param name="sender">The Button</param>
        /// <param name="e">RoutedEventArgs</param>
        private void DecreaseButton_Click(object sender, RoutedEventArgs e)
        {
            // Mirror of the increase path: subtract first, then clamp. For example, Value 0.5,
            // Step 1, Minimum 0 gives -0.5 and then 0.
            Value -= Step;
            //If less than min value, set to min value
            if (Value < Minimum)
            {
                // Clamping happens here rather than in the property, so Value assigned from
                // outside is not limited to Minimum.
                Value = Minimum;
            }

            //Notify value changed
            if (OnValueChanged != null)
            {
                // The owner is notified on every click, even when Value stays at Minimum.
                OnValueChanged(this, Id, Value);
            }
        }

        /// <summary>
        /// TextBox Lost Focus Event
        /// </summary>
        /// <param name="sender">The TextBox</param>
        /// <param name="e">RoutedEventArgs</param>
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // The text box is bound OneWay to Value, so typed text never reaches Value by itself.
            // This handler is the only path from typed text to Value.
            double convertedValue;

            //When invalid value is entered
            if (ConvertDouble.TryParse((sender as TextBox).Text, out convertedValue) == false)
            {
                //Restore value before entering invalid value
                (sender as TextBox).Text = ConvertDouble.ToString(Value);

                // Unparseable text is replaced with the current Value and the owner is not
                // notified.
                return;
            }

            //Round with Step
            Value = Step * MathUtils.Round(convertedValue / Step, 0);

            //If greater than max value, set to max value
            if (Value > Maximum)
            {
                // Snapping to Step comes before clamping, so the limits win over the step grid.
                // For example, Step 3 and Maximum 10 turn a typed 11 into 12 and then into 10.
                Value = Maximum;
            }

            //If less than minimum value, set to min value
            if (Value < Minimum)
            {
                // Both checks run on the snapped value, so the result always lies within
                // Minimum..Maximum when Minimum is not above Maximum.
                Value = Minimum;
            }

            //Display value after
            (sender as TextBox).Text = ConvertDouble.ToString(Value);

            //Notify value changed
            if (OnValueChanged != null)
            {
                // The owner is notified after every successful parse, even when the value did not
                // change.
                OnValueChanged(this, Id, Value);
            }
        }
    }   
}
