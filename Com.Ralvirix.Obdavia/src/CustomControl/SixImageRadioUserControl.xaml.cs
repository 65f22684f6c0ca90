using System;
using System.Windows;
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Model.Common;
using log4net;

namespace Com.Ralvirix.Obdavia.CustomControl
{
    /// <summary>
    /// SixImageRadioUserControl.xaml 的交互逻辑
    /// </summary>
    public partial class SixImageRadioUserControl : UserControl
    {
        /// <summary>
        /// Define Log instance.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(SixImageRadioUserControl));

        /// <summary>
        /// bind setting
        /// </summary>
        public OnNotifyChanged OnValueChanged;

        /// <summary>
        /// item setting
        /// </summary>
        public SettingBase Setting { get; set; }

        /// <summary>
        /// display name
        /// </summary>
        public static readonly DependencyProperty DisplayNameProperty =
            DependencyProperty.Register("DisplayName", typeof(string), typeof(SixImageRadioUserControl));

        /// <summary>
        /// radio button1 display name
        /// </summary>
        public static readonly DependencyProperty RadioButton1DisplayNameProperty =
            DependencyProperty.Register("OptionOneName", typeof(string), typeof(SixImageRadioUserControl));

        /// <summary>
        /// radio button2 display name
        /// </summary>
        public static readonly DependencyProperty RadioButton2DisplayNameProperty =
            DependencyProperty.Register("OptionTwoName", typeof(string), typeof(SixImageRadioUserControl));

        /// <summary>
        /// radio button3 display name
        /// </summary>
        public static readonly DependencyProperty RadioButton3DisplayNameProperty =
            DependencyProperty.Register("OptionThreeName", typeof(string), typeof(SixImageRadioUserControl));

        /// <summary>
        /// radio button4 display name
        /// </summary>
        public static readonly DependencyProperty RadioButton4DisplayNameProperty =
            DependencyProperty.Register("OptionFourName", typeof(string), typeof(SixImageRadioUserControl));

        /// <summary>
        /// radio button5 display name
        /// </summary>
        public static readonly DependencyProperty RadioButton5DisplayNameProperty =
            DependencyProperty.Register("OptionFiveName", typeof(string), typeof(SixImageRadioUserControl));

        /// <summary>
        /// radio button6 display name
        /// </summary>
        public static readonly DependencyProperty RadioButton6DisplayNameProperty =
            DependencyProperty.Register("OptionSixName", typeof(string), typeof(SixImageRadioUserControl));

        /// <summary>
        /// radio button1 image path
        /// </summary>
        public static readonly DependencyProperty OptionOneImageProperty =
            DependencyProperty.Register("OptionOneImage", typeof(string), typeof(SixImageRadioUserControl));

        /// <summary>
        /// radio button2 image path
        /// </summary>
        public static readonly DependencyProperty OptionTwoImageProperty =
            DependencyProperty.Register("OptionTwoImage", typeof(string), typeof(SixImageRadioUserControl));

        /// <summary>
        /// radio button3 image path
        /// </summary>
        public static readonly DependencyProperty OptionThreeImageProperty =
            DependencyProperty.Register("OptionThreeImage", typeof(string), typeof(SixImageRadioUserControl));

        /// <summary>
        /// radio button4 image path
        /// </summary>
        public static readonly DependencyProperty OptionFourImageProperty =
            DependencyProperty.Register("OptionFourImage", typeof(string), typeof(SixImageRadioUserControl));

        /// <summary>
        /// radio button5 image path
        /// </summary>
        public static readonly DependencyProperty OptionFiveImageProperty =
            DependencyProperty.Register("OptionFiveImage", typeof(string), typeof(SixImageRadioUserControl));

        /// <summary>
        /// radio button6 image path
        /// </summary>
        public static readonly DependencyProperty OptionSixImageProperty =
            DependencyProperty.Register("OptionSixImage", typeof(string), typeof(SixImageRadioUserControl));

        /// <summary>
        /// current option value;
        /// </summary>
        public static readonly DependencyProperty CurrentOptionProperty =
            DependencyProperty.Register("Option", typeof(Int32), typeof(SixImageRadioUserControl));


        /// <summary>
        /// default option value;
        /// </summary>
        public static readonly DependencyProperty DefaultOptionProperty =
            DependencyProperty.Register("DefaultOption", typeof(Int32), typeof(SixImageRadioUserControl));
        
