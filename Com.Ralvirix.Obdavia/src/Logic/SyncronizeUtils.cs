using System.Collections.Generic;
using System.Linq;
using Com.Ralvirix.Obdavia.Lang;
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Logic
{
    public static class SyncronizeUtils
    {
        /// <summary>
        /// Select the custom media whose CustomPaperId is duplicated.
        /// </summary>
        /// <param name="targetList">Target list of the synchronization</param>
        /// <returns>List of the elements judged as duplicated</returns>
        public static IEnumerable<CustomMedia> SelectDupliateCustomPaperIdMediaList(IEnumerable<CustomMedia> targetList)
        {
            // Null or empty input gives an empty list and does not throw.
            if (targetList == null)
            {
                return new List<CustomMedia>();
            }
            var dupliateCheckTargetList = new List<CustomMedia>(targetList);
            if (dupliateCheckTargetList.Count == 0)
            {
                return new List<CustomMedia>();
            }

            /* 
                Unsynchronized media with a CustomPaperId are added to the result
                and removed from the list used for the duplicate check
             */
            var result = new List<CustomMedia>();

            /*! Unsynchronized media with a CustomPaperId */
            var unsyncAndHasCustomPaperIdList = dupliateCheckTargetList.Where(x => !x.SynchState && !string.IsNullOrEmpty(x.CustomPaperId)).ToList();
            // Every unsynchronized media with a paper ID starts in the result, even if its ID is
            // unique; the last loop takes some out again.
            result.AddRange(unsyncAndHasCustomPaperIdList);
            dupliateCheckTargetList.RemoveAll(x => unsyncAndHasCustomPaperIdList.Contains(x));
            var mediaIdMap = new HashSet<string>();

            /*! Other media sharing the CustomPaperId of a synchronized media */
            foreach (var synchedAndHasCustomPaperIdMedia in dupliateCheckTargetList.Where(x => x.SynchState && !string.IsNullOrEmpty(x.CustomPaperId)))
            {
                // Each paper ID is checked only once, against its first synchronized media.
                if (mediaIdMap.Contains(synchedAndHasCustomPaperIdMedia.CustomPaperId))
                {
                    continue;
                }

                // Compared by Guid, so the synchronized media itself is not reported, but every
                // other media with the same ID is.
                var memuDupliateValues =
                    dupliateCheckTargetList.Where(
                        x => x.Guid != synchedAndHasCustomPaperIdMedia.Guid && x.CustomPaperId == synchedAndHasCustomPaperIdMedia.CustomPaperId);
                result.AddRange(memuDupliateValues);
                mediaIdMap.Add(synchedAndHasCustomPaperIdMedia.CustomPaperId);
            }
            var idMediaDuplicateSet = new HashSet<string>();
            // Runs over the original list, including the unsynchronized media that were taken out
            // above.
            foreach (var media in targetList.Where(x => !string.IsNullOrEmpty(x.CustomPaperId)))
            {
                if (idMediaDuplicateSet.Contains(media.CustomPaperId)) // Only the first media of each CustomPaperId is checked
                {
                    continue;
                }
                // For an ID with no synchronized owner, only the first media with that ID is
                // removed from the result. Example: two unsynchronized media with paper ID "A" and
                // no synchronized "A": the first is removed, the second stays.
                if (!mediaIdMap.Contains(media.CustomPaperId))
                {
                    result.Remove(media);
                }
                idMediaDuplicateSet.Add(media.CustomPaperId);
            }
            return result;
        }
    }
}
