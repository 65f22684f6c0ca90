/*
 * Wraps one entry of a column list, either a checkable item bound to a media property column or a
 * plain command item. Visibility reads and writes pass through to the wrapped column, while
 * command items are never checkable and always report not visible.
 */
namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    using Com.Ralvirix.Obdavia.Columns;
    using ViewModel;

    public class DisplayColumn : ViewModelBase
    {
        private MediaPropertyColumn _column;

        public DisplayColumn(MediaPropertyColumn column)
        {
            DisplayName = column.DisplayName;
            _column = column;
        }

        public DisplayColumn(string displayName, DelegateCommand command)
        {
            DisplayName = displayName;
            Command = command;
        }

        public string DisplayName { get; private set; }

        public bool IsCheckable
        {
            get
            {
                return (_column != null);
            }
        }

        public bool IsVisible
        {
            get
            {
                return (_column != null && _column.Visible);
            }

            set
            {
                // Command items ignore writes, so no change notification is raised.
                if (_column == null)
                {
                    return;
                }

                _column.Visible = value;
                RaisePropertyChanged("IsVisible");
            }
        }

        public DelegateCommand Command { get; private set; }
    }
}
