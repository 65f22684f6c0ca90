using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Lang.Properties;

namespace Com.Ralvirix.Obdavia.Logic
{
    /// <summary>
    /// Setting of print surface
    /// </summary>
    public class PrintSideSetting
    {
        /// <summary>
        /// Single-sided image
        /// </summary>
        private static readonly string DuplexNoneImage = "/MediaManagementTool;component/Resources/duplex_none.png";

        /// <summary>
        /// Landscape orientation
        /// </summary>
        private static readonly string DuplexHorizontalImage = "/MediaManagementTool;component/Resources/duplex_horizontal.png";

        /// <summary>
        /// Vertical orientation
        /// </summary>
        private static readonly string DuplexVerticalImage = "/MediaManagementTool;component/Resources/duplex_vertical.png";

        /// <summary>
        /// One side
        /// </summary>
        private static readonly PrintSideSetting _oneSide = new PrintSideSetting(Resources.TestPrintPreviewScreenSingleSide, PrintSide.OneSided, DuplexNoneImage);

        /// <summary>
        /// Double-sided printing (horizontal orientation)
        /// </summary>
        private static readonly PrintSideSetting _duplexLeftRight = new PrintSideSetting(Resources.TestPrintPreviewScreenBothSideLeft, PrintSide.TwoSidedOpenToLeftRight, DuplexVerticalImage);

        /// <summary>
        /// Double-sided printing (vertical orientation)
        /// </summary>
        private static readonly PrintSideSetting _duplexTopBottom = new PrintSideSetting(Resources.TestPrintPreviewScreenBothSideTop, PrintSide.TwoSidedOpenToTopBottom, DuplexHorizontalImage);

        /// <summary>
        /// Generate a collection of print sides to use by depending on whether duplex printing is enabled
        /// </summary>
        /// <param name="duplexIsOn">Whether it is double sided printing</param>
        /// <returns>Print surface collection</returns>
        public static IEnumerable<PrintSideSetting> CreateEnableCollection(bool duplexIsOn)
        {
            // One side always comes first, so callers can use the first item as the default.
            var result = new List<PrintSideSetting>
            {
                _oneSide
            };
            if (duplexIsOn)
            {
                // Both duplex choices are added only when duplex is on, always in this order.
                result.AddRange(new[]
                {
                    _duplexLeftRight,     
                    _duplexTopBottom
                });
            }
            return result;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="displayName">Display name</param>
        /// <param name="printSide">Print side</param>
        /// <param name="imagePath">Image path</param>
        PrintSideSetting(string displayName, PrintSide printSide, string imagePath)
        {
            DisplayName = displayName;
            PrintSide = printSide;
            ImagePath = imagePath;
        }

        /// <summary>
        /// Print surface name
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// Print surface
        /// </summary>
        public PrintSide PrintSide { get; private set; }

        /// <summary>
        /// Image path
        /// </summary>
        public string ImagePath { get; private set; }

    }
}
