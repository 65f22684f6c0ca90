/*
 * Returned by DeserializeMediaModifyResponseParams. It adds to BaseInfos a list of strings for the
 * modified media, an error id and a comment text.
 */
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Model.Kurofune
{
    public class MediaModifyResult : BaseInfos
    {
        /// <summary>
        /// Null until set, because no list is created here, so callers must check for null before
        /// iterating.
        /// </summary>
        private List<string> _modified_medias;
        private string _error_id;
        private string _comment_description;

        public List<string> ModifiedMedias
        {
            get { return _modified_medias; }
            set { _modified_medias = value; }
        }

        public string ErrorId
        {
            get { return _error_id; }
            set { _error_id = value; }
        }

        public string CommentDescription
        {
            get { return _comment_description; }
            set { _comment_description = value; }
        }
    }
}
