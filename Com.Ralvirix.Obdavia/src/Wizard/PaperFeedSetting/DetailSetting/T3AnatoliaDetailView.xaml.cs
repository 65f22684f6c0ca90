/*
 * Page code-behind that builds its view model from the given media and makes it the page's binding
 * source.
 */
using System.Windows;
using System.Windows.Controls;

using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting.DetailSetting;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Model;

namespace Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting.DetailSetting
{
    /// <summary>
    /// T3AnatoliaDetailView.xaml 的交互逻辑
    /// </summary>
    public partial class T3AnatoliaDetailView : Page
    {
        public T3AnatoliaDetailView(CustomMedia media)
        {
            InitializeComponent();

            // Every binding in the page resolves against this new view model.
            DataContext = new T3AnatoliaDetailViewModel(media);
        }
    }
}
