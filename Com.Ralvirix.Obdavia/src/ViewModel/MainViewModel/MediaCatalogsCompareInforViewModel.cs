using System.Collections.Generic;
using System.Linq;
using Com.Ralvirix.Obdavia.Model.Media.Comparision;

namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    /// <summary>
    /// View model of the comparison of a media's copy on the PC with its copy on the machine:
    /// every compared item with both values, or only the items that differ.
    /// </summary>
    public class MediaCatalogsCompareInforViewModel : ViewModelBase
    {
        private readonly MediaComparedResult _comparedResult;
        private bool _isDiffOnly;

        public MediaCatalogsCompareInforViewModel(MediaComparedResult comparedResult)
        {
            _comparedResult = comparedResult;
        }

        /// <summary>Shows only the items that differ when true.</summary>
        public bool IsDiffOnly
        {
            get { return _isDiffOnly; }
            set
            {
                if (SetPropertyAndNotify(ref _isDiffOnly, value))
                {
                    RaisePropertyChanged(nameof(DisplayResultList));
                }
            }
        }

        /// <summary>
        /// The items shown: DisplayValueX is the value on the PC, DisplayValueY the value on the
        /// machine.
        /// </summary>
        public IEnumerable<PropertyComparedResult> DisplayResultList
        {
            get { return _comparedResult.ResultList.Where(x => !IsDiffOnly || x.IsDifferent).ToList(); }
        }
    }
}
