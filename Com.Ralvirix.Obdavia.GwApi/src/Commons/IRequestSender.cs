/*
 * Sends an HTTP request synchronously; Send takes no arguments, so each implementer holds its own
 * request.
 */
using System.Net.Http;

namespace Com.Ralvirix.Obdavia.GwApi.Commons
{
    internal interface IRequestSender
    {
        HttpResponseMessage Send();
    }
}
