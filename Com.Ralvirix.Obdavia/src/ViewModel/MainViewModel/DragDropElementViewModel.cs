/*
 * A drag-and-drop element with a guid, message, id and drop type; only Id raises a change
 * notification when set.
 */
namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    public class DragDropElementViewModel : ViewModelBase
    {
        public string Guid { get; set; }

        public string Message { get; set; }

        private long id;

        public long Id
        {
            get
            {
                return id;
            }
            set
            {
                SetPropertyAndNotify(ref id, value);
            }
        }

        public DragDropType DropType { get; set; }

    }
}
