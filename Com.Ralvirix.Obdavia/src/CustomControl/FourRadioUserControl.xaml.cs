/*
 * Backs a four-option radio group whose title, option labels, selected index and default index are
 * WPF dependency properties, so XAML can bind them. The selected index lives in Option. When a
 * radio button is checked, the handler looks that index up in the values of Setting and passes the
 * matching value, with Setting.ItemId, to the OnValueChanged delegate. Setting and OnValueChanged
 * are plain members assigned from code, and nothing is reported until both are set.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using log4net;
using Com.Ralvirix.Obdavia.Model.Common;

namespace Com.Ralvirix.Obdavia.CustomControl
{
    /// <summary>
    /// FourRadioUserControl.xaml の相互作用ロジック
    /// </summary>
    public partial class FourRadioUserControl : UserControl
    {
        /// <summary>
        /// One logger shared by every instance of this control, used only to record Option
        /// assignments.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(FourRadioUserControl));

        public FourRadioUserControl()
        {
            InitializeComponent();
            // A local value set here overrides the registered default of 0 for this instance, so a
            // new control reads DefaultOption as -1 until something assigns it.
            DefaultOption = -1;
        }

        public static readonly DependencyProperty DisplayNameProperty =
            DependencyProperty.Register("DisplayName", typeof(string), typeof(FourRadioUserControl), new UIPropertyMetadata(null));
        /// <summary>
        /// XAML and bindings use the registered names OptionOneName to OptionFourName, not these
        /// field names, and each registered name matches its CLR wrapper below.
        /// </summary>
        public static readonly DependencyProperty RadioButton1DisplayNameProperty =
            DependencyProperty.Register("OptionOneName", typeof(string), typeof(FourRadioUserControl), new UIPropertyMetadata(null));
        public static readonly DependencyProperty RadioButton2DisplayNameProperty =
            DependencyProperty.Register("OptionTwoName", typeof(string), typeof(FourRadioUserControl), new UIPropertyMetadata(null));
        public static readonly DependencyProperty RadioButton3DisplayNameProperty =
            DependencyProperty.Register("OptionThreeName", typeof(string), typeof(FourRadioUserControl), new UIPropertyMetadata(null));
        public static readonly DependencyProperty RadioButton4DisplayNameProperty =
            DependencyProperty.Register("OptionFourName", typeof(string), typeof(FourRadioUserControl), new UIPropertyMetadata(null));
        /// <summary>
        /// The defaults are 0, as in the three-option control: WPF rejects a null default for an int
        /// property.
        /// </summary>
        public static readonly DependencyProperty CurrentOptionProperty =
            DependencyProperty.Register("Option", typeof(int), typeof(FourRadioUserControl), new UIPropertyMetadata(0));
        public static readonly DependencyProperty DefaultOptionProperty =
            DependencyProperty.Register("DefaultOption", typeof(int), typeof(FourRadioUserControl), new UIPropertyMetadata(0));

        public SettingBase Setting { get; set; }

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

        public string OptionFourName
        {
            get { return (string)GetValue(RadioButton4DisplayNameProperty); }
            set { SetValue(RadioButton4DisplayNameProperty, value); }
        }

        /// <summary>
        /// Bindings and styles write the dependency property directly and skip this setter, so the
        /// log line only appears when code assigns Option through this property, and only if
        /// DisplayName is set.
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
        /// A public delegate field, not an event, so assigning it with = replaces any earlier
        /// handler.
        /// </summary>
        public OnNotifyChanged OnValueChanged;
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (OnValueChanged != null && Setting != null)
            {
                // Matches on the current Option. With Option = 2, the entry whose Option is 2 is
                // found and its Value is passed on. Setting has to be a RadioSetting whose Values
                // is a List<ListValue>.
                ListValue targetValue = ((this.Setting as RadioSetting).Values as List<ListValue>).Find(x => x.Option == this.Option);
                OnValueChanged(this, this.Setting.ItemId, targetValue.Value);
            }
        }
    }
}
