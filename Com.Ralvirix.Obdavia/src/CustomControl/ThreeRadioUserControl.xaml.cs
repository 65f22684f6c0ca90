/*
 * A user control that shows a caption and three radio choices, and exposes the labels, the caption
 * width and the chosen option index as dependency properties for XAML. When a radio button is
 * checked, the handler finds the entry in the attached RadioSetting whose Option equals the
 * control's current Option. It then sends that entry's Value, together with the setting's ItemId,
 * to the OnValueChanged callback. Both Setting and OnValueChanged must be assigned before that
 * happens, and Setting should be a RadioSetting with an entry for each option index.
 */
using log4net;
using System.Windows;
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Model.Common;

namespace Com.Ralvirix.Obdavia.CustomControl
{
    /// <summary>
    /// Interaction logic for ThreeRadioUserControl.xaml
    /// </summary>
    public partial class ThreeRadioUserControl : UserControl
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ThreeRadioUserControl));

        /// <summary>
        /// This is a plain CLR property, not a dependency property, so XAML cannot bind it and it
        /// must be assigned in code.
        /// </summary>
        public SettingBase Setting { get; set; }

        public int DisplayNameWidth
        {
            get { return (int)GetValue(DisplayNameWidthProperty); }
            set { SetValue(DisplayNameWidthProperty, value); }
        }

        public string DisplayName
        {
            get { return (string)GetValue(DisplayNameProperty); }
            set { SetValue(DisplayNameProperty, value); }
        }

        public string OptionOneName
        {
            get { return (string)GetValue(RadioButton1DisplayNameProperty); }
            set { SetValue(RadioButton1DisplayNameProperty, value); }
        }
        public string OptionTwoName
        {
            get { return (string)GetValue(RadioButton2DisplayNameProperty); }
            set { SetValue(RadioButton2DisplayNameProperty, value); }
        }
        public string OptionThreeName
        {
            get { return (string)GetValue(RadioButton3DisplayNameProperty); }
            set { SetValue(RadioButton3DisplayNameProperty, value); }
        }
        public int Option
        {
            get { return (int)GetValue(CurrentOptionProperty); }
            // WPF bindings and XAML call SetValue directly, so this log line runs only when code
            // assigns Option through this wrapper.
            set
            {
                SetValue(CurrentOptionProperty, value);
                if (!string.IsNullOrEmpty(DisplayName))
                {
                    log.Info(DisplayName + ": " + value);
                }
            }
        }

        public int DefaultOption
        {
            get { return (int)GetValue(DefaultOptionProperty); }
            set { SetValue(DefaultOptionProperty, value); }
        }

        public static readonly DependencyProperty DisplayNameWidthProperty =
                DependencyProperty.Register("DisplayNameWidth", typeof(int), typeof(ThreeRadioUserControl), new UIPropertyMetadata(0));

        public static readonly DependencyProperty DisplayNameProperty =
                DependencyProperty.Register("DisplayName", typeof(string), typeof(ThreeRadioUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// The RadioButton1..3 fields register the names OptionOneName..OptionThreeName. XAML and
        /// bindings use those registered names, not the field names.
        /// </summary>
        public static readonly DependencyProperty RadioButton1DisplayNameProperty =
                DependencyProperty.Register("OptionOneName", typeof(string), typeof(ThreeRadioUserControl), new UIPropertyMetadata(null));

        public static readonly DependencyProperty RadioButton2DisplayNameProperty =
                DependencyProperty.Register("OptionTwoName", typeof(string), typeof(ThreeRadioUserControl), new UIPropertyMetadata(null));

        public static readonly DependencyProperty RadioButton3DisplayNameProperty =
                DependencyProperty.Register("OptionThreeName", typeof(string), typeof(ThreeRadioUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Registered as "Option" with a default of 0. RadioButton_Checked reads this value to pick
        /// the matching setting entry.
        /// </summary>
        public static readonly DependencyProperty CurrentOptionProperty =
            DependencyProperty.Register("Option", typeof(int), typeof(ThreeRadioUserControl), new UIPropertyMetadata(0));

        /// <summary>
        /// The metadata default is 0, but the constructor replaces it with a local value of -1.
        /// </summary>
        public static readonly DependencyProperty DefaultOptionProperty =
            DependencyProperty.Register("DefaultOption", typeof(int), typeof(ThreeRadioUserControl), new UIPropertyMetadata(0));

        /// <summary>
        /// Assigned by the owning view and called with this control, the setting's ItemId and the
        /// selected entry's Value.
        /// </summary>
        public OnNotifyChanged OnValueChanged;

        public ThreeRadioUserControl()
        {
            InitializeComponent();
            // This local value of -1 takes precedence over the registered 0, so DefaultOption
            // reads -1 until it is assigned again.
            DefaultOption = -1;
        }

        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (OnValueChanged != null && this.Setting != null)
            {
                // Option is read at the moment Checked fires, so it must already hold the new
                // index by then. For example, Option 2 picks the first entry whose Option is 2.
                // The cast and the result of Find are used without a null check.
                ListValue value = (Setting as RadioSetting).Values.Find(x => x.Option == this.Option);

                OnValueChanged(this, Setting.ItemId, value.Value);
            }
        }
    }
}
