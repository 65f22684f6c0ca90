using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using System.Windows;

namespace Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting.DetailSetting
{
    /// <summary>
    /// T2 Tray Detailed Setting window class.
    /// </summary>
    public partial class T2DetailView : Window
    {
        /// <summary>
        /// Private, so instances come only from ShowDialog. InitializeComponent must come before
        /// the view model, whose constructor writes into the named sliders.
        /// </summary>
        private T2DetailView(Window parent, Media media, InputTrayInfoType inputTrayType)
        {
            InitializeComponent();
            DataContext = new T2DetailViewViewModel(this, media, inputTrayType);
            Owner = parent;
        }

        /// <summary>
        /// Display modal window.
        /// </summary>
        /// <param name="parent">Owned window</param>
        /// <param name="media">Media</param>
        /// <param name="inputTrayType">Tray type</param>
        /// <returns>Processing result. True(Setting value change)/false(Cancellation).</returns>
        public static bool ShowDialog(Window parent, Media media, InputTrayInfoType inputTrayType)
        {
            T2DetailView window = new T2DetailView(parent, media, inputTrayType);
            window.ShowDialog();
            // True only when OK set DialogResult; closing the window any other way gives false.
            return (bool)window.DialogResult;
        }
    }
}
