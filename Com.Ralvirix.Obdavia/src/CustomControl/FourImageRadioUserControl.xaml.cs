/*
 * Presents a setting as a four-way choice, with dependency properties for a caption, four image
 * paths, four option names, the selected option number and a default option. When a radio button
 * is checked, the handler looks up the entry in the attached RadioSetting's Values list whose
 * Option equals the current Option. It reports that entry's Value, tagged with Setting.ItemId,
 * through the OnValueChanged delegate. Setting and OnValueChanged are public members assigned by
 * the owner, and nothing is reported until both are set.
 */
using log4net;
using System.Windows;
using System.Windows.Controls;

namespace Com.Ralvirix.Obdavia.CustomControl
{
    /// <summary>
    /// Interaction logic for FourImageRadioUserControl.xaml
    /// </summary>
    public partial class FourImageRadioUserControl : UserControl
    {
        #region :	Parameter Declaration		:

        /// <summary>
        /// Defines logger
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(FourImageRadioUserControl));

        /// <summary>
        /// DisplayName
        /// </summary>
            public static readonly DependencyProperty DisplayNameProperty = DependencyProperty.Register("DisplayName",
                typeof(string), typeof(FourImageRadioUserControl), new UIPropertyMetadata(null));
        /// <summary>
        /// OptionOneImage
        /// </summary>
        public static readonly DependencyProperty OptionOneImageProperty = DependencyProperty.Register("OptionOneImage",
            typeof(string), typeof(FourImageRadioUserControl), new UIPropertyMetadata(null));
        /// <summary>
        /// OptionTwoImage
        /// </summary>
        public static readonly DependencyProperty OptionTwoImageProperty = DependencyProperty.Register("OptionTwoImage",
            typeof(string), typeof(FourImageRadioUserControl), new UIPropertyMetadata(null));
        /// <summary>
        /// OptionThreeImage
        /// </summary>
        public static readonly DependencyProperty OptionThreeImageProperty = DependencyProperty.Register("OptionThreeImage",
            typeof(string), typeof(FourImageRadioUserControl), new UIPropertyMetadata(null));
        /// <summary>
        /// OptionFourImage
        /// </summary>
        public static readonly DependencyProperty OptionFourImageProperty = DependencyProperty.Register("OptionFourImage",
            typeof(string), typeof(FourImageRadioUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// RadioButton1DisplayName
        /// </summary>
            public static readonly DependencyProperty RadioButton1DisplayNameProperty = DependencyProperty.Register("OptionOneName",
                typeof(string), typeof(FourImageRadioUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// RadioButton2DisplayName
        /// </summary>
            public static readonly DependencyProperty RadioButton2DisplayNameProperty = DependencyProperty.Register("OptionTwoName",
                typeof(string), typeof(FourImageRadioUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// RadioButton3DisplayName
        /// </summary>
            public static readonly DependencyProperty RadioButton3DisplayNameProperty = DependencyProperty.Register("OptionThreeName",
                typeof(string), typeof(FourImageRadioUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// RadioButton4DisplayName
        /// </summary>
            public static readonly DependencyProperty RadioButton4DisplayNameProperty = DependencyProperty.Register("OptionFourName",
                typeof(string), typeof(FourImageRadioUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// CurrentOption
        /// </summary>
        public static readonly DependencyProperty CurrentOptionProperty = DependencyProperty.Register("Option",
            typeof(int), typeof(FourImageRadioUserControl), new UIPropertyMetadata(0));
        
        /// <summary>
        /// DefaultOption
        /// </summary>
            public static readonly DependencyProperty DefaultOptionProperty = DependencyProperty.Register("DefaultOption",
                typeof(int), typeof(FourImageRadioUserControl), new UIPropertyMetadata(0));
        /// <summary>
        /// Option changed notification
        /// </summary>
        public OnNotifyChanged OnValueChanged;
        #endregion

        #region Getter/Setter

        /// <summary>
        /// Gets or sets Setting
        /// </summary>
        public Model.Common.SettingBase Setting { get; set; }
        /// <summary>
        /// Gets or sets DisplayName
        /// </summary>
        public string DisplayName
        {
            // DisplayName also switches logging on: Option's setter writes a log line only when
            // this string is non-empty.
            get { return (string)GetValue(DisplayNameProperty); }
            set { SetValue(DisplayNameProperty, value); }
        }
        /// <summary>
        /// Gets or sets OptionOneImage
        /// </summary>
        public string OptionOneImage
        {
            // The four image properties hold plain strings rather than ImageSource objects, and
            // each starts as null from its metadata default.
            get { return (string)GetValue(OptionOneImageProperty); }
            set { SetValue(OptionOneImageProperty, value); }
        }
        /// <summary>
        /// Gets or sets OptionTwoImage
        /// </summary>
        public string OptionTwoImage
        {
            get { return (string)GetValue(OptionTwoImageProperty); }
            set { SetValue(OptionTwoImageProperty, value); }
        }
        /// <summary>
        /// Gets or sets OptionThreeImage
        /// </summary>
        public string OptionThreeImage
        {
            get { return (string)GetValue(OptionThreeImageProperty); }
            set { SetValue(OptionThreeImageProperty, value); }
        }
        /// <summary>
        /// Gets or sets OptionFourImage
        /// </summary>
        public string OptionFourImage
        {
            get { return (string)GetValue(OptionFourImageProperty); }
            set { SetValue(OptionFourImageProperty, value); }
        }

        /// <summary>
        ///  Gets or sets RadioButton1DisplayName
        /// </summary>
        public string OptionOneName
        {
            // Each name property is registered under its CLR name (OptionOneName and so on) rather
            // than under its field name, so XAML and bindings must refer to it as OptionOneName.
            get { return (string)GetValue(RadioButton1DisplayNameProperty); }
            set { SetValue(RadioButton1DisplayNameProperty, value); }
        }
        /// <summary>
        ///  Gets or sets RadioButton2DisplayName
        /// </summary>
        public string OptionTwoName
        {
            get { return (string)GetValue(RadioButton2DisplayNameProperty); }
            set { SetValue(RadioButton2DisplayNameProperty, value); }
        }
        /// <summary>
        ///  Gets or sets RadioButton3DisplayName
        /// </summary>
        public string OptionThreeName
        {
            get { return (string)GetValue(RadioButton3DisplayNameProperty); }
            set { SetValue(RadioButton3DisplayNameProperty, value); }
        }
        /// <summary>
        ///  Gets or sets RadioButton4DisplayName
        /// </summary>
        public string OptionFourName
        {
            get { return (string)GetValue(RadioButton4DisplayNameProperty); }
            set { SetValue(RadioButton4DisplayNameProperty, value); }
        }

        /// <summary>
        /// Gets or sets CurrentOption
        /// </summary>
        public int Option
        {
            // Registered as "Option", matching this wrapper, with a metadata default of 0.
            // RadioButton_Checked reads this value to pick the list entry, so it has to hold the
            // new choice by the time the Checked event fires.
            get { return (int)GetValue(CurrentOptionProperty); }
            set {
                // WPF bindings and styles write through SetValue directly and skip this CLR
                // setter, so the log line below appears only when code assigns Option through the
                // property.
                SetValue(CurrentOptionProperty, value);
                if (!string.IsNullOrEmpty(DisplayName))
                {
                    // For example, with DisplayName "Mode" and value 2, this writes "Mode: 2" at
                    // Info level.
                    log.Info(DisplayName + ": " + value);
                }
            }
        }
        /// <summary>
        /// Gets or sets DefaultOption
        /// </summary>
        public int DefaultOption
        {
            // DefaultOption is kept apart from Option, and nothing in this file copies one into
            // the other.
            get { return (int)GetValue(DefaultOptionProperty); }
            set { SetValue(DefaultOptionProperty, value); }
        }

        #endregion

        #region :	Constructor & Destructor 	:

        /// <summary>
        /// Constructor of class FourImageRadioUserControl
        /// </summary>
        public FourImageRadioUserControl()
        {
            InitializeComponent();

            // This replaces the metadata default of 0 for each new instance, so a fresh control
            // reports -1 until its owner sets DefaultOption.
            DefaultOption = -1;
        }

        #endregion

        /// <summary>
        /// Handles the Checked event by mapping the current option number to a value from the
        /// setting's list and passing it to the listener.
        /// </summary>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Both are needed: without a delegate there is no one to notify, and without Setting
            // there is neither a value list nor an ItemId to report.
            if (OnValueChanged != null && Setting != null)
            {
                // Setting is treated as a RadioSetting, and Find returns the first entry whose
                // Option equals the control's current Option. For example, with entries {Option 1,
                // Value 10} and {Option 2, Value 20} and Option set to 2, the second entry is
                // found and 20 is reported.
                var listValue = (Setting as Model.Common.RadioSetting).Values.Find(x => x.Option == Option);
                // The listener receives this control, the setting's ItemId rather than the
                // control's option number, and the matched entry's Value.
                OnValueChanged(this, Setting.ItemId, listValue.Value);
            }
        }
    }
}
