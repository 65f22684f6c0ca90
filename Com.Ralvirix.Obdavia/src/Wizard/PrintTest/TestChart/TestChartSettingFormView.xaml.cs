using Com.Ralvirix.Obdavia.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.TestChart;
using Com.Ralvirix.Obdavia.ViewModel;
using log4net;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Com.Ralvirix.Obdavia.Wizard.PrintTest.TestChart
{
    /// <summary>
    /// TestChartSettingFormView.xaml 
    /// </summary>
    public partial class TestChartSettingFormView : Window
    {
        TestChartSettingViewModel _viewModel;

        public TestChartSettingFormView(TestChartViewModelContainer testChartVmContainer)
        {
            InitializeComponent();

            _viewModel = new TestChartSettingViewModel(this, testChartVmContainer);
            DataContext = _viewModel;

        }

        private void Window_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicking anywhere in the window confirms the current selection, and the
            // window closes only if an item is selected.
            _viewModel.ListBox_DoubleClick();
        }

        /// <summary>
        /// If a classic animated gif made of several frames doesn't repeat from within the MediaElement, then you can
        /// force it to repeat by using this code in the MediaEnded event handler.
        /// </summary>
        private void imgLoadingImage_MediaEnded(object sender, RoutedEventArgs e)
        {
            // reset the position back to just after the beginning of the video.
            // setting it to 0 rather than 1 millisecond doesn't work.
            (sender as MediaElement).Position = TimeSpan.FromMilliseconds(1);
            (sender as MediaElement).Play();
        }

        /// <summary>
        /// When the SelectionChanged event occurs in the listbox, the next selection item is scrolled into view.
        /// </summary>
        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox lb = sender as ListBox;
            if (lb == null) { return; }
            // A null SelectedItem is passed through as it stands when the selection is cleared.
            lb.ScrollIntoView(lb.SelectedItem);
        }


        #region Animation control
        /// <summary>
        /// A new GIF control is created each time the grid becomes visible and the first child is
        /// removed when it hides, so the grid is expected to hold only that control.
        /// </summary>
        private void AnimatedGIFControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Grid grid = sender as Grid;
            if (grid.Visibility == Visibility.Visible)
            {
                ViewModel.CommonViewModel.AnimatedGIFControl anim = new ViewModel.CommonViewModel.AnimatedGIFControl();
                grid.Children.Add(anim);
            }
            else
            {
                if (grid.Children.Count > 0)
                {
                    grid.Children.RemoveAt(0);
                }
            }
        }
        #endregion
    }
}
