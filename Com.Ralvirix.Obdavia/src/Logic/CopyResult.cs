using System.Collections.Generic;
using System.Linq;
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Logic
{
    /// <summary>
    /// The result of executing the copy of custom media
    /// </summary>
    public class CopyResult
    {
        /// <summary>
        /// Holds private copies of the caller's sequences, so later changes to the caller's
        /// collections do not reach this result.
        /// </summary>
        private List<CustomMedia> _copedMediaList;
        private List<PropertyInitializedMediaInfo> _initializedInfoList;

        /// <summary>
        /// Create a copy result that failed
        /// </summary>
        /// <returns>Copy result</returns>
        public static CopyResult Failure()
        {
            // A failure carries two empty lists, never null, so every property below answers empty
            // or false instead of throwing.
            return new CopyResult(null, null);
        }

        /// <summary>
        /// Copy result of the copy of custom media
        /// </summary>
        /// <param name="list">List of copied custom media</param>
        /// <param name="infoList">Update the list of information about the custom media whose property was defaulted to the value retained in the machine</param>
        public CopyResult(IEnumerable<CustomMedia> list, IEnumerable<PropertyInitializedMediaInfo> infoList)
        {
            // Null input is turned into an empty list, and other input is copied at once, so a
            // lazy query is evaluated only here.
            _copedMediaList = list == null ? new List<CustomMedia>() : new List<CustomMedia>(list);
            // Entries with no initialized properties are kept here but filtered out by each
            // property below.
            _initializedInfoList = infoList == null ? new List<PropertyInitializedMediaInfo>() : new List<PropertyInitializedMediaInfo>(infoList);
        }

        /// <summary>
        ///List of copied custom media
        /// </summary>
        public IEnumerable<CustomMedia> CopeidMedia => _copedMediaList.AsReadOnly();

        /// <summary>
        /// Whether any copied custom media had properties defaulted to the value retained in the machine when registering
        /// </summary>
        public bool HasInitializedProperties => _initializedInfoList.Any(x => x.HasInitializedProperties);

        /// <summary>
        /// Update information on custom media whose property has been defaulted to the value retained in the machine
        /// </summary>
        public IEnumerable<PropertyInitializedMediaInfo> InitializedProperties => _initializedInfoList.Where(x => x.HasInitializedProperties).ToList();

        /// <summary>
        /// GuID array of custom media that had properties defaulted when registering the machine
        /// </summary>
        public IEnumerable<string> InitializedProperitesMediaGuids => _initializedInfoList.Where(x => x.HasInitializedProperties).Select(x => x.Guid).Distinct();
    }
}
