/*
 * Backs a three-option radio group in which each option has a label and an image path, exposed
 * with the title, selected index and default index as WPF dependency properties for XAML binding.
 * The selected index lives in Option. When a radio button is checked, the handler finds the entry
 * with that index among the values of Setting and reports its value, with Setting.ItemId, through
 * OnValueChanged. Setting and the delegate are assigned from code, and the handler does nothing
 * until both are present.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using log4net;
using Com.Ralvirix.Obdavia.Model.Common;

namespace Com.Ralvirix.Obdavia.CustomControl
{
    /// <summary>
    /// ThreeImageRadioUserControl.xaml の相互作用ロジック
    /// </summary>
    public partial class ThreeImageRadioUserControl : UserControl
    {
        /// <summary>
        /// Static logger shared by all instances; it records only Option assignments made through
        /// the CLR setter.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(ThreeImageRadioUserControl));

        public ThreeImageRadioUserControl()
        {
            InitializeComponent();
            // Overrides the registered default of 0 with a local value, so each new control starts
            // with DefaultOption at -1.
            DefaultOption = -1;
        }

        public static readonly DependencyProperty DisplayNameProperty =
            DependencyProperty.Register("DisplayName", typeof(string), typeof(ThreeImageRadioUserControl), new UIPropertyMetadata(null));
        /// <summary>
        /// The image properties are typed as string and hold paths, and nothing in this class loads
        /// or converts them. They default to null, so an option has no image until one is assigned.
        /// </summary>
        public static readonly DependencyProperty OptionOneImageProperty =
            DependencyProperty.Register("OptionOneImage", typeof(string), typeof(ThreeImageRadioUserControl), new UIPropertyMetadata(null));
        public static readonly DependencyProperty OptionTwoImageProperty =
            DependencyProperty.Register("OptionTwoImage", typeof(string), typeof(ThreeImageRadioUserControl), new UIPropertyMetadata(null));
        public static readonly DependencyProperty OptionThreeImageProperty =
            DependencyProperty.Register("OptionThreeImage", typeof(string), typeof(ThreeImageRadioUserControl), new UIPropertyMetadata(null));
        /// <summary>
        /// Bindings use the registered names OptionOneName to OptionThreeName; the field names
        /// differ, but each registered name matches its CLR wrapper.
        /// </summary>
        public static readonly DependencyProperty RadioButton1DisplayNameProperty =
            DependencyProperty.Register("OptionOneName", typeof(string), typeof(ThreeImageRadioUserControl), new UIPropertyMetadata(null));
        public static readonly DependencyProperty RadioButton2DisplayNameProperty =
            DependencyProperty.Register("OptionTwoName", typeof(string), typeof(ThreeImageRadioUserControl), new UIPropertyMetadata(null));
        public static readonly DependencyProperty RadioButton3DisplayNameProperty =
            DependencyProperty.Register("OptionThreeName", typeof(string), typeof(ThreeImageRadioUserControl), new UIPropertyMetadata(null));
        /// <summary>
        /// The defaults are 0, not null: WPF rejects a null default for a value type when this
        /// field is first initialized.
        /// </summary>
        public static readonly DependencyProperty CurrentOptionProperty =
            DependencyProperty.Register("Option", typeof(int), typeof(ThreeImageRadioUserControl), new UIPropertyMetadata(0));
        public static readonly DependencyProperty DefaultOptionProperty =
            DependencyProperty.Register("DefaultOption", typeof(int), typeof(ThreeImageRadioUserControl), new UIPropertyMetadata(0));

        /// <summary>
        /// Plain CLR property, not a dependency property, so it cannot be bound in XAML and has to
        /// be set from code before the checked handler can report anything.
        /// </summary>
        public SettingBase Setting { get; set; }

        public string DisplayName
        {
            get { return (string)GetValue(DisplayNameProperty); }
            set { SetValue(DisplayNameProperty, value); }
        }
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
        public string OptionThreeImage
        {
            get { return (string)GetValue(OptionThreeImageProperty); }
            set { SetValue(OptionThreeImageProperty, value); }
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

        /// <summary>
        /// WPF bindings and styles call SetValue directly and bypass this setter, so the log entry
        /// is written only for assignments made in code while DisplayName is non-empty.
        /// </summary>
        public int Option
        {
            get { return (int)GetValue(CurrentOptionProperty); }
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

        /// <summary>
        /// Public delegate field rather than an event: a later assignment with = drops the earlier
        /// handler.
        /// </summary>
        public OnNotifyChanged OnValueChanged;
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (OnValueChanged != null && Setting != null)
            {
                // Looks up by the current Option. With values carrying Option 0, 1 and 2 and
                // Option = 1, the second entry is chosen and its Value is sent with ItemId. This
                // requires Setting to be a RadioSetting whose Values is a List<ListValue>.
                ListValue targetValue = ((this.Setting as RadioSetting).Values as List<ListValue>).Find(x => x.Option == this.Option);
                OnValueChanged(this, this.Setting.ItemId, targetValue.Value);
            }
        }
    }
}
