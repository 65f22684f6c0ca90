using System.ComponentModel;

namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    /// <summary>
    /// The column the media grid is sorted by: the bound property and the direction.
    /// </summary>
    public class SortColumn
    {
        public string PropertyName { get; set; }

        public ListSortDirection SortDirection { get; set; }
    }
}
