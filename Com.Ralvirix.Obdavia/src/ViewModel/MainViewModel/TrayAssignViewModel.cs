/*
 * Models one tray slot in the media assignment view, extending the drag-and-drop element with tray
 * and media details. Setting MediaNameDisplay switches the slot between empty and assigned looks.
 * An assigned slot shows the separator and delete button and sets LineStype1 to {1}. An empty slot
 * hides both and uses {4}. TrayName also raises a notice for the derived TrayDisplayName.
 */
using System.Windows;
using System.Windows.Media;

namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    public class TrayAssignViewModel : DragDropElementViewModel
    {
        /// <summary>
        /// Starts as a fixed opaque colour. The setter replaces the brush and notifies bindings.
        /// </summary>
        private Brush _trayNumberBackground = new SolidColorBrush(Color.FromArgb(0xFF, 0xEB, 0xEE, 0xEF));

        public Brush TrayNumberBackground 
        {
            get
            {
                return _trayNumberBackground;
            }
            set
            {
                SetPropertyAndNotify(ref _trayNumberBackground, value);
            }
        }

        /// <summary>
        /// Fixed opaque starting colour for the slot, also replaceable through its setter.
        /// </summary>
        private Brush background = new SolidColorBrush(Color.FromArgb(0xFF, 0xF3, 0xF3, 0xF3));

        public Brush Background
        {
            get { return background; }
            set
            {
                SetPropertyAndNotify(ref background, value);
            }
        }

        /// <summary>
        /// Plain property; changing it does not notify bindings.
        /// </summary>
        public int TrayIndex { get; set; }

        private string trayName;

        public string TrayName
        {
            get 
            {
                return trayName;
            }
            set
            {
                SetPropertyAndNotify(ref trayName, value);
                // TrayDisplayName is computed from trayName and has no setter, so its change has
                // to be raised here by hand.
                RaisePropertyChanged("TrayDisplayName");
            }
        }

        public string TrayDisplayName
        {
            get
            {
                // Looks up the display text for the raw tray name, which is null until TrayName is
                // first set.
                return Model.Enums.InputTrayNames.GetDisplayName(trayName);
            }
        }

        /// <summary>
        /// Hidden until a non-empty media name is set.
        /// </summary>
        private Visibility deleteAssignedMediaCommandVisibility = Visibility.Hidden;

        public Visibility DeleteAssignedMediaCommandVisibility
        {
            get { return deleteAssignedMediaCommandVisibility; }
            set
            {
                SetPropertyAndNotify(ref deleteAssignedMediaCommandVisibility, value);
            }
        }

        /// <summary>
        /// Starts at {4}, the same value used for a slot with no media.
        /// </summary>
        private DoubleCollection lineStype1 = new DoubleCollection(new System.Collections.Generic.List<double>() { 4 });

        public DoubleCollection LineStype1
        {
            get { return lineStype1; }
            set
            {
                SetPropertyAndNotify(ref lineStype1, value);
            }
        }

        private DoubleCollection lineStype2 = new DoubleCollection(new System.Collections.Generic.List<double>() { 4 });

        private Visibility separator01Visibility = Visibility.Hidden;

        public Visibility Separator01Visibility
        {
            get { return separator01Visibility; }
            set
            {
                SetPropertyAndNotify(ref separator01Visibility, value);
            }
        }

        private string mediaNameDisplay;

        public string MediaNameDisplay
        {
            get { return mediaNameDisplay; }
            set
            {
                // Setting the same value again does nothing, so the visibility and LineStype1 are
                // not replaced again.
                if (mediaNameDisplay != value)
                {
                    SetPropertyAndNotify(ref mediaNameDisplay, value);
                    // A non-empty name marks the slot as assigned; null or empty marks it as free.
                    if (!string.IsNullOrEmpty(mediaNameDisplay))
                    {
                        Separator01Visibility = Visibility.Visible;
                        DeleteAssignedMediaCommandVisibility = Visibility.Visible;
                        LineStype1 = new DoubleCollection(new System.Collections.Generic.List<double>() { 1 });
                    }
                    else
                    {
                        Separator01Visibility = Visibility.Hidden;
                        DeleteAssignedMediaCommandVisibility = Visibility.Hidden;
                        LineStype1 = new DoubleCollection(new System.Collections.Generic.List<double>() { 4 });
                    }
                }
            }
        }

        /// <summary>
        /// MediaName and MediaId do not notify bindings or change the slot's look; only
        /// MediaNameDisplay does.
        /// </summary>
        public string MediaName { get; set; }

        public long MediaId { get; set; }
    }
}
