using System.Collections.Generic;
using System.Linq;
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Logic
{
    /// <summary>
    ///SyncronizedResult result
    /// </summary>
    public class SyncronizedResult
    {
        /// <summary>
        /// The constructor is private, so results come only from the factory methods, and the lists
        /// are never null.
        /// </summary>
        private SyncronizedResult() { }

        private List<PropertyInitializedMediaInfo> _initializedInfoList;

        /// <summary>
        /// Create a result of sync successful
        /// </summary>
        /// <param name="addedMediaList">List of added media</param>
        /// <param name="updatedMeidaList">List of updated media</param>
        /// <param name="propInitInfoList">Description of medium definitions that were initialized during registration processing of updated media</param>
        /// <param name="hasChangeMachineTraySetting">Whether the tray settings have been changed</param>
        /// <returns></returns>
        public static SyncronizedResult CreateSucessResult(IEnumerable<CustomMedia> addedMediaList, IEnumerable<CustomMedia> updatedMeidaList, IEnumerable<PropertyInitializedMediaInfo> propInitInfoList, bool hasChangeMachineTraySetting)
        {
            // Null added or updated lists make ToList throw here, but null init info becomes an
            // empty list.
            return new SyncronizedResult()
            {
                Status = SyncronizeResultStatus.Success,
                AddedMediaList = addedMediaList.ToList(),
                UpdatedMeidaList = updatedMeidaList.ToList(),
                HasChanageMachineTraySetting = hasChangeMachineTraySetting,
                _initializedInfoList = propInitInfoList == null ? new List<PropertyInitializedMediaInfo>() : new List<PropertyInitializedMediaInfo>(propInitInfoList)
            };
        }

        /// <summary>
        /// Create a result of sync cancel
        /// </summary>
        /// <param name="hasChangeMachineTraySetting">Whether the tray settings have been changed</param>
        /// <returns></returns>
        public static SyncronizedResult CreateCancelResult(bool hasChangeMachineTraySetting)
        {
            // Cancel and error results still report tray changes, because a tray setting may have
            // changed before the sync stopped.
            return new SyncronizedResult()
            {
                Status = SyncronizeResultStatus.Cancel,
                AddedMediaList = new List<CustomMedia>(),
                UpdatedMeidaList = new List<CustomMedia>(),
                HasChanageMachineTraySetting = hasChangeMachineTraySetting,
                _initializedInfoList = new List<PropertyInitializedMediaInfo>()
            };
        }

        public static SyncronizedResult CreateErrorResult(bool hasChangeMachineTraySetting)
        {
            return new SyncronizedResult()
            {
                Status = SyncronizeResultStatus.Error,
                AddedMediaList = new List<CustomMedia>(),
                UpdatedMeidaList = new List<CustomMedia>(),
                HasChanageMachineTraySetting = hasChangeMachineTraySetting,
                _initializedInfoList = new List<PropertyInitializedMediaInfo>()
            };
        }

        public enum SyncronizeResultStatus
        {
            Success,
            Error,
            Cancel,
        }

        /// <summary>
        /// sync executed status
        /// </summary>
        public SyncronizeResultStatus Status { get; private set; }

        /// <summary>
        /// List of updated media
        /// </summary>
        public IEnumerable<CustomMedia> UpdatedMeidaList { get; private set; }

        /// <summary>
        /// List of added media
        /// </summary>
        public IEnumerable<CustomMedia> AddedMediaList { get; private set; }

        /// <summary>
        /// Whether the tray settings have been changed
        /// </summary>
        public bool HasChanageMachineTraySetting { get; private set; }

        /// <summary>
        /// Update when the updated medium been defaulted
        /// </summary>
        public bool HasInitializedProperties { get { return _initializedInfoList.Any(x => x.HasInitializedProperties); } }

        /// <summary>
        /// List of updated media's medium definitions
        /// </summary>
        public IEnumerable<PropertyInitializedMediaInfo> InitializedProperties { get { return _initializedInfoList.Where(x => x.HasInitializedProperties).ToList(); } }

        /// <summary>
        /// Collection of medium definition's guid(unique)
        /// </summary>
        public IEnumerable<string> InitializedProperitesMediaGuids { get { return _initializedInfoList.Where(x => x.HasInitializedProperties).Select(x => x.Guid).Distinct(); } }
    }
}
