namespace Com.Ralvirix.Obdavia.ViewModel.CommonViewModel
{
    /// <summary>
    /// One value of a column filter and whether media with that value are shown.
    /// </summary>
    public class FilterModel : ViewModelBase
    {
        private string _value;
        private bool _isChecked;

        /// <summary>The column value; an empty string stands for media without a value.</summary>
        public string Value
        {
            get { return _value; }
            set { SetPropertyAndNotify(ref _value, value); }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set { SetPropertyAndNotify(ref _isChecked, value); }
        }
    }
}
