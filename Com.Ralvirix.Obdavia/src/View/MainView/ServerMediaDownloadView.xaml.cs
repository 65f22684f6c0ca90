using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Com.Ralvirix.Obdavia.Columns;
using Com.Ralvirix.Obdavia.Logic;
using Com.Ralvirix.Obdavia.ViewModel.MainViewModel;

namespace Com.Ralvirix.Obdavia.View.MainView
{
    /// <summary>
    /// ServerMediaDownloadView.xaml の相互作用ロジック: the media read from an import file, to be
    /// taken into the local catalog, or the local media a MOSES scan found.
    /// </summary>
    public partial class ServerMediaDownloadView : Window
    {
        private readonly ServerMediaDownloadViewModel _viewModel;

        public ServerMediaDownloadView(List<Model.Media.Media> mediaList, DownloadImportMosesType importOrMosesType,
            Dictionary<string, ObservableCollection<TrayAssignViewModel>> trayCollectionList, IMediaContainer mediaContainer)
        {
            InitializeComponent();
            // The view model reads the columns of MediaDataGrid, so they are added first.
            MediaGridColumns.AddTo(MediaDataGrid);
            _viewModel = new ServerMediaDownloadViewModel(this, mediaList, importOrMosesType, trayCollectionList, mediaContainer);
            DataContext = _viewModel;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            _viewModel.OnWindowClosing(sender, e);
        }

        private void CategoryTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            _viewModel.TreeView_SelectedItemChanged(sender, e);
        }

        private void SearchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            _viewModel.SearchTextBlockKeyDown(sender, e);
        }

        private void MediaDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            _viewModel.OnDataGrid_MouseDoubleClick(sender, e);
        }

        private void MediaDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _viewModel.OnDataGrid_SelectionChanged(sender, e);
        }
    }
}