        /// <summary>
        /// display name
        /// </summary>
        public String DisplayName
        {
            get
            {
                // Each wrapper only forwards to its dependency property. For XAML binding, the
                // name each property was registered under must stay equal to the wrapper's name,
                // for example "OptionOneName" for RadioButton1DisplayNameProperty.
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
        /// radio button3 display name
        /// </summary>
        public String OptionThreeName
        {
            get
            {
                return (String)GetValue(RadioButton3DisplayNameProperty);
            }
            set
            {
                SetValue(RadioButton3DisplayNameProperty, value);
            }
        }

        /// <summary>
        /// radio button4 display name
        /// </summary>
        public String OptionFourName
        {
            get
            {
                return (String)GetValue(RadioButton4DisplayNameProperty);
            }
            set
            {
                SetValue(RadioButton4DisplayNameProperty, value);
            }
        }

        /// <summary>
        /// radio button5 display name
        /// </summary>
        public String OptionFiveName
        {
            get
            {
                return (String)GetValue(RadioButton5DisplayNameProperty);
            }
            set
            {
                SetValue(RadioButton5DisplayNameProperty, value);
            }
        }

        /// <summary>
        /// radio button6 display name
        /// </summary>
        public String OptionSixName
        {
            get
            {
                return (String)GetValue(RadioButton6DisplayNameProperty);
            }
            set
            {
                SetValue(RadioButton6DisplayNameProperty, value);
            }
        }

        /// <summary>
        /// radio button1 image path
        /// </summary>
        public String OptionOneImage
        {
            get
            {
                // Image paths are kept as plain strings; turning them into pictures is left to the
                // XAML that binds to them.
                return (String)GetValue(OptionOneImageProperty);
            }
            set
            {
                SetValue(OptionOneImageProperty, value);
            }
        }


        /// <summary>
        /// radio button2 image path
        /// </summary>
        public String OptionTwoImage
        {
            get
            {
                return (String)GetValue(OptionTwoImageProperty);
            }
            set
            {
                SetValue(OptionTwoImageProperty, value);
            }
        }


        /// <summary>
        /// radio button3 image path
        /// </summary>
        public String OptionThreeImage
        {
            get
            {
                return (String)GetValue(OptionThreeImageProperty);
            }
            set
            {
                SetValue(OptionThreeImageProperty, value);
            }
        }

        /// <summary>
        /// radio button4 image path
        /// </summary>
        public String OptionFourImage
        {
            get
            {
                return (String)GetValue(OptionFourImageProperty);
            }
            set
            {
                SetValue(OptionFourImageProperty, value);
            }
        }


        /// <summary>
        /// radio button5 image path
        /// </summary>
        public String OptionFiveImage
        {
            get
            {
                return (String)GetValue(OptionFiveImageProperty);
            }
            set
            {
                SetValue(OptionFiveImageProperty, value);
            }
        }


        /// <summary>
        /// radio button6 image path
        /// </summary>
        public String OptionSixImage
        {
            get
            {
                return (String)GetValue(OptionSixImageProperty);
            }
            set
            {
                SetValue(OptionSixImageProperty, value);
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
                // WPF bindings and styles call SetValue directly and skip this wrapper, so the log
                // line below is written only when Option is assigned from code.
                SetValue(CurrentOptionProperty, value);
                // The log entry is keyed by DisplayName, so controls without a name make no log
                // entry at all.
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
                // This is a separate value from Option; nothing here copies it into Option, so a
                // default only takes effect where the host applies it.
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
        public SixImageRadioUserControl()
        {
            InitializeComponent();
            // The registered default for an Int32 dependency property is 0, which is a real choice
            // (the first picture). Setting -1 here keeps "no default given" apart from "first
            // option is the default".
            DefaultOption = -1;
        }

        /// <summary>
        /// radio button check change event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Nothing is reported until both a listener and a setting are attached, so checks
            // raised while the XAML first loads, before the host wires these up, are silently
            // dropped.
            if (null != OnValueChanged && null != Setting)
            {
                // The value is looked up from Option, not from the sender, so Option must already
                // hold the new choice when Checked fires. Option is zero-based here while
                // ScreenOrder starts at one: Option 0 selects the entry with ScreenOrder 1, and
                // Option 5 selects ScreenOrder 6. Setting must be a RadioSetting whose Values
                // contain that ScreenOrder for the lookup to yield an entry.
                ListValue selected = (Setting as RadioSetting).Values.Find(x => x.ScreenOrder == (this.Option + 1));
                // The listener receives the setting's stored value for the chosen entry, not the
                // on-screen index, so reordering entries on screen does not change what is
                // reported.
                OnValueChanged(this, Setting.ItemId, selected.Value);
            }

            return;
        }
    }
}
