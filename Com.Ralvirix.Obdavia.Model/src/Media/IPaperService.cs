/*
 * Declares a service that gives the default paper weight code for a media.
 */
using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Model.Media
{
    public interface IPaperService
    {
        PaperWeightCode GetDefaultWeight(Media media);
    }
}
