/*
 * Shows a modal window for a custom media item. Its view model is built from the window and the
 * media, and the window is owned by the caller's window.
 */
using System.Windows;

namespace Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting.DetailSetting
{
    /// <summary>
    /// A2DetailView.xaml に対する相互作用ロジック
    /// </summary>
    public partial class A2DetailView : Window
    {
        private A2DetailView(Window parent, Model.Media.CustomMedia media)
        {
            InitializeComponent();
            DataContext = new A2DetailViewModel(this, media);
            Owner = parent;
        }

        /// <summary>
        /// ダイアログの表示
        /// </summary>
        /// <param name="parent">親Window</param>
        public static bool ShowDialog(Window parent, Model.Media.CustomMedia media)
        {
            A2DetailView dlg = new A2DetailView(parent, media);
            dlg.ShowDialog();
            // The result is read from DialogResult after the modal call returns.
            return dlg.DialogResult.Value;
        }
    }
}
