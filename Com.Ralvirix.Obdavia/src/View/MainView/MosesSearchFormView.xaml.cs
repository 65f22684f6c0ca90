using System.ComponentModel;
using System.Windows;
using Com.Ralvirix.Obdavia.ViewModel.MainViewModel;

namespace Com.Ralvirix.Obdavia.View.MainView
{
    /// <summary>
    /// MosesSearchFormView.xaml の相互作用ロジック: shown while the MOSES scanner reads a paper
    /// and the local media are searched.
    /// </summary>
    public partial class MosesSearchFormView : Window
    {
        public MosesSearchFormView()
        {
            InitializeComponent();
            DataContext = new MosesSearchFormViewModel();
        }

        /// <summary>Asked to stop the scan when the window is closed by the user.</summary>
        public OnRequestCancel RequestCancel { get; set; }

        /// <summary>
        /// True until the search closes the window itself (it sets false first), so a close by the
        /// user counts as a cancel.
        /// </summary>
        public bool IsCancel { get; set; } = true;

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (IsCancel)
            {
                RequestCancel?.Invoke();
            }
        }
    }
}
