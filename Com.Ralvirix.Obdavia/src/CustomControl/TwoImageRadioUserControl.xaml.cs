/*
 * A user control that shows a caption and two radio choices, each with an image path and a label,
 * and exposes them as dependency properties for XAML. It keeps the chosen index in the Option
 * dependency property. When a radio button is checked, the handler finds the RadioSetting entry
 * whose Option equals the current index and passes its Value, with the setting's ItemId, to
 * OnValueChanged. The callback fires only when both Setting and OnValueChanged are assigned, and
 * Setting should be a RadioSetting that has an entry for each option index.
 */
using log4net;
using System.Windows;
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Model.Common;

namespace Com.Ralvirix.Obdavia.CustomControl
{
    /// <summary>
    /// TwoImageRadioUserControl.xaml の相互作用ロジック
    /// </summary>
    public partial class TwoImageRadioUserControl : UserControl
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(TwoImageRadioUserControl));

        /// <summary>
        /// A plain CLR property that cannot be a binding target, so code must set it before any
        /// button is checked.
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

        /// <summary>
        /// Holds an image path as a string, and the XAML that uses it decides how it becomes an
        /// image.
        /// </summary>
        public string OptionOneImage
        {
            get { return (string)GetValue(OptionOneImageProperty); }
            set { SetValue(OptionOneImageProperty, value); }
        }
        public string OptionTwoImage
        {
            get { return (string)GetValue(OptionTwoImageProperty); }
            set { SetValue(OptionTwoImageProperty, value); }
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
        public int Option
        {
            get { return (int)GetValue(CurrentOptionProperty); }
            // Bindings and XAML go through SetValue directly, skipping this setter, so the log
            // entry appears only for assignments made in code.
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
                DependencyProperty.Register("DisplayNameWidth", typeof(int), typeof(TwoImageRadioUserControl), new UIPropertyMetadata(0));

        public static readonly DependencyProperty DisplayNameProperty =
                DependencyProperty.Register("DisplayName", typeof(string), typeof(TwoImageRadioUserControl), new UIPropertyMetadata(null));

        public static readonly DependencyProperty OptionOneImageProperty =
                DependencyProperty.Register("OptionOneImage", typeof(string), typeof(TwoImageRadioUserControl), new UIPropertyMetadata(null));

        public static readonly DependencyProperty OptionTwoImageProperty =
                DependencyProperty.Register("OptionTwoImage", typeof(string), typeof(TwoImageRadioUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// The registered names are OptionOneName and OptionTwoName, which match the wrappers but
        /// not these field names, so XAML uses the registered names.
        /// </summary>
        public static readonly DependencyProperty RadioButton1DisplayNameProperty =
                DependencyProperty.Register("OptionOneName", typeof(string), typeof(TwoImageRadioUserControl), new UIPropertyMetadata(null));

        public static readonly DependencyProperty RadioButton2DisplayNameProperty =
                DependencyProperty.Register("OptionTwoName", typeof(string), typeof(TwoImageRadioUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Registered as "Option" with a default of 0, and read by RadioButton_Checked to select
        /// the setting entry.
        /// </summary>
        public static readonly DependencyProperty CurrentOptionProperty =
            DependencyProperty.Register("Option", typeof(int), typeof(TwoImageRadioUserControl), new UIPropertyMetadata(0));

        /// <summary>
        /// Starts with a registered default of 0, which the constructor overrides.
        /// </summary>
        public static readonly DependencyProperty DefaultOptionProperty =
            DependencyProperty.Register("DefaultOption", typeof(int), typeof(TwoImageRadioUserControl), new UIPropertyMetadata(0));

        /// <summary>
        /// A delegate field, not an event, invoked with this control, Setting.ItemId and the
        /// selected entry's Value.
        /// </summary>
        public OnNotifyChanged OnValueChanged;
        
        public TwoImageRadioUserControl()
        {
            InitializeComponent();

            // The local value of -1 wins over the registered default, so DefaultOption reads -1
            // until it is reassigned.
            DefaultOption = -1;
                        
        }

        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (OnValueChanged != null && this.Setting != null)
            {
                // Find returns the first entry whose Option equals the current Option. For
                // example, Option 1 selects the entry tagged 1. Neither the cast nor the Find
                // result is checked for null before Value is read.
                ListValue value = (Setting as RadioSetting).Values.Find(x => x.Option == this.Option);

                OnValueChanged(this, Setting.ItemId, value.Value);
            }
        }
    }
}
