/*
 * Opens a version dialog whose text is the name and version of the running assembly, and closes it
 * on OK.
 */
using System.Reflection;
using System.Windows;

namespace Com.Ralvirix.Obdavia.View.MainView
{
    /// <summary>
    /// AboutVersion.xaml の相互作用ロジック: the version of the application.
    /// </summary>
    public partial class AboutVersion : Window
    {
        public AboutVersion()
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            txtVersion.Text = string.Format("{0} {1}", assembly.GetName().Name, assembly.GetName().Version);
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
