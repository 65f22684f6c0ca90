/*
 * Shows a filter popup bound to a FilterPopupViewModel, placed below a given element with focus in
 * the search box; it closes on OK, Cancel, a click outside or Escape, and only Escape also calls
 * the view model's cancel.
 */
using System.Windows.Controls;
using System.Windows.Input;

using Com.Ralvirix.Obdavia.ViewModel.CommonViewModel;
using System.Windows;
using Com.Ralvirix.Obdavia.Model;

namespace Com.Ralvirix.Obdavia.View.CommonView
{
    public partial class FilterPopup
    {
        private FilterPopupViewModel _viewModel;

        public FilterPopup(FilterPopupViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            _viewModel = viewModel;
        }

        public void Display(UIElement element)
        {
            // With a null element, the earlier placement target and mode are kept.
            if (element != null)
            {
                PlacementTarget = element;
                Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            }

            StaysOpen = false;
            IsOpen = true;
            txtSearchContent.Focus();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            IsOpen = false;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            IsOpen = false;
        }

        /// <summary>
        /// PreviewKeyDown tunnels, so Escape is seen here before the focused search box handles it.
        /// </summary>
        private void Popup_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                _viewModel.cancel();
                IsOpen = false;
            }
        }
    }
}
