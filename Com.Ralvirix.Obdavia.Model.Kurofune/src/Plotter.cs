/*
 * Plain holder for a plotter's color support, feed tray and paper transport direction. Color
 * support and direction are raw strings rather than enums, and the FeedTrayInfo reference stays
 * null until assigned.
 */
namespace Com.Ralvirix.Obdavia.Model.Kurofune
{
    public class Plotter
    {
        private string _color_supported;
        public string ColorSupported
        {
            get { return _color_supported; }
            set { _color_supported = value; }
        }

        private FeedTrayInfo _feed_tray;
        public FeedTrayInfo FeedTray
        {
            get { return _feed_tray; }
            set { _feed_tray = value; }
        }

        private string _paper_transport_direction;
        public string PaperTransportDirection
        {
            get { return _paper_transport_direction; }
            set { _paper_transport_direction = value; }
        }
    }
}
