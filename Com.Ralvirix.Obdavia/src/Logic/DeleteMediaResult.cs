/*
 * Carries the outcome of a media deletion: whether every deletion succeeded, and which media
 * entries were deleted successfully.
 */
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Logic
{
    public class DeleteMediaResult
    {
        public bool AllSuccess { get; private set; }
        public IEnumerable<Media> DeleteSucessMediaList { get; private set; }

        public DeleteMediaResult(bool allSuccess, IEnumerable<Media> deleteSuccessMeidaList)
        {
            AllSuccess = allSuccess;
            DeleteSucessMediaList = deleteSuccessMeidaList;
        }
    }
}
