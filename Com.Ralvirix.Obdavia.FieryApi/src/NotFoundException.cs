/*
 * Returned by the status mapping for HTTP 404, keeping the raw response body.
 */
namespace Com.Ralvirix.Obdavia.FieryApi
{
	public class NotFoundException : FieryApiException
	{
		public NotFoundException(string message, string rawResponse) : base(message, rawResponse)
		{
		}
	}
}
