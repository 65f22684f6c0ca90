/*
 * Returned by DeserializeMediaExistCheckingResponseParams; adds a comment text to the BaseInfos
 * fields.
 */
namespace Com.Ralvirix.Obdavia.Model.Kurofune
{
    public class MediaExistCheckingResult : BaseInfos
    {
        private string _comment_description;
        public string CommentDescription
        {
            get { return _comment_description; }
            set { _comment_description = value; }
        }
    }
}
