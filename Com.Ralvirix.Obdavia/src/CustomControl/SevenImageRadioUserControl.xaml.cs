using Com.Ralvirix.Obdavia.Model.Common;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Com.Ralvirix.Obdavia.CustomControl
{
    /// <summary>
    /// SevenImageRadioUserControl.xaml 的交互逻辑
    /// </summary>
    public partial class SevenImageRadioUserControl : UserControl
    {
        /// <summary>
        /// log instance for set log
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(SevenImageRadioUserControl));

        #region "dependance property"
        /// <summary>
        /// Display Name Dependency Property
        /// </summary>
        public static readonly DependencyProperty DisplayNameProperty =
            DependencyProperty.Register("DisplayName", typeof(String), typeof(SevenImageRadioUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Option One Name Dependency Property
        /// </summary>
        public static readonly DependencyProperty RadioButton1DisplayNameProperty =
            DependencyProperty.Register("OptionOneName", typeof(String), typeof(SevenImageRadioUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Option Two Name Dependency Property
        /// </summary>
        public static readonly DependencyProperty RadioButton2DisplayNameProperty =
            DependencyProperty.Register("OptionTwoName", typeof(String), typeof(SevenImageRadioUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Option Three Name Dependency Property
        /// </summary>
        public static readonly DependencyProperty RadioButton3DisplayNameProperty =
            DependencyProperty.Register("OptionThreeName", typeof(String), typeof(SevenImageRadioUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Option Four Name Dependency Property
        /// </summary>
        public static readonly DependencyProperty RadioButton4DisplayNameProperty =
            DependencyProperty.Register("OptionFourName", typeof(String), typeof(SevenImageRadioUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Option Five Name Dependency Property
        /// </summary>
        public static readonly DependencyProperty RadioButton5DisplayNameProperty =
           DependencyProperty.Register("OptionFiveName", typeof(String), typeof(SevenImageRadioUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Option Six Name Dependency Property
        /// </summary>
        public static readonly DependencyProperty RadioButton6DisplayNameProperty =
            DependencyProperty.Register("OptionSixName", typeof(String), typeof(SevenImageRadioUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Option Seven Name Dependency Property
        /// </summary>
        public static readonly DependencyProperty RadioButton7DisplayNameProperty =
           DependencyProperty.Register("OptionSevenName", typeof(String), typeof(SevenImageRadioUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Image Option One Dependency Property
        /// </summary>
        public static readonly DependencyProperty OptionOneImageProperty =
            DependencyProperty.Register("OptionOneImage", typeof(String), typeof(SevenImageRadioUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Image Option Two Dependency Property
        /// </summary>
        public static readonly DependencyProperty OptionTwoImageProperty =
            DependencyProperty.Register("OptionTwoImage", typeof(String), typeof(SevenImageRadioUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Image Option Three Dependency Property
        /// </summary>
        public static readonly DependencyProperty OptionThreeImageProperty =
            DependencyProperty.Register("OptionThreeImage", typeof(String), typeof(SevenImageRadioUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Image Option Four Dependency Property
        /// </summary>
        public static readonly DependencyProperty OptionFourImageProperty =
            DependencyProperty.Register("OptionFourImage", typeof(String), typeof(SevenImageRadioUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Image Option Five Dependency Property
        /// </summary>
        public static readonly DependencyProperty OptionFiveImageProperty =
           DependencyProperty.Register("OptionFiveImage", typeof(String), typeof(SevenImageRadioUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Image Option Six Dependency Property
        /// </summary>
        public static readonly DependencyProperty OptionSixImageProperty =
            DependencyProperty.Register("OptionSixImage", typeof(String), typeof(SevenImageRadioUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Image Option Seven Dependency Property
        /// </summary>
        public static readonly DependencyProperty OptionSevenImageProperty =
            DependencyProperty.Register("OptionSevenImage", typeof(String), typeof(SevenImageRadioUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Current Option Dependency Property
        /// </summary>
        public static readonly DependencyProperty CurrentOptionProperty =
            DependencyProperty.Register("Option", typeof(int), typeof(SevenImageRadioUserControl), new UIPropertyMetadata(0));

        /// <summary>
        /// Default Option Dependency Property
        /// </summary>
        public static readonly DependencyProperty DefaultOptionProperty =
            DependencyProperty.Register("DefaultOption", typeof(int), typeof(SevenImageRadioUserControl), new UIPropertyMetadata(0));
        #endregion

        /// <summary>
        /// Value Changed event callback when radio button click.
        /// </summary>
        public OnNotifyChanged OnValueChanged;

        /// <summary>
        /// Seven Image Radio Button User Control.
        /// </summary>
        public SevenImageRadioUserControl()
        {
            InitializeComponent();

            // -1 matches none of the option indexes 0 to 6.
            this.DefaultOption = -1;
        }

       

        #region "Display Attribute Properties"
        /// <summary>
        /// Display Name Display Property 
        /// </summary>
        public String DisplayName
        {
            get
            {
                return (String)this.GetValue(DisplayNameProperty);
            }
            set
            {
                this.SetValue(DisplayNameProperty, value);
            }
        }


        /// <summary>
        /// Option One Display Property 
        /// </summary>
        public String OptionOneName
        {
            get
            {
                return (String)this.GetValue(RadioButton1DisplayNameProperty);
            }
            set
            {
                this.SetValue(RadioButton1DisplayNameProperty, value);
            }
        }

        /// <summary>
        /// Option Two Display Property 
        /// </summary>
        public String OptionTwoName
        {
            get
            {
                return (String)this.GetValue(RadioButton2DisplayNameProperty);
            }
            set
            {
                this.SetValue(RadioButton2DisplayNameProperty, value);
            }
        }

        /// <summary>
        /// Option Three Display Property 
        /// </summary>
        public String OptionThreeName
        {
            get
            {
                return (String)this.GetValue(RadioButton3DisplayNameProperty);
            }
            set
            {
                this.SetValue(RadioButton3DisplayNameProperty, value);
            }
        }

        /// <summary>
        /// Option Four Display Property 
        /// </summary>
        public String OptionFourName
        {
            get
            {
                return (String)this.GetValue(RadioButton4DisplayNameProperty);
            }
            set
            {
                this.SetValue(RadioButton4DisplayNameProperty, value);
            }
        }

        /// <summary>
        /// Option Five Display Property 
        /// </summary>
        public String OptionFiveName
        {
            get
            {
                return (String)this.GetValue(RadioButton5DisplayNameProperty);
            }
            set
            {
                this.SetValue(RadioButton5DisplayNameProperty, value);
            }
        }

        /// <summary>
        /// Option Six Display Property 
        /// </summary>
        public String OptionSixName
        {
            get
            {
                return (String)this.GetValue(RadioButton6DisplayNameProperty);
            }
            set
            {
                this.SetValue(RadioButton6DisplayNameProperty, value);
            }
        }

        /// <summary>
        /// Option Seven Display Property 
        /// </summary>
        public String OptionSevenName
        {
            get
            {
                return (String)this.GetValue(RadioButton7DisplayNameProperty);
            }
            set
            {
                this.SetValue(RadioButton7DisplayNameProperty, value);
            }
        }

        /// <summary>
        /// Option One Image Property 
        /// </summary>
        public String OptionOneImage
        {
            get
            {
                return (String)this.GetValue(OptionOneImageProperty);
            }
            set
            {
                this.SetValue(OptionOneImageProperty, value);
            }
        }

        /// <summary>
        /// Option Two Image Property 
        /// </summary>
        public String OptionTwoImage
        {
            get
            {
                return (String)this.GetValue(OptionTwoImageProperty);
            }
            set
            {
                this.SetValue(OptionTwoImageProperty, value);
            }
        }

        /// <summary>
        /// Option Three Image Property 
        /// </summary>
        public String OptionThreeImage
        {
            get
            {
                return (String)this.GetValue(OptionThreeImageProperty);
            }
            set
            {
                this.SetValue(OptionThreeImageProperty, value);
            }
        }

        /// <summary>
        /// Option Four Image Property 
        /// </summary>
        public String OptionFourImage
        {
            get
            {
                return (String)this.GetValue(OptionFourImageProperty);
            }
            set
            {
                this.SetValue(OptionFourImageProperty, value);
            }
        }

        /// <summary>
        /// Option Five Image Property 
        /// </summary>
        public String OptionFiveImage
        {
            get
            {
                return (String)this.GetValue(OptionFiveImageProperty);
            }
            set
            {
                this.SetValue(OptionFiveImageProperty, value);
            }
        }

        /// <summary>
        /// Option Six Image Property 
        /// </summary>
        public String OptionSixImage
        {
            get
            {
                return (String)this.GetValue(OptionSixImageProperty);
            }
            set
            {
                this.SetValue(OptionSixImageProperty, value);
            }
        }

        /// <summary>
        /// Option Seven Image Property 
        /// </summary>
        public String OptionSevenImage
        {
            get
            {
                return (String)this.GetValue(OptionSevenImageProperty);
            }
            set
            {
                this.SetValue(OptionSevenImageProperty, value);
            }
        }

        /// <summary>
        /// Current Option Property 
        /// </summary>
        public int Option
        {
            get
            {
                return (int)this.GetValue(CurrentOptionProperty);
            }
            set
            {
                // Option is a zero-based index into the seven radio buttons, set through the
                // IsChecked binding on each button.
                this.SetValue(CurrentOptionProperty, value);

                // Logged only when a display name is set.
                if (!String.IsNullOrEmpty(this.DisplayName))
                {
                    log.Info(this.DisplayName + ": " + value);
                }
            }
        }

        /// <summary>
        /// Seven Image Radio Button Setting instance
        /// </summary>
        public Model.Common.SettingBase Setting { get; set; }

        /// <summary>
        /// Default Option Property 
        /// </summary>
        public int DefaultOption
        {
            get
            {
                return (int)this.GetValue(DefaultOptionProperty);
            }
            set
            {
                this.SetValue(DefaultOptionProperty, value);
            }
        }
        #endregion

        /// <summary>
        /// Radio button value Changed process.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event data</param>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // The owner is told only when both a callback and a setting are attached.
            if (this.OnValueChanged != null && this.Setting != null)
            {
                // ScreenOrder is one-based while Option is zero-based, hence the +1; for example
                // the third button, Option 2, matches ScreenOrder 3. Setting must be a
                // RadioSetting with a matching entry.
                var value = (this.Setting as RadioSetting).Values.Find(x => x.ScreenOrder == this.Option + 1);
                // The owner receives the setting value for the chosen entry, not the button index.
                OnValueChanged(this, Setting.ItemId, value.Value);
            }
        }
    }
}
