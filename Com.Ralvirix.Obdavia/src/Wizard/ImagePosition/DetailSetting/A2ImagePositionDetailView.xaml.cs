/*
 * Page code-behind that builds its XAML content and then binds a new
 * A2ImagePositionDetailViewModel over the given media, passing itself as owner, so bindings
 * resolve once DataContext is set after InitializeComponent.
 */
using log4net;
using Com.Ralvirix.Obdavia.ViewModel;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Utility;
using System.Windows.Controls;

namespace Com.Ralvirix.Obdavia.Wizard.ImagePosition.DetailSetting
{
    /// <summary>
    /// A2ImagePositionDetailView.xaml 的交互逻辑
    /// </summary>
    public partial class A2ImagePositionDetailView : Page
    {
        public A2ImagePositionDetailView(CustomMedia media)
        {
            InitializeComponent();
            DataContext = new A2ImagePositionDetailViewModel(this, media);
        }
    }
}
