using System;
using System.Windows;
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Utility;

namespace Com.Ralvirix.Obdavia.CustomControl
{
    /// <summary>
    /// NumericButtonUserControl.xaml 的交互逻辑
    /// </summary>
    public partial class NumericButtonUserControl : UserControl
    {
        /// <summary>
        /// log instance for set log
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(NumericButtonUserControl));

        #region "dependance property"
        /// <summary>
        /// Name Label Content Dependency Property
        /// </summary>
        public static readonly DependencyProperty NameLblContentProperty =
            DependencyProperty.Register("DisplayName", typeof(String), typeof(NumericButtonUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Name Width Dependency Property
        /// </summary>
        public static readonly DependencyProperty NameWidthProperty =
            DependencyProperty.Register("DisplayNameWidth", typeof(double), typeof(NumericButtonUserControl), new UIPropertyMetadata(0d));

        /// <summary>
        /// Numeric Button TextBox Width Dependency Property
        /// </summary>
        public static readonly DependencyProperty NumbericButtonTextBoxWidthProperty =
            DependencyProperty.Register("ValueBoxWidth", typeof(double), typeof(NumericButtonUserControl), new UIPropertyMetadata(0d));

        /// <summary>
        /// Unit Label Content Dependency Property
        /// </summary>
        public static readonly DependencyProperty UnitLblContentProperty =
            DependencyProperty.Register("Unit", typeof(String), typeof(NumericButtonUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Unit Width Dependency Property
        /// </summary>
        public static readonly DependencyProperty UnitLblWidthProperty =
            DependencyProperty.Register("UnitBoxWidth", typeof(double), typeof(NumericButtonUserControl), new UIPropertyMetadata(0d));

        /// <summary>
        /// Round Dependency Property
        /// </summary>
        public static readonly DependencyProperty NumericRoundProperty =
            DependencyProperty.Register("Round", typeof(int), typeof(NumericButtonUserControl), new UIPropertyMetadata(0));

        /// <summary>
        /// Numeric Button Change Step Dependency Property
        /// </summary>
        public static readonly DependencyProperty NumericChangeStepProperty =
            DependencyProperty.Register("Step", typeof(double), typeof(NumericButtonUserControl), new UIPropertyMetadata(0d));

        /// <summary>
        /// Numeric Button Content Dependency Property
        /// </summary>
        public static readonly DependencyProperty NumericButtonContentProperty =
           DependencyProperty.Register("Value", typeof(double), typeof(NumericButtonUserControl), new UIPropertyMetadata(0d));

        /// <summary>
        /// Max Value Display Dependency Property
        /// </summary>
        public static readonly DependencyProperty MaxValueDisplayProperty =
            DependencyProperty.Register("Maximum", typeof(double), typeof(NumericButtonUserControl), new UIPropertyMetadata(0d));
        
        /// <summary>
        /// Min Value Display Dependency Property
        /// </summary>
        public static readonly DependencyProperty MinValueDisplayProperty =
            DependencyProperty.Register("Minimum", typeof(double), typeof(NumericButtonUserControl), new UIPropertyMetadata(0d));

        #endregion

        /// <summary>
        /// Raised only when the text box loses focus, not on up/down clicks, so an owner sees a
        /// button change only after focus leaves the text box.
        /// </summary>
        public OnNotifyChanged OnValueChanged;
        /// <summary>
        /// Stays -1 unless the owner assigns it; the value is passed back unchanged in
        /// OnValueChanged.
        /// </summary>
        public int Id { set; get; } = -1;

        /// <summary>
        /// NumericButtonUserControl Construction.
        /// </summary>
        public NumericButtonUserControl()
        {
            InitializeComponent();

            // Both limits are set so the clamp in the handlers has a usable range even when the
            // owner gives no limits.
            this.Minimum = double.MinValue;
            this.Maximum = double.MaxValue;
        }

        #region "Display Attribute Properties"

        /// <summary>
        /// Name Label Display Property 
        /// </summary>
        public String DisplayName
        {
            get
            {
                return (String)this.GetValue(NameLblContentProperty);
            }
            set
            {
                this.SetValue(NameLblContentProperty, value);
            }
        }

        /// <summary>
        /// Name Label Display Width Property 
        /// </summary>
        public double DisplayNameWidth
        {
            get
            {
                return (double)this.GetValue(NameWidthProperty);
            }
            set
            {
                this.SetValue(NameWidthProperty, value);
            }
        }

        /// <summary>
        /// Numeric Button TextBox Width Property 
        /// </summary>
        public double ValueBoxWidth
        {
            get
            {
                return (double)this.GetValue(NumbericButtonTextBoxWidthProperty);
            }
            set
            {
                this.SetValue(NumbericButtonTextBoxWidthProperty, value);
            }
        }

        /// <summary>
        /// Unit Label Display Property 
        /// </summary>
        public String Unit
        {
            get
            {
                return (String)this.GetValue(UnitLblContentProperty);
            }
            set
            {
                this.SetValue(UnitLblContentProperty, value);
            }
        }
        
        /// <summary>
        /// Unit Label Width Property 
        /// </summary>
        public double UnitBoxWidth
        {
            get
            {
                return (double)this.GetValue(UnitLblWidthProperty);
            }
            set
            {
                this.SetValue(UnitLblWidthProperty, value);
            }
        }

        /// <summary>
        /// Round Property 
        /// </summary>
        public int Round
        {
            get
            {
                return (int)this.GetValue(NumericRoundProperty);
            }
            set
            {
                this.SetValue(NumericRoundProperty, value);
            }
        }


        /// <summary>
        /// Change Step Property - how int the Numeric Button Content changed when clicked.
        /// </summary>
        public double Step
        {
            get
            {
                return (double)this.GetValue(NumericChangeStepProperty);
            }
            set
            {
                this.SetValue(NumericChangeStepProperty, value);
            }
        }

        /// <summary>
        /// Numeric Button Content Display Property.
        /// </summary>
        public double Value
        {
            get
            {
                return (double)this.GetValue(NumericButtonContentProperty);
            }
            set
            {
                this.SetValue(NumericButtonContentProperty, value);
                // A change is logged only for a control that has a display name, so unnamed
                // instances write nothing.
                if (!String.IsNullOrEmpty(this.DisplayName))
                {
                    log.Info(this.DisplayName + ": " + value);
                }
            }
        }

        /// <summary>
        /// Max Value Display Property
        /// </summary>
        public double Maximum
        {
            get
            {
                return (double)this.GetValue(MaxValueDisplayProperty);
            }
            set
            {
                this.SetValue(MaxValueDisplayProperty, value);
            }
        }

        /// <summary>
        /// Min Value Display Property
        /// </summary>
        public double Minimum
        {
            get
            {
                return (double)this.GetValue(MinValueDisplayProperty);
            }
            set
            {
                this.SetValue(MinValueDisplayProperty, value);
            }
        }
        #endregion

        /// <summary>
        /// Process of NumbericButtonUpButton Click event
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event data</param>
        private void NumbericButtonUpButton_Click(object sender, RoutedEventArgs e)
        {
            // Order is step, then round, then clamp, so a rounded sum beyond a limit still lands
            // exactly on the limit. Example: Value 9.96, Step 0.1, Round 1, Maximum 10 gives
            // 10.06, then 10.1, then 10.
            this.Value = CommonUtils.AdjustValue(MathUtils.Round(this.Value + this.Step, this.Round), this.Minimum, this.Maximum);
        }

        /// <summary>
        /// Process of NumbericButtonDownButton Click event
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event data</param>
        private void NumbericButtonDownButton_Click(object sender, RoutedEventArgs e)
        {
            // Same order as the up button, with the step subtracted.
            this.Value = CommonUtils.AdjustValue(MathUtils.Round(this.Value - this.Step, this.Round), this.Minimum, this.Maximum);
        }

        /// <summary>
        /// Text typed by the user reaches Value through the binding; on leaving the box it is
        /// rounded and clamped to the same rules the buttons use before the owner is told.
        /// </summary>
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            this.Value = CommonUtils.AdjustValue(MathUtils.Round(this.Value, this.Round), this.Minimum, this.Maximum);
            if(OnValueChanged != null)
            {
                // The reported value is the rounded and clamped one, not the raw text.
                OnValueChanged(this, this.Id, this.Value);
            }
        }
    }
}
