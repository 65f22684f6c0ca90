using System.Collections.ObjectModel;
using System.Linq;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.ViewModel;
using log4net;

namespace Com.Ralvirix.Obdavia.Logic
{
    /// <summary>
    /// Information regarding print surface of test print
    /// </summary>
    public class PrintSideInfo : ViewModelBase
    {
        /// <summary>
        /// The logger is created once for each type and named after PrintSideInfo.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region Data binding properties

        /// <summary>
        /// Item source corresponding to the combobox corresponding to the print surface
        /// </summary>
        private ObservableCollection<PrintSideSetting> _itemSource;
        public ObservableCollection<PrintSideSetting> ItemSource
        {
            get { return _itemSource; }
            set { SetPropertyAndNotify(ref _itemSource, value); }
        }

        /// <summary>
        /// Currently selected print surface
        /// </summary>
        private PrintSideSetting _selectedItem;
        public PrintSideSetting SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                // A null value is ignored, so clearing the combobox selection keeps the last print
                // surface and its image.
                if (value != null)
                {
                    SetPropertyAndNotify(ref _selectedItem, value);
                    // The image path is set after the selection, so it always matches the print
                    // surface that was last chosen.
                    BackImagePositionSidePath = ToBackImagePositionPath(value.PrintSide);
                }
            }
        }

        /// <summary>
        /// Path to the image indicating which side the backside of the print surface should be put in
        /// </summary>
        private string _backImagePositionSidePath;
        public string BackImagePositionSidePath
        {
            get { return _backImagePositionSidePath; }
            set { SetPropertyAndNotify(ref _backImagePositionSidePath, value); }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Constructor - Initializes the selectable print surfaces from the duplex printing setting
        /// </summary>
        /// <param name="isTwoSidedPrinting">define duplex setting</param>
        /// <param name="defaultPrintSide">Default print surface</param>
        public PrintSideInfo(bool isTwoSidedPrinting, PrintSide? defaultPrintSide = null)
        {
            initialize(isTwoSidedPrinting, defaultPrintSide);
        }

        /// <summary>
        /// Recreate the print surface combobox source while keeping the selected setting
        /// </summary>
        /// <param name="isTwoSidedPrinting">define duplex setting</param>
        public void InitializePrintSideComboboxSource(bool isTwoSidedPrinting)
        {
            // The current print surface is read before the list is rebuilt so it can be selected
            // again in the new list.
            var value = SelectedItem?.PrintSide;
            initialize(isTwoSidedPrinting, value);
        }

        #endregion

        #region private method

        /// <summary>
        /// Create the item source and select the given print surface, or the first item when it is not given or not available
        /// </summary>
        /// <param name="isTwoSidedPrinting">define duplex setting</param>
        /// <param name="defaultPrintSide">Default print surface</param>
        private void initialize(bool isTwoSidedPrinting, PrintSide? defaultPrintSide)
        {
            // Replacing the source clears the combobox selection; the steps below always select
            // something again.
            ItemSource = createList(isTwoSidedPrinting);

            if (defaultPrintSide != null)
            {
                // When the side is not offered, for example a duplex side after duplex is switched
                // off, the first item, one side, is selected instead.
                var valueSearchedByPrintSide = ItemSource.FirstOrDefault(x => x.PrintSide == defaultPrintSide.Value);
                if (valueSearchedByPrintSide == null)
                {
                    // First() never throws here because createList always holds at least the
                    // one-side item.
                    SelectedItem = ItemSource.First();
                }
                else
                {
                    SelectedItem = valueSearchedByPrintSide;
                }
                return;
            }

            SelectedItem = ItemSource.First();
        }

        /// <summary>
        /// Create item source based on if duplex printing is effective
        /// </summary>
        /// <param name="isTwoSidedPrinting">Whether it is double sided printing</param>
        /// <returns></returns>
        private ObservableCollection<PrintSideSetting> createList(bool isTwoSidedPrinting)
        {
            // The items are shared static instances, so comparison by reference works across
            // rebuilt lists.
            return new ObservableCollection<PrintSideSetting>(PrintSideSetting.CreateEnableCollection(isTwoSidedPrinting));
        }
        private string ToBackImagePositionPath(PrintSide printSide)
        {
            // Only DuplexTopBottom gets its own image; one side and DuplexLeftRight share the
            // other one.
            return printSide == PrintSide.TwoSidedOpenToTopBottom ? "/MediaManagementTool;component/Resources/img_position_side4.png" : "/MediaManagementTool;component/Resources/img_position_side2.png";
        }

        #endregion

    }
}
