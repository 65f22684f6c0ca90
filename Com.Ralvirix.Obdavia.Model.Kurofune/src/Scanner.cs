/*
 * Holder for a scanner's color support and paper transport direction, both as raw strings. Unlike
 * Plotter, it has no feed tray.
 */
namespace Com.Ralvirix.Obdavia.Model.Kurofune
{
    public class Scanner
    {
        private string _color_supported;
        public string ColorSupported {
            get { return _color_supported; }
            set { _color_supported = value; }
        }

        private string _paper_transport_direction;
        public string PaperTransportDirection
        {
            get { return _paper_transport_direction; }
            set { _paper_transport_direction = value; }
        }

    }
}
