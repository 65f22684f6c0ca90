using Com.Ralvirix.Obdavia.Model.Media;
using System.Windows;


namespace Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting.DetailSetting
{
    /// <summary>
    /// A1(A3 Tray/Duplex Unit) Detailed Setting window class.
    /// </summary>
    public partial class A1DetailView : Window
    {
        /// <summary>
        /// Private, so the window opens only through ShowDialog. InitializeComponent runs first
        /// because the view model fills the named sliders.
        /// </summary>
        private A1DetailView(Window parent, Media media)
        {
            InitializeComponent();
            DataContext = new A1DetailViewViewModel(this, media);
            Owner = parent;
        }

        /// <summary>
        /// Display modal window.
        /// </summary>
        /// <param name="parent">Owned window</param>
        /// <param name="media">Media</param>
        /// <returns>Processing result. True(Setting value change)/false(Cancellation).</returns>
        public static bool ShowDialog(Window parent, Media media)
        {
            A1DetailView window = new A1DetailView(parent, media);
            window.ShowDialog();
            // Only the OK command sets DialogResult true; any other close gives false.
            return (bool)window.DialogResult;
        }
    }
}
