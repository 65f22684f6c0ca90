using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace Com.Ralvirix.Obdavia.ViewModel.CommonViewModel
{
    /// <summary>
    /// View model of the filter popup of a grid column: the column's values with a check box
    /// each, narrowed by a search text. OK reports the checked values that are shown.
    /// </summary>
    public class FilterPopupViewModel : ViewModelBase
    {
        private readonly List<FilterModel> _filterList;
        private readonly List<bool> _initialChecks;
        private readonly int _columnIndex;
        private string _searchText = string.Empty;
        private DelegateCommand _okCommand;

        /// <summary>Raised by OK with the checked values shown.</summary>
        public event OnNotifySearchResult NotifySearchResult;

        /// <param name="filterList">The values of the column and their current selection.</param>
        /// <param name="columnIndex">The column (a ColumnKey value), passed back with the result.</param>
        public FilterPopupViewModel(IEnumerable<FilterModel> filterList, int columnIndex)
        {
            _filterList = filterList.ToList();
            _initialChecks = _filterList.Select(x => x.IsChecked).ToList();
            _columnIndex = columnIndex;
            DisplayFilterList = new ObservableCollection<FilterModel>(_filterList);
        }

        /// <summary>The values whose text contains the search text.</summary>
        public ObservableCollection<FilterModel> DisplayFilterList { get; private set; }

        /// <summary>True when no value contains the search text.</summary>
        public bool IsSearchResultEmpty
        {
            get { return DisplayFilterList.Count == 0; }
        }

        /// <summary>Case and width are ignored, as in the media search.</summary>
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                if (!SetPropertyAndNotify(ref _searchText, value ?? string.Empty))
                {
                    return;
                }
                DisplayFilterList = new ObservableCollection<FilterModel>(_filterList.Where(x =>
                    CultureInfo.CurrentCulture.CompareInfo.IndexOf(x.Value ?? string.Empty, _searchText,
                        CompareOptions.IgnoreCase | CompareOptions.IgnoreWidth) >= 0));
                RaisePropertyChanged(nameof(DisplayFilterList));
                RaisePropertyChanged(nameof(IsSearchResultEmpty));
            }
        }

        /// <summary>
        /// Reports the checked values shown; the filter covers all values when every value of
        /// the column is among them.
        /// </summary>
        public DelegateCommand OkCommand
        {
            get
            {
                return _okCommand ?? (_okCommand = new DelegateCommand(o =>
                {
                    List<string> result = DisplayFilterList.Where(x => x.IsChecked).Select(x => x.Value).ToList();
                    NotifySearchResult?.Invoke(result, _filterList, result.Count == _filterList.Count, _columnIndex);
                }));
            }
        }

        /// <summary>Puts the check boxes back as they were when the popup opened.</summary>
        public void cancel()
        {
            for (int i = 0; i < _filterList.Count; i++)
            {
                _filterList[i].IsChecked = _initialChecks[i];
            }
        }
    }
}
