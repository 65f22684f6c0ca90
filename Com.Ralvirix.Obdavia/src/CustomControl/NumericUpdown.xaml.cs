/*
 * Integer up/down control whose Value is held between MinValue and MaxValue by coercion callbacks.
 * The up and down buttons and the Up and Down arrow keys add or subtract Step, and each result is
 * clamped by the same coercion. Changing one bound re-coerces the other bound and Value, so
 * MinValue <= Value <= MaxValue keeps holding after any of the three changes. Value binds two-way
 * by default but only writes to its source when the change callback pushes it explicitly.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Com.Ralvirix.Obdavia.CustomControl
{
    /// <summary>
    /// Interaction logic for NumericUpDown.xaml
    /// </summary>
    public partial class NumericUpdown : UserControl
    {
        public NumericUpdown()
        {
            InitializeComponent();
            // MaxValue is set before MinValue because each bound is clamped against the other.
            // With both at 0, setting MinValue to 10 first would clamp it to 0.
            MaxValue = 65535;
            MinValue = 0;
            this.Value = 0;
            // Only values set through the Step setter are checked; the registered default of 0
            // never passes that check.
            this.Step = 1;
        }

        /// <summary>
        /// With an Explicit trigger, the binding never writes to its source on its own, so
        /// OnValueChanged calls UpdateSource after every change.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(
                "Value", typeof(int), typeof(NumericUpdown),
                
                new FrameworkPropertyMetadata(0)
                {
                    BindsTwoWayByDefault = true,
                    DefaultUpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                    PropertyChangedCallback = OnValueChanged,
                    CoerceValueCallback = CoerceValue,
                });


        /// <summary>
        /// Max Value Property Definition
        /// </summary>
        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register("MaxValue", typeof(int), typeof(NumericUpdown),
            new FrameworkPropertyMetadata(0, OnMaxValueChanged, CoerceMaxValue));

        /// <summary>
        /// Min Value Property Definition
        /// </summary>
        public static readonly DependencyProperty MinValueProperty =
            DependencyProperty.Register("MinValue", typeof(int), typeof(NumericUpdown),
            new FrameworkPropertyMetadata(0, OnMinValueChanged, CoerceMinValue));

        /// <summary>
        /// Step Property Definition
        /// </summary>
        public static readonly DependencyProperty StepProperty =
            DependencyProperty.Register("Step", typeof(int), typeof(NumericUpdown), new UIPropertyMetadata(0));
        public int Value
        {
            get
            {
                return (int)GetValue(ValueProperty);
            }
            set
            {
                SetValue(ValueProperty, value);
            }
        }
        public int MaxValue
        {
            get
            {
                return (int)GetValue(MaxValueProperty);
            }
            set
            {
                SetValue(MaxValueProperty, value);
            }
        }
        public int MinValue
        {
            get
            {
                return (int)GetValue(MinValueProperty);
            }
            set
            {
                SetValue(MinValueProperty, value);
            }
        }
        
        /// <summary>
        /// how much should be changed when the button is clicked.
        /// </summary>
        public int Step
        {
            get
            {
                return (int)GetValue(StepProperty);
            }
            set
            {
                // Zero or negative steps are rejected, so each click or arrow key moves Value by
                // at least one.
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException("invalid step");
                }
                SetValue(StepProperty, value);
            }
        }

        
        private static void OnMaxValueChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // Re-coerces MinValue and Value against the new maximum. With Value 100, setting
            // MaxValue to 50 brings Value down to 50.
            d.CoerceValue(MinValueProperty);
            d.CoerceValue(ValueProperty);
        }

        /// <summary>
        /// Callback function on value change
        /// </summary>
        /// <param name="d">dipendancy object</param>
        /// <param name="e">event data</param>
        private static void OnMinValueChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(MaxValueProperty);
            // Re-coerces against the new minimum. With Value 5, setting MinValue to 10 raises
            // Value to 10.
            d.CoerceValue(ValueProperty);
        }

        private static void OnValueChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            NumericUpdown numeric = (NumericUpdown)d;
            // Writes the already coerced new value through the setter, then pushes it to any bound
            // source; with no binding, nothing is pushed.
            numeric.Value = (int)e.NewValue;
            BindingExpression binding = numeric.GetBindingExpression(ValueProperty);
            if (binding != null)
            {
                binding.UpdateSource();
            }
        }

        private static object CoerceMinValue(DependencyObject d, object value)
        {
            NumericUpdown numeric = (NumericUpdown)d;
            int newValue = (int)value;
            // A minimum above the current maximum is lowered to it. With MaxValue 65535, setting
            // MinValue to 70000 stores 65535.
            if (newValue > numeric.MaxValue)
            {
                newValue = numeric.MaxValue;
            }
            return newValue;
        }

        private static object CoerceMaxValue(DependencyObject d, object value)
        {
            NumericUpdown numeric = (NumericUpdown)d;
            int newValue = (int)value;
            // A maximum below the current minimum is raised to it. With MinValue 10, setting
            // MaxValue to 5 stores 10.
            if (newValue < numeric.MinValue)
            {
                newValue = numeric.MinValue;
            }
            return newValue;
        }

        private static object CoerceValue(DependencyObject d, object value)
        {
            NumericUpdown newValue = (NumericUpdown)d;
            // Clamps into [MinValue, MaxValue]. With 0 and 65535, -5 becomes 0 and 70000 becomes
            // 65535.
            return Math.Min(Math.Max((int)value, newValue.MinValue), newValue.MaxValue);
        }

        private void UpButton_Click(object sender, RoutedEventArgs e)
        {
            this.increment();
        }

        private void DownButton_Click(object sender, RoutedEventArgs e)
        {
            this.decrement();
        }

        private void increment()
        {
            // The sum passes through CoerceValue, so at MaxValue further increments leave Value
            // unchanged.
            this.Value += this.Step;
        }

        private void decrement()
        {
            this.Value -= this.Step;
        }

        private void ValueText_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Marks the key handled first so Up and Down are consumed here; the default branch
            // clears the flag so every other key still reaches the text box.
            e.Handled = true;
            switch (e.Key)
            {
                case Key.Up:
                    this.increment();
                    break;
                case Key.Down:
                    this.decrement();
                    break;
                default:
                    e.Handled = false;
                    break;
            }
        }
    }
}
