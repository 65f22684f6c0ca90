using System;
using System.Windows;
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Model.Common;
using log4net;

namespace Com.Ralvirix.Obdavia.CustomControl
{
    /// <summary>
    /// Interaction logic for TwoRadioUserControl.xaml
    /// </summary>
    public partial class TwoRadioUserControl : UserControl
    {
        /// <summary>
        /// Define Log instance.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(TwoRadioUserControl));

        /// <summary>
        /// bind setting
        /// </summary>
        public OnNotifyChanged OnValueChanged;

        /// <summary>
        /// item setting
        /// </summary>
        public SettingBase Setting { get; set; }

        /// <summary>
        /// display name width
        /// </summary>
        public static readonly DependencyProperty DisplayNameWidthProperty =
            DependencyProperty.Register("DisplayNameWidth", typeof(Int32), typeof(TwoRadioUserControl));
        
        /// <summary>
        /// display name
        /// </summary>
        public static readonly DependencyProperty DisplayNameProperty =
            DependencyProperty.Register("DisplayName", typeof(String), typeof(TwoRadioUserControl));

        /// <summary>
        /// radio button1 display name
        /// </summary>
        public static readonly DependencyProperty RadioButton1DisplayNameProperty =
            DependencyProperty.Register("OptionOneName", typeof(String), typeof(TwoRadioUserControl));

        /// <summary>
        /// radio button2 display name
        /// </summary>
        public static readonly DependencyProperty RadioButton2DisplayNameProperty =
            DependencyProperty.Register("OptionTwoName", typeof(String), typeof(TwoRadioUserControl));

        /// <summary>
        /// current option value;
        /// </summary>
        public static readonly DependencyProperty CurrentOptionProperty =
            DependencyProperty.Register("Option", typeof(Int32), typeof(TwoRadioUserControl));


        /// <summary>
        /// default option value;
        /// </summary>
        public static readonly DependencyProperty DefaultOptionProperty =
            DependencyProperty.Register("DefaultOption", typeof(Int32), typeof(TwoRadioUserControl));

        /// <summary>
        /// display name width
        /// the unit is px
        /// </summary>
        public int DisplayNameWidth
        {
            get
            {
                // The registered default is 0. The number is a count of pixels, and nothing here
                // checks it for range.
                return (int)GetValue(DisplayNameWidthProperty);
            }
            set
            {
                SetValue(DisplayNameWidthProperty, value);
            }
        }

        /// <summary>
        /// display name
        /// </summary>
        public String DisplayName
        {
            get
            {
                return (String)GetValue(DisplayNameProperty);
            }
            set
            {
                SetValue(DisplayNameProperty, value);
            }
        }

        /// <summary>
        /// radio button1 display name
        /// </summary>
        public String OptionOneName
        {
            get
            {
                return (String)GetValue(RadioButton1DisplayNameProperty);
            }
            set
            {
                SetValue(RadioButton1DisplayNameProperty, value);
            }
        }

        /// <summary>
        /// radio button2 display name
        /// </summary>
        public String OptionTwoName
        {
            get
            {
                return (String)GetValue(RadioButton2DisplayNameProperty);
            }
            set
            {
                SetValue(RadioButton2DisplayNameProperty, value);
            }
        }
        
        /// <summary>
        /// current option value
        /// </summary>
        public int Option
        {
            get
            {
                return (int)GetValue(CurrentOptionProperty);
            }
            set
            {
                // Bindings set the property without going through this setter, so the log line
                // below only covers assignments made from code.
                SetValue(CurrentOptionProperty, value);
                if (!string.IsNullOrEmpty(DisplayName))
                {
                    log.Info(DisplayName + ": " + value);
                }
            }
        }

        /// <summary>
        /// default option value
        /// </summary>
        public int DefaultOption
        {
            get
            {
                return (int)GetValue(DefaultOptionProperty);
            }
            set
            {
                SetValue(DefaultOptionProperty, value);
            }

        }

        /// <summary>
        /// Initialize Instance.
        /// </summary>
        public TwoRadioUserControl()
        {
            InitializeComponent();
            // -1 replaces the registered default of 0, so an unset default is not mistaken for a
            // choice of Option 0.
            DefaultOption = -1;
        }

        /// <summary>
        /// radio button check change event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // As in the six-option control, changes are only reported once both the listener and
            // the setting have been supplied.
            if (null != OnValueChanged && null != Setting)
            {
                // Unlike the six-option control, entries are matched on their own Option field,
                // compared directly with this control's Option with no offset. Setting must be a
                // RadioSetting whose Values contain an entry with that Option, and Option must
                // already reflect the newly checked button when this runs.
                ListValue selected = (Setting as RadioSetting).Values.Find(x => x.Option == this.Option);
                // The setting's stored value is what gets reported, not the Option number itself.
                OnValueChanged(this, Setting.ItemId, selected.Value);
            }

            return;
        }
    }
}
