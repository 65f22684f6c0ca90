using System.Collections.Generic;
using System.Linq;
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Logic
{
    /// <summary>
    ///     save result information
    /// </summary>
    public class UpdateSelectionResult
    {
        /// <summary>
        ///     UpdateMediaListToLocal media list
        /// </summary>
        public IEnumerable<CustomMedia> UpdateMediaListToLocal { get; private set; }

        /// <summary>
        ///     update media list
        /// </summary>
        public IEnumerable<CustomMedia> UpdateMeidaListToMachine { get; private set; }

        /// <summary>
        ///     result
        /// </summary>
        public UpdateSelectionResultStatus Status { get; private set; }

        /// <summary>
        ///     Create cancel Result
        /// </summary>
        /// <returns></returns>
        public static UpdateSelectionResult CreateCancelResult()
        {
            // Cancel always carries empty lists rather than null, so callers can enumerate both
            // without checks.
            return new UpdateSelectionResult
            {
                Status = UpdateSelectionResultStatus.Cancel,
                UpdateMediaListToLocal = new List<CustomMedia>().AsEnumerable(),
                UpdateMeidaListToMachine = new List<CustomMedia>().AsEnumerable()
            };
        }

        /// <summary>
        ///     Create Ok Result 
        /// </summary>
        /// <param name="updateMediaListToLocal">update media list to local</param>
        /// <param name="updateMeidaListToMachine">update media list to machine</param>
        /// <returns></returns>
        public static UpdateSelectionResult CreateOkResult(IEnumerable<CustomMedia> updateMediaListToLocal, IEnumerable<CustomMedia> updateMeidaListToMachine)
        {
            // The lists are stored as given, without copying or null checks.
            return new UpdateSelectionResult
            {
                Status = UpdateSelectionResultStatus.OK,
                UpdateMediaListToLocal = updateMediaListToLocal,
                UpdateMeidaListToMachine = updateMeidaListToMachine
            };
        }

        /// <summary>
        ///     Dialog Result
        /// </summary>
        public enum UpdateSelectionResultStatus
        {
            /// <summary>the OK button is clicked</summary>
            OK,

            /// <summary>the CANCEL button is clicked</summary>
            Cancel
        }
    }
}
