/*
 * Offers two fixed instances that pair a synchronized flag with its localized tooltip text. The
 * constructor is private and only these two are created, so callers pick Synchronized or
 * NotSynchronized and can compare them by reference.
 */
using Com.Ralvirix.Obdavia.Lang.Properties;

namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{

    public class SynchronizedType
    {
        public bool IsSynchronized { get; private set; }
        public string DisplayValue { get; private set; }

        private SynchronizedType() { }

        /// <summary>
        /// The tooltip text is read from resources once, when the class is initialized.
        /// </summary>
        private static readonly SynchronizedType _synchronized = 
            new SynchronizedType { IsSynchronized = true, DisplayValue = Resources.MainScreenToolBarSynchEnableBtnTooltip };

        private static readonly SynchronizedType _notSynchroized = 
            new SynchronizedType { IsSynchronized = false, DisplayValue = Resources.MainScreenToolBarSynchDisableBtnTooltip };

        public static SynchronizedType Synchronized
        {
            get { return _synchronized; }
        }

        public static SynchronizedType NotSynchronized
        {
            get { return _notSynchroized; }
        }
    }
}
