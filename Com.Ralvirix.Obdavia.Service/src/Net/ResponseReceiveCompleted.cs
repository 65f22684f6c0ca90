/*
 * Callback that takes a ResponseBaseParams and returns nothing.
 */
using Com.Ralvirix.Obdavia.Service.Net.Response;

namespace Com.Ralvirix.Obdavia.Service.Net
{
    public delegate void ResponseReceiveCompleted(ResponseBaseParams responseParam);
}
